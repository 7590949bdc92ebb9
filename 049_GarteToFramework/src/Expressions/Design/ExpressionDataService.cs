/*
 * Declares design-time services for expression editing. A delegate computes a property's new value
 * from its old one, and one service sets a property on the current selection. Another service
 * supplies tree nodes for custom functions, data source fields, environment variables and context
 * details.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel.Design;
using GarteTo.Framework.Utilities;

namespace GarteTo.Framework.Expressions.Design
{
	[ExcludeDocumentation]
	public delegate object GetNewValueMethod(object oldValue, object newValue);

	[ExcludeDocumentation]
	public interface IPropertyChangeService :IServiceProvider
	{
        void SetSelectionPropertyValue(string propertyName, Type propertyType, object newValue);
        /// <summary>
        /// This overload takes a callback that receives the old and the new value and returns the
        /// value to apply.
        /// </summary>
        void SetSelectionPropertyValue(string propertyName, Type propertyType, GetNewValueMethod getNewValueMethod, object newValue);
	}

	[ExcludeDocumentation]
	public interface IExpressionDataService :IServiceProvider
	{
        ExpressionDataTreeNodeCollection GetCustomFuntions();
        ExpressionDataTreeNodeCollection GetDataSourceFields();
        ExpressionDataTreeNodeCollection GetEnvironmentVariables();
        ExpressionDataTreeNodeCollection GetDetailEnvironment(string name);
        ExpressionDataTreeNodeCollection GetDetailContext();
	}
}
