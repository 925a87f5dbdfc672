using System;

/// <summary>
/// The kind of a field of the program, as its __Field attribute names it.
/// </summary>
public enum FieldType
{
	Constant,
	Local,
	Instance,
	InVar,
	OutVar,
	SafeInVar,
	SafeOutVar,
	LOCAL,
	GLOBAL_CONST,
	SYSTEM
}
