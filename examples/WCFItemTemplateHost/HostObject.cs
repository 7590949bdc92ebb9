// Stand-in for the COM objects Visual Studio hands out (DTE, Project, ProjectItem, IVsSolution, a
// project's IVsHierarchy): a proxy that takes the given interfaces and passes each call to the
// member of the same name and signature on a plain host class; a member the host lacks throws
// NotImplementedException.
using System;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace WCFItemTemplateHost
{
	internal class HostObject : RealProxy, IRemotingTypeInfo
	{
		private readonly object _target;
		private readonly Type[] _interfaces;
		private string _typeName;

		private HostObject(object target, Type[] interfaces)
			: base(interfaces[0])
		{
			_target = target;
			_interfaces = interfaces;
			_typeName = target.GetType().FullName;
		}

		/// <summary>
		/// Returns an object that casts to each of the interfaces and is served by target.
		/// </summary>
		public static object Wrap(object target, params Type[] interfaces)
		{
			return new HostObject(target, interfaces).GetTransparentProxy();
		}

		public string TypeName
		{
			get { return _typeName; }
			set { _typeName = value; }
		}

		public bool CanCastTo(Type fromType, object o)
		{
			foreach (Type type in _interfaces)
			{
				if (fromType.IsAssignableFrom(type))
					return true;
			}
			return false;
		}

		public override IMessage Invoke(IMessage msg)
		{
			IMethodCallMessage call = (IMethodCallMessage)msg;
			MethodInfo method = _target.GetType().GetMethod(call.MethodName, (Type[])call.MethodSignature);
			if (method == null)
				return new ReturnMessage(new NotImplementedException(call.MethodName), call);

			object[] args = call.Args;
			try
			{
				object result = method.Invoke(_target, args);
				return new ReturnMessage(result, args, args.Length, call.LogicalCallContext, call);
			}
			catch (TargetInvocationException ex)
			{
				return new ReturnMessage(ex.InnerException, call);
			}
		}
	}
}
