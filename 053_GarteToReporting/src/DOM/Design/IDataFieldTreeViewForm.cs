/*
 * Contract for a form that holds a data source tree and exposes the resulting expression string,
 * plus the form's location and width.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GarteTo.Framework.Windows.Forms;

namespace GarteTo.Reporting.DOM.Design
{
	internal interface IDataFieldTreeViewForm : IFormBase, IDisposable
	{
		DataSourceTreeView DataSourceTreeView { get; }

		string Expression { get; }

		Point Location { get; set; }

		int Width { get; set; }
	}
}
