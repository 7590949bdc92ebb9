/*
 * Contract for a dialog that edits a data cube layout: it holds a settings string, a navigator, a
 * data source name and nested fields, and builds the layout on request.
 */
using System;
using System.Windows.Forms;

using GarteTo.Reporting.Data;
using GarteTo.Framework;
using GarteTo.Framework.Windows.Forms;
using GarteTo.Reporting.Data.Olap;
using GarteTo.Reporting.DOM.Design;

namespace GarteTo.Reporting.DOM.Olap.Design
{
	internal interface ILayoutEditorForm : IFormBase, IDisposable
	{
		string DataCubeSettings { get; set; }
		DataNavigator DataNavigator { get; set; }
		string DataSource { get; set; }

		DataCubeLayout GetDataCubeSetings();
		NestedFieldCollection NestedFields { get; set; }
	}
}
