// Stand-in for the Krypton Navigator (ComponentFactory.Krypton.Navigator), which no registry
// serves: a page of a navigator, over a WinForms tab page. Its docking flags and tool tips are
// kept for the hosts that use them.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Navigator
{
	/// <summary>
	/// What may be done with a page.
	/// </summary>
	[Flags]
	public enum KryptonPageFlags
	{
		None = 0,
		AllowDocking = 0x2000,
		All = 0xFFFF
	}

	public class KryptonPage : TabPage, ISupportInitialize
	{
		private string uniqueName = Guid.NewGuid().ToString("N").ToUpperInvariant();
		private string toolTipTitle = string.Empty;
		private string textTitle = string.Empty;
		private string textDescription = string.Empty;
		private Image imageSmall;
		private string toolTipBody = string.Empty;
		private int flags = (int)KryptonPageFlags.All;
		private bool lastVisibleSet = true;
		private Size autoHiddenSlideSize = new Size(200, 200);

		/// <summary>
		/// Gets or sets the name that tells the page from the others of its host.
		/// </summary>
		public string UniqueName
		{
			get { return uniqueName; }
			set { uniqueName = value; }
		}

		/// <summary>
		/// Gets or sets the title shown above the page where it is docked.
		/// </summary>
		public string TextTitle
		{
			get { return textTitle; }
			set { textTitle = value; }
		}

		public string TextDescription
		{
			get { return textDescription; }
			set { textDescription = value; }
		}

		/// <summary>
		/// Gets or sets the small image of the page; kept for the hosts.
		/// </summary>
		public Image ImageSmall
		{
			get { return imageSmall; }
			set { imageSmall = value; }
		}

		public string ToolTipTitle
		{
			get { return toolTipTitle; }
			set { toolTipTitle = value; }
		}

		/// <summary>
		/// Gets or sets the tool tip of the page's tab.
		/// </summary>
		public string ToolTipBody
		{
			get { return toolTipBody; }
			set
			{
				toolTipBody = value;
				ToolTipText = value;
			}
		}

		/// <summary>
		/// Gets or sets the <see cref="KryptonPageFlags"/> of the page as a number.
		/// </summary>
		public int Flags
		{
			get { return flags; }
			set { flags = value; }
		}

		public void ClearFlags(KryptonPageFlags flags)
		{
			this.flags &= ~(int)flags;
		}

		public bool LastVisibleSet
		{
			get { return lastVisibleSet; }
			set { lastVisibleSet = value; }
		}

		/// <summary>
		/// Gets or sets the size of the page when it slides out of an auto-hidden edge.
		/// </summary>
		public Size AutoHiddenSlideSize
		{
			get { return autoHiddenSlideSize; }
			set { autoHiddenSlideSize = value; }
		}

		void ISupportInitialize.BeginInit()
		{
			SuspendLayout();
		}

		void ISupportInitialize.EndInit()
		{
			ResumeLayout();
		}
	}
}
