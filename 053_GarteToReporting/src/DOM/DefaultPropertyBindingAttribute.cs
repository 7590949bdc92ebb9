/*
 * Class-level attribute holding a property name for default binding.
 */
using System;

namespace GarteTo.Reporting.DOM 
{
	[AttributeUsage(AttributeTargets.Class)]
	internal class DefaultPropertyBindingAttribute : Attribute 
	{
		private string name;

		public DefaultPropertyBindingAttribute(string name) 
		{
			this.name = name;
		}
		
		public string Name 
		{
			get { return name; }
		}
		
		public override object TypeId 
		{
			get { return base.TypeId; }
		}
		
		/// <summary>
		/// Matches only another DefaultPropertyBindingAttribute with an equal Name; any other
		/// object gives false.
		/// </summary>
		public override bool Match(object obj) 
		{
			if (obj is DefaultPropertyBindingAttribute) 
			{
				return name == ((DefaultPropertyBindingAttribute) obj).Name;
			}
			return false;
		}
	}
}
