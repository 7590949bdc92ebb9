/*
 * Assembly attribute holding a build date, parsed with the invariant culture; the license's
 * IsExpire compares it with the expiration date.
 */
using System;
using System.Globalization;

namespace GarteTo.Framework.Licensing
{
	/// <exclude/>
	[AttributeUsage(AttributeTargets.Assembly)]
	public class AssemblyDateAttribute : Attribute
	{		
		private DateTime date;
		
		public AssemblyDateAttribute(string date)
		{
			this.date = DateTime.Parse(date, CultureInfo.InvariantCulture);
		}
		
		public DateTime Date
		{get{return this.date;}}
	}
}
