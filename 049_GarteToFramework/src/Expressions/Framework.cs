/*
 * Base types for expression nodes, which evaluate against a site or render as JavaScript, plus a
 * two-operand operator base; CastType wraps a utility conversion with extra string and DateTime
 * rules.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel.Design;
using System.Resources;
using System.Security.Principal;
using System.IO.Compression;
using System.Windows.Forms.Design;
using System.Windows.Forms.PropertyGridInternal;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization.Formatters;
using GarteTo.Framework.Utilities;

namespace GarteTo.Framework.Expressions
{	
	/// <exclude/>
	[ExcludeDocumentation]
	public abstract class AtomExp
	{
		public static object CastType(object value, Type destinationType)
		{
			// The utility conversion runs first; the checks below may replace its result or throw.
			object result = TypeUtilities.CastType(value, destinationType);
			// Any non-null string-to-DateTime result is discarded, so that input always reaches
			// the throw below.
			if(value != null && value.GetType() == typeof(string) && destinationType == typeof(DateTime))
				result = null;
			if(value != null && value.GetType() == typeof(DateTime) && destinationType == typeof(string))
			{
				// The format gives a four-digit year, slashes and a 24-hour clock with seconds.
				result = ((DateTime)value).ToString("yyyy/MM/dd HH:mm:ss");
			}
			// A null input for a reference type is not rejected here.
			if(value == null && destinationType.IsValueType == true)
				throw ExpressionExceptionBuilder.CanNotConvertNull(destinationType);
			// A non-null input that converts to null counts as failure.
			if(value != null && result == null)
				throw ExpressionExceptionBuilder.CanNotConvert(value.GetType(), destinationType);
			return result;
		}
		public abstract object Evaluate(IExpressionSite site);
		public abstract string TranslateToJS(IExpressionSite site);
    }
	/// <exclude/>
	[ExcludeDocumentation]
	public abstract class OperatorExp: AtomExp
	{
		AtomExp arg1;
		AtomExp arg2;
        public OperatorExp(AtomExp arg1, AtomExp arg2)
		{
			this.arg1 = arg1;
			this.arg2 = arg2;
		}
		public AtomExp Arg1
		{
			get{return arg1;}
		}
		public AtomExp Arg2
		{
			get{return arg2;}
		}
	}
}
