/*
 * A disposable dialog with a settable caption and an editable name.
 */
namespace GarteTo.Reporting.Windows.Forms
{
	using System;

	using GarteTo.Framework.Windows.Forms;

	internal interface INameEditorForm : IFormBase, IDisposable
	{
		string Caption
		{
			get;
			set;
		}
	
		string NameText
		{
			get;
			set;
		}
	}		
}
