// Stand-in for the script-only static members of Script#'s System.Type (HasField, GetScriptType,
// InvokeMethod), which .NET's System.Type lacks. It sits in the global namespace, so that code with
// "using System;" at the top of its file finds it before System.Type. Objects are looked at by
// reflection, as a script engine looks at a script object's members by name.
using System.Reflection;

/// <summary>
/// Reflection over objects as a script sees them.
/// </summary>
public static class Type
{
	private const BindingFlags Members = BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase;

	/// <summary>
	/// Tells whether the object has a field (or property) of that name, as "name in object" does.
	/// </summary>
	public static bool HasField(object instance, string name)
	{
		System.Type type = instance.GetType();
		return type.GetField(name, Members) != null || type.GetProperty(name, Members) != null;
	}

	/// <summary>
	/// The object's script type, as "typeof" gives it: string, boolean, number, function or object
	/// (null is an object too).
	/// </summary>
	public static string GetScriptType(object instance)
	{
		switch (System.Convert.GetTypeCode(instance))
		{
			case System.TypeCode.String:
			case System.TypeCode.Char:
				return "string";
			case System.TypeCode.Boolean:
				return "boolean";
			case System.TypeCode.Empty:
			case System.TypeCode.DBNull:
			case System.TypeCode.DateTime:
				return "object";
			case System.TypeCode.Object:
				return instance is System.Delegate ? "function" : "object";
			default:
				return "number";
		}
	}

	/// <summary>
	/// Calls the object's method of that name with the arguments and returns its result.
	/// </summary>
	public static object InvokeMethod(object instance, string name, params object[] args)
	{
		return instance.GetType().GetMethod(name, Members).Invoke(instance, args);
	}
}
