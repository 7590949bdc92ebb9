/*
 * Represents "target.Name" in an expression tree. Evaluate evaluates the target and reads the
 * public property of that name by reflection. If the value's type has no such property, it asks
 * the site for an object keyed by the target's name plus ".Name". TranslateToJS chooses between
 * the same two paths but emits JavaScript getter calls instead of a value.
 */
using System;
using System.Reflection;
using GarteTo.Framework.Logging;

namespace GarteTo.Framework.Expressions
{
	/// <summary>
	/// Epression for property getting.
	/// </summary>
	[ExcludeDocumentation]
	public class PropertyRefExp : AtomExp
	{
		/// <summary>
		/// Creates new instance of a property refeence expression.
		/// </summary>
		/// <param name="expression">Expression of property.</param>
		/// <param name="propertyName">Name of property.</param>
		public PropertyRefExp (AtomExp expression, string propertyName)
		{
			this.expression = expression;
			this.propertyName = propertyName;
		}

		/// <summary>
		/// Gets expression of property.
		/// </summary>
		public AtomExp Expression
		{
			get
			{
				return expression;
			}
		}

		/// <summary>
		/// Gets a property name.
		/// </summary>
		public string PropertyName
		{
			get
			{
				return propertyName;
			}
		}

		/// <summary>
		/// Evaluate value of a property.
		/// </summary>
		/// <param name="site">Expression evaluation site.</param>
		/// <returns>Property value.</returns>
		public override object Evaluate (IExpressionSite site)
		{
			object obj = null;
			PropertyInfo prop = null;
			if (this.Expression != null)
			{
				object evaluatedObject = this.Expression.Evaluate (site);
				if (evaluatedObject == null)
					throw ExpressionExceptionBuilder.ValueCanNotBeNull ();
				Type type = evaluatedObject.GetType ();
                
				try
				{
					// Any exception from the lookup, such as several properties sharing the name,
					// is logged and reported as an ambiguous match.
					prop = type.GetProperty (PropertyName);
				}
				catch(Exception exc)
				{
					Logger.WriteDebug("Cannot get property "+exc.ToString ());
					throw ExpressionExceptionBuilder.AmbiguousMatchFound(PropertyName);
				}
				try
				{
					if (prop != null)
					{
						// Null index arguments suit non-indexed properties; an exception from the
						// getter is logged and rethrown as a can-not-get-value error.
						obj = prop.GetValue (evaluatedObject, null);
					}
				}
				catch(Exception exc)
				{
					Logger.WriteDebug("Cannot get property value "+exc.ToString ());
					throw ExpressionExceptionBuilder.CanNotGetPropertyValue(PropertyName);
				}
				

			}

			// Reached when no property was found: for "a.b.c", where b's value has no property c,
			// the key is "b.c", because only the immediately preceding name is used, not the whole
			// path. A null Expression also lands here and throws property-not-found.
			if (prop == null)
			{
			string objectName = string.Empty;
			if (this.Expression is ObjectRefExp)
			{
				objectName = ((ObjectRefExp)this.Expression).ObjectName;
				obj = site.GetObject (objectName+"."+PropertyName);
			}
			else 
			if (this.Expression is PropertyRefExp)
			{
				objectName = ((PropertyRefExp)this.Expression).PropertyName;
				obj = site.GetObject (objectName+"."+PropertyName);
			}
			else 
				throw ExpressionExceptionBuilder.PropertyNotFound(PropertyName);
			}
			return obj;
		}

		public override string TranslateToJS(IExpressionSite site)
		{
			string res = null;
			PropertyInfo prop = null;
			if (this.Expression != null)
			{
				string tmp = this.Expression.TranslateToJS(site);
				// The target is evaluated as well as translated because the emitted getter depends
				// on its value's runtime type.
				object evaluatedObject = this.Expression.Evaluate (site);
				if (evaluatedObject == null)
					throw ExpressionExceptionBuilder.ValueCanNotBeNull ();
				Type type = evaluatedObject.GetType ();
				prop = type.GetProperty (PropertyName);
				// With target text t, the emitted text depends on the property found. Value on a
				// type whose full name contains GarteTo.Instrumentation.Model, other than
				// Odometer, gives t.getAnimationValue(). Length on a string gives t.length. Any
				// other property X gives a getX() call. Each of these paths returns, so the code
				// below runs only when no property was found.
				if (prop != null)
					if (type.FullName.Contains("GarteTo.Instrumentation.Model") && type.FullName!="GarteTo.Instrumentation.Model.Specialized.Odometer" && PropertyName.CompareTo("Value")==0)
						return tmp+".getAnimationValue()";
					else if (type.FullName.Contains("System.String") && propertyName.CompareTo("Length")==0)
						return tmp+".length";
					else
						return string.Format("{0} .get{1}()", tmp, this.PropertyName);
			}
			if (prop == null)
			{
				string objectName = string.Empty;
				if (this.Expression is ObjectRefExp)
				{
					objectName = ((ObjectRefExp)this.Expression).ObjectName;
					// "a.Color" with no Color property becomes
					// this.getInstrument().getByName('a').getColor().
					res = string.Format("this.getInstrument().getByName('{0}').get{1}()",objectName, this.PropertyName);
				}
				else 
					if (this.Expression is PropertyRefExp)
				{
					objectName = ((PropertyRefExp)this.Expression).PropertyName;
					res = string.Format("this.getInstrument().getByName('{0}').get{1}()",objectName, this.PropertyName);
				}
				else 
					throw ExpressionExceptionBuilder.PropertyNotFound(PropertyName);
			}
			return res;
		}

		private AtomExp expression;

		private string propertyName;
	}
}
