// A plain stand-in for the safety controller device, not the device: it creates a block of the
// program with the loader, and for each line `TIME [FIELD=VALUE ...]` of standard input it writes the
// clock and the fields, runs one cycle and prints the fields that the cycle changed.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

Type type = typeof(Main).Assembly.GetType(args.Length > 0 ? args[0] : "Main", true);
object block = __Runtime.__create(type);
MethodInfo cycle = type.GetMethod("__" + type.Name);
// Every field of the block but its constants and inner blocks.
FieldInfo[] fields = type.GetFields(BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance)
	.Where(field => field.FieldType.Assembly != type.Assembly && !(field.GetCustomAttribute<__Field>()?.Kind is FieldType.Constant or FieldType.GLOBAL_CONST))
	.ToArray();

String line;
Int32 number = 0;
while ((line = Console.ReadLine()) != null) {
	number++;
	String[] words = line.Split(default(char[]), StringSplitOptions.RemoveEmptyEntries);
	if (words.Length == 0) {
		continue;
	}
	String mistake = Int32.TryParse(words[0], out Int32 time) ? null : $"time '{words[0]}' is not a number";
	List<(FieldInfo Field, Object Value)> writes = new List<(FieldInfo, Object)>();
	foreach (String word in words.Skip(1).TakeWhile(word => mistake == null)) {
		String[] pair = word.Split('=', 2);
		String text = pair.Length == 2 ? pair[1] : "";
		FieldInfo field = fields.FirstOrDefault(field => field.Name == pair[0]);
		if (field == null) {
			mistake = $"{type.Name} has no field '{pair[0]}'";
			continue;
		}
		try {
			writes.Add((field, field.FieldType == typeof(Boolean) ? text switch { "0" => false, "1" => true, _ => throw new FormatException() } : Convert.ChangeType(text, field.FieldType)));
		}
		catch (Exception exception) when (exception is FormatException || exception is OverflowException) {
			mistake = $"'{text}' is not a value for {field.Name}";
		}
	}
	if (mistake != null) {
		Console.Error.WriteLine($"line {number}: {mistake}; no cycle run");
		continue;
	}
	Main.__timer = time;
	foreach ((FieldInfo field, Object value) in writes) {
		field.SetValue(block, value);
	}
	Object[] before = fields.Select(field => field.GetValue(block)).ToArray();
	cycle.Invoke(block, null);
	Object[] after = fields.Select(field => field.GetValue(block)).ToArray();
	Console.WriteLine(time + ":" + String.Concat(fields.Select((field, index) => Equals(after[index], before[index]) ? "" : $" {field.Name}={(after[index] is Boolean flag ? (flag ? 1 : 0) : after[index])}")));
}
