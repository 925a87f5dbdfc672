using System;

/// <summary>
/// Marks a field of the program with its kind and its value. The loader reads both to set the
/// constants; the process image position and the flag are not used here.
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public class __Field : Attribute
{
	public FieldType Kind { get; }

	public Int32 Value { get; }

	public __Field(FieldType kind, Int32 value, Int32 bytePosition, Int32 bitPosition, Boolean flag) {
		Kind = kind;
		Value = value;
	}
}
