/*
 * A disposable find dialog whose FindText raises Find for a new or continued search.
 */
namespace GarteTo.Reporting.View
{
	using System;
	
	using GarteTo.Framework.Windows.Forms;
	
	public delegate void FindEventHandler(object sender, FindEventArgs e);

	internal interface IFindForm : IFormBase, IDisposable
	{
		event FindEventHandler Find;
			
		void FindText(bool findNext);
	}
}
