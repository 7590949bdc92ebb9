/*
 * Declares the common disposable form surface, shown modally or modelessly and with or without an
 * owner, that the other form contracts extend.
 */
using System;
using System.Windows.Forms;

namespace GarteTo.Framework.Windows.Forms
{
	public interface IFormBase : IDisposable
	{
		DialogResult ShowDialog();
		DialogResult ShowDialog(IWin32Window owner);
		void Show();
		void Show(IWin32Window owner);
		void Close();
	}
}
