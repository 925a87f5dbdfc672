using System;
using System.Reflection;

/// <summary>
/// The loader: sets the constants of the program and creates a block with its inner blocks.
/// </summary>
public static class __Runtime
{
	/// <summary>
	/// Sets every constant of every class of the program to its attribute's value, then creates the
	/// block, its inner blocks depth first, and cold-starts each of them.
	/// </summary>
	public static object __create(Type type) {
		foreach (Type programType in typeof(__Runtime).Assembly.GetTypes()) {
			foreach (FieldInfo field in programType.GetFields(BindingFlags.Public | BindingFlags.Static)) {
				__Field attribute = field.GetCustomAttribute<__Field>();
				if (attribute != null && (attribute.Kind == FieldType.Constant || attribute.Kind == FieldType.GLOBAL_CONST)) {
					field.SetValue(null, Convert.ChangeType(attribute.Value, field.FieldType));
				}
			}
		}
		return __createBlock(type);
	}

	private static object __createBlock(Type type) {
		object block = Activator.CreateInstance(type);
		foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance)) {
			if (field.FieldType.IsClass && field.FieldType.Assembly == type.Assembly) {
				field.SetValue(block, __createBlock(field.FieldType));
			}
		}
		type.GetMethod("__coldstart")?.Invoke(block, null);
		return block;
	}
}
