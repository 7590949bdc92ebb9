#if !WINDOWS_PHONE
using System.Windows;
#else
using Windows.UI.Xaml;
#endif
using System;

namespace GarteTo.Controls
{
	public class BreadcrumbsLevelChangedEventArgs : EventArgs
	{
		public BreadcrumbsLevelChangedEventArgs(object item, int index)
		{
			this.Item = item;
			this.Index = index;
		}

		public object Item { get; private set; }
		public int Index { get; private set; }
	}
}
