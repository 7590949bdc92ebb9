using System;
using System.Reflection;

namespace Cyrevik.V8x1C.DOM
{
	/// <summary>
	/// Позднее связывание с объектами внешнего соединения 1С:Предприятия.
	/// </summary>
	internal static class LateBinding
	{
		/// <summary>
		/// Читает свойство объекта.
		/// </summary>
		public static object GetProperty(object target, string name)
		{
			return InvokeMember(target, name, BindingFlags.GetProperty, new object[0]);
		}

		/// <summary>
		/// Устанавливает свойство объекта.
		/// </summary>
		public static void SetProperty(object target, string name, object value)
		{
			InvokeMember(target, name, BindingFlags.SetProperty, new object[] { value });
		}

		/// <summary>
		/// Вызывает метод объекта.
		/// </summary>
		public static object Invoke(object target, string name, params object[] args)
		{
			return InvokeMember(target, name, BindingFlags.InvokeMethod, args);
		}

		private static object InvokeMember(object target, string name, BindingFlags flags, object[] args)
		{
			// An object that answers its members by name itself (IReflect) is asked directly; a COM
			// object is reached through its type, which dispatches by name over IDispatch.
			IReflect reflect = target as IReflect ?? target.GetType();
			try
			{
				return reflect.InvokeMember(name, flags, null, target, args, null, null, null);
			}
			catch (TargetInvocationException ex)
			{
				throw ex.InnerException;
			}
		}
	}
}
