/*
 * Wraps one shared JavaScriptSerializer for JSON in both directions, including into types known
 * only at run time. The static constructor finds the generic Deserialize once; the Type and
 * type-name overloads close it over the target type and invoke it by reflection.
 */
using System;
using System.Reflection;
using System.Web.Script.Serialization;
using GarteTo.Framework.Utilities;

namespace GarteTo.Reporting.WebViewer.Server
{
	/// <summary>
	/// Serialize actions
	/// </summary>
	public static class SerializeHelper
	{
		#region Private static

		private static readonly JavaScriptSerializer _serializer = new JavaScriptSerializer();
		private static MethodInfo _deserializeMethodInfo;
		
		#endregion

		#region Public

		#region Static

		static SerializeHelper()
		{
			try
			{
				// GetMethod throws AmbiguousMatchException when several public methods share this
				// name; the catch then keeps the first generic definition.
				_deserializeMethodInfo = _serializer.GetType().GetMethod("Deserialize");
			}
			catch (AmbiguousMatchException) 
			{
				// We are trying to get Deserialize method manually iterating all methods in JavaScriptSerializer type
				MethodInfo[] methodInfos = _serializer.GetType().GetMethods();
				for (int i = 0; i < methodInfos.Length; i++)
				{
					if (methodInfos[i].Name == "Deserialize" && methodInfos[i].IsGenericMethodDefinition)
					{
						_deserializeMethodInfo = methodInfos[i];
						break;
					}
				}
			}
		}

		public static string Serialize(object obj)
		{
			return _serializer.Serialize(obj);
		}

		public static object DeserializeObject(string jsonObj)
		{
			return _serializer.DeserializeObject(jsonObj);
		}

		public static object Deserialize(string jsonObj, Type type)
		{
			// Closes the cached generic definition over the given type, e.g. int gives
			// Deserialize<int>, and calls it on the shared serializer.
			MethodInfo method = _deserializeMethodInfo.MakeGenericMethod(new[] { type });
			return method.Invoke(_serializer, new object[] { jsonObj });
		}

		public static T Deserialize<T>(string jsonObj)
		{
			return _serializer.Deserialize<T>(jsonObj);
		}

		public static object Deserialize(string jsonObj, string typeName)
		{
			Type type = TypeUtilities.FindType(typeName);

			return Deserialize(jsonObj, type);
		}

		#endregion

		#endregion
	}
}
