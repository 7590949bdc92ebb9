// Part of the stand-in for the 1C:Enterprise 8.2 COM connector (see COMConnector.cs): the values
// of its demo base (references) and its managers whose members are named by the data (enums).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace V82
{
	/// <summary>
	/// A reference to a catalog item, a document or an enum value, shown by its presentation.
	/// </summary>
	public class Ref
	{
		private readonly string presentation;

		internal Ref(string presentation)
		{
			this.presentation = presentation;
		}

		public override string ToString()
		{
			return presentation;
		}
	}

	/// <summary>
	/// An object whose properties are named by the data, as the enum managers are
	/// (Enums.СтатусЗаказа.Оплачено): late binding reads them by name through IReflect.
	/// </summary>
	public class NamedValues : IReflect
	{
		private readonly Dictionary<string, object> values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

		internal void Add(string name, object value)
		{
			values.Add(name, value);
		}

		public object InvokeMember(string name, BindingFlags invokeAttr, Binder binder, object target, object[] args,
			ParameterModifier[] modifiers, CultureInfo culture, string[] namedParameters)
		{
			object value;
			if ((invokeAttr & BindingFlags.GetProperty) != 0 && values.TryGetValue(name, out value))
				return value;
			throw new MissingMemberException(GetType().Name, name);
		}

		// The values are reached by name only; no member is described.
		MethodInfo IReflect.GetMethod(string name, BindingFlags bindingAttr, Binder binder, Type[] types, ParameterModifier[] modifiers) { return null; }
		MethodInfo IReflect.GetMethod(string name, BindingFlags bindingAttr) { return null; }
		MethodInfo[] IReflect.GetMethods(BindingFlags bindingAttr) { return new MethodInfo[0]; }
		FieldInfo IReflect.GetField(string name, BindingFlags bindingAttr) { return null; }
		FieldInfo[] IReflect.GetFields(BindingFlags bindingAttr) { return new FieldInfo[0]; }
		PropertyInfo IReflect.GetProperty(string name, BindingFlags bindingAttr) { return null; }
		PropertyInfo IReflect.GetProperty(string name, BindingFlags bindingAttr, Binder binder, Type returnType, Type[] types, ParameterModifier[] modifiers) { return null; }
		PropertyInfo[] IReflect.GetProperties(BindingFlags bindingAttr) { return new PropertyInfo[0]; }
		MemberInfo[] IReflect.GetMember(string name, BindingFlags bindingAttr) { return new MemberInfo[0]; }
		MemberInfo[] IReflect.GetMembers(BindingFlags bindingAttr) { return new MemberInfo[0]; }
		Type IReflect.UnderlyingSystemType { get { return GetType(); } }
	}
}
