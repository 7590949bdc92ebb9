using System;
using GarteTo.Framework.Windows.Forms;

namespace GarteTo.Reporting.Export
{
	/// <summary>
	/// Contract for the dialog of an export filter's page range and open-after flag.
	/// </summary>
	internal interface IDefaultOptionDialog : IFormBase, IDisposable
	{
	}
}
