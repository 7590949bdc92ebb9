// Stand-in for the Krypton Workspace (ComponentFactory.Krypton.Workspace), which no registry
// serves: the workspace is a WinForms panel; its compacting flags and its root sequence are kept
// for the docking workspace built on it.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Workspace
{
	/// <summary>
	/// How a workspace tidies its layout when pages go.
	/// </summary>
	[Flags]
	public enum CompactFlags
	{
		None = 0,
		RemoveEmptyCells = 1,
		RemoveEmptySequences = 2,
		PromoteLeafs = 4
	}

	/// <summary>
	/// A row or column of the layout of a workspace.
	/// </summary>
	public class KryptonWorkspaceSequence
	{
		private string uniqueName = Guid.NewGuid().ToString("N").ToUpperInvariant();
		private KryptonWorkspace workspaceControl;

		public string UniqueName
		{
			get { return uniqueName; }
			set { uniqueName = value; }
		}

		/// <summary>
		/// Gets or sets the workspace that the sequence lays out.
		/// </summary>
		public KryptonWorkspace WorkspaceControl
		{
			get { return workspaceControl; }
			set { workspaceControl = value; }
		}
	}

	/// <summary>
	/// An area that lays out pages.
	/// </summary>
	public class KryptonWorkspace : Panel, ISupportInitialize
	{
		private KryptonWorkspaceSequence root = new KryptonWorkspaceSequence();
		private CompactFlags compactFlags = CompactFlags.RemoveEmptyCells | CompactFlags.RemoveEmptySequences | CompactFlags.PromoteLeafs;
		private bool showMaximizeButton = true;

		public KryptonWorkspace()
		{
			root.WorkspaceControl = this;
		}

		public KryptonWorkspaceSequence Root
		{
			get { return root; }
		}

		public CompactFlags CompactFlags
		{
			get { return compactFlags; }
			set { compactFlags = value; }
		}

		public bool ShowMaximizeButton
		{
			get { return showMaximizeButton; }
			set { showMaximizeButton = value; }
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
