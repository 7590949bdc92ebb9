/*
 * Event data that bundles a report component, the name of one of its properties and a drawing
 * point, all taken by the constructor and replaceable later through public setters.
 */
namespace GarteTo.Reporting.Designer.RibbonUI.Controls
{
    using System;
    using System.Drawing;
    using GarteTo.Reporting.DOM;

    internal class SelectedScriptEventArgs : EventArgs
    {
        private Point position;
        private ReportComponent _reportComponent;
        private string _propertyName;

        /// <summary>
        /// Each argument goes through its property setter with no checks, so a null component or
        /// property name is kept as given.
        /// </summary>
        public SelectedScriptEventArgs(ReportComponent component, string propertyName, Point position)
        {
            ReportComponent = component;
            PropertyName = propertyName;
            Position = position;
        }

        /// <summary>
        /// Point is a value type, so the getter returns a copy, and changing that copy's X or Y
        /// leaves the stored position unchanged.
        /// </summary>
        public Point Position
        {
            get
            {
                return position;
            }
            set
            {
                position = value;
            }
        }

        public ReportComponent ReportComponent
        {
            get
            {
                return _reportComponent;
            }
            set
            {
                _reportComponent = value;
            }
        }

        public string PropertyName
        {
            get
            {
                return _propertyName;
            }
            set
            {
                _propertyName = value;
            }
        }
    }
}
