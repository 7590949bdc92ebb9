/*
 * A go-to-page dialog; SetParams fills the page range before PageNumber is read.
 */
namespace GarteTo.Reporting.View
{
	using System;
	
	using GarteTo.Framework.Windows.Forms;
	
	internal interface IPageNumberForm : IFormBase, IDisposable
	{
		int PageNumber
		{
			get;
		}

		void SetParams(int currentPage, int maxPage);
	}
}
