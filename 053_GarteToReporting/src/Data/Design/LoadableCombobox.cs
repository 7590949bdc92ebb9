using System;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using Language = GarteTo.Framework.Localization.Language;

namespace GarteTo.Reporting.Data.Design
{
	/// <summary>
	/// A combo box whose items are looked for in the background: while they load, its list holds
	/// only a "Loading..." entry; the text typed in it is left alone.
	/// </summary>
	internal class LoadableCombobox : KryptonComboBox
	{
		private bool loadingContentMode;
		private string loadingText = Language.CurrentLanguage.GetString("Common.Strings", "Loading", "Loading...");

		/// <summary>
		/// Gets or sets whether the items are being loaded.
		/// </summary>
		public bool LoadingContentMode
		{
			get { return loadingContentMode; }
			set
			{
				if (loadingContentMode == value)
					return;
				loadingContentMode = value;
				if (value)
					Items.Add(loadingText);
				else
					Items.Remove(loadingText);
			}
		}

		/// <summary>
		/// Widens the drop-down list to its longest item, no narrower than the box.
		/// </summary>
		public void ResetDropDown()
		{
			int width = Width;
			using (Graphics graphics = CreateGraphics())
				foreach (object item in Items)
					width = Math.Max(width, (int)graphics.MeasureString(GetItemText(item), Font).Width + SystemInformation.VerticalScrollBarWidth);
			DropDownWidth = width;
		}

		/// <summary>
		/// Ends the update begun with BeginUpdate.
		/// </summary>
		public void CompleteUpdate()
		{
			EndUpdate();
		}
	}
}
