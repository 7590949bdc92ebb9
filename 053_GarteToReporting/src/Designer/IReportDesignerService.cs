using System;
using System.ComponentModel.Design;
using GarteTo.Framework.Drawing.Design;
using GarteTo.Reporting.Components;
using GarteTo.Reporting.Data;
using GarteTo.Reporting.DOM;
using GarteTo.Framework.Model.CommandsModel;

namespace GarteTo.Reporting.Designer
{
    /// <summary>
    /// Represents a service providing access to tools from ReportDesigner, reagarding to report designer.
    /// </summary>
    public interface IReportDesignerService : IServiceProvider, IMeasureUnitService
    {
        /// <summary>
        /// Gets document.
        /// </summary>
        Document Document { get;}

        /// <summary>
        /// Gets or sets data source manager.
        /// </summary>
        IDataSourceManager DataSourceManager { get;set;}

        /// <summary>
        /// Gets report source.
        /// </summary>
        IEditableTemplateSource ReportSource { get; }

        /// <summary>
        /// Gets report control.
        /// </summary>
        ReportControl ReportControl { get;}

        /// <summary>
        /// Gets current page.
        /// </summary>
        Page CurrentPage { get;}

        /// <summary>
        /// Reports a change to a component's binding, with the old and new binding strings.
        /// </summary>
        void ObjectBindingChanged(object component, string name, string oldValue, string newValue);

        /// <summary>
        /// Reports a change to a component property, with its old and new values.
        /// </summary>
        void ObjectPropertyChanged(object component, string name, object oldValue, object newValue);

        /// <summary>
        /// Adds a command through the designer service; this interface also resolves services as an
        /// IServiceProvider.
        /// </summary>
        void AddCommand(Command command);
    }
}
