/*
 * Wraps one object and reads or writes its public properties, or calls its public methods, by name
 * through reflection. Each member returns null or does nothing when the wrapped object is null,
 * the member is not found, or the reflective call throws. Callers therefore cannot tell a missing
 * member from a null value.
 */
using System;
using System.Reflection;

namespace GarteTo.InstrumentationPDA.Design
{
	/// <summary>
	/// Summary description for ReflectionObject.
	/// </summary>
	internal class ReflectionObject
	{
		private object m_this;

		private Type m_type;

		internal ReflectionObject(object obj)
		{
			m_this = obj;

			if (obj != null)
			{
				m_type = obj.GetType();
			}
		}

		internal object GetProperty(string name)
		{
			return GetProperty(name, null);
		}

		internal object GetProperty(string name, object[] index)
		{
			if (m_this != null)
			{
				PropertyInfo pi = m_type.GetProperty(name);

				if (pi != null)
				{
					try
					{
						// index is null for ordinary properties and holds the arguments for an
						// indexer.
						return pi.GetValue(m_this,index);
					}
					catch(Exception e)
					{
						string msg = e.Message;
					}
				}
			}
			return null;
		}

		internal void SetProperty(string name, object value)
		{
			SetProperty(name, null, value);
		}


		internal void SetProperty(string name, object[] index, object value)
		{
			if (m_this != null)
			{
				PropertyInfo pi = m_type.GetProperty(name);

				if (pi != null)
				{
					try
					{
						pi.SetValue(m_this, value, index);
					}
					catch(Exception e)
					{
						string msg = e.Message;
					}
				}
			}
		}

		internal object RunMethod(string name)
		{
			return RunMethod(name, null);
		}

		internal object RunMethod(string name, object[] parameters)
		{
			if (m_this != null)
			{
				// The overload is chosen by the runtime type of each argument, and a null
				// parameters array looks up a parameterless method.
				Type[] tp = new Type[0];
				if (parameters != null)
				{
					tp = new Type[parameters.Length];
					for (int i = 0; i < parameters.Length; i++)
					{
						tp[i] = parameters[i].GetType();
					}
				}
				MethodInfo method = m_type.GetMethod(name, tp);

				if (method != null)
				{
					try
					{
						return method.Invoke(m_this, parameters);
					}
					catch
					{ }
				}
			}
			return null;
		}

		internal object BaseObject
		{
			get
			{
				return m_this;
			}
		}

	}
}
