using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace GarteTo.Framework.Windows.Forms
{
	/// <summary>
	/// Represents the method that handles the <see cref="Action.Execute"/> event.
	/// </summary>
	[ExcludeDocumentation]
	public delegate void ExecEventHandler(object sender, ExecEventArgs e);

	/// <summary>
	/// A command shared by buttons, menu items and tool buttons: the bound components show its
	/// text, tooltip, image, enabled and checked state, and clicking any of them executes it.
	/// </summary>
	[ToolboxItem(false)]
	[ExcludeDocumentation]
	public class Action : Component
	{
		private string text = string.Empty;
		private string tooltip = string.Empty;
		private bool enabled = true;
		private bool isChecked;
		private int imageIndex = -1;
		private object tag;
		private ArrayList binds = new ArrayList();

		/// <summary>
		/// Occurs when a bound component is clicked while the action is enabled.
		/// </summary>
		public event ExecEventHandler Execute;

		/// <summary>
		/// Gets or sets the text of the bound components.
		/// </summary>
		public string Text
		{
			get { return text; }
			set { text = value; UpdateBinds(); }
		}

		/// <summary>
		/// Gets or sets the tooltip of the bound components.
		/// </summary>
		public string Tooltip
		{
			get { return tooltip; }
			set { tooltip = value; UpdateBinds(); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the bound components are enabled.
		/// </summary>
		public bool Enabled
		{
			get { return enabled; }
			set { enabled = value; UpdateBinds(); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the bound components are checked.
		/// </summary>
		public bool Checked
		{
			get { return isChecked; }
			set { isChecked = value; UpdateBinds(); }
		}

		/// <summary>
		/// Gets or sets the index of the image of the bound components.
		/// </summary>
		public int ImageIndex
		{
			get { return imageIndex; }
			set { imageIndex = value; UpdateBinds(); }
		}

		/// <summary>
		/// Gets or sets user data of the action.
		/// </summary>
		public object Tag
		{
			get { return tag; }
			set { tag = value; }
		}

		/// <summary>
		/// Binds a button, tool strip item, menu item or tool bar button to the action.
		/// </summary>
		public void AddComponent(object component)
		{
			if (component == null)
				throw ExceptionBuilder.ArgumentNull("component");
			ActionBind bind;
			if (component is ButtonBase)
				bind = new ButtonBind();
			else if (component is ToolStripButton)
				bind = new ToolStripButtonBind();
			else if (component is ToolStripMenuItem)
				bind = new ToolStripMenuItemBind();
			else if (component is ToolStripItem)
				bind = new ToolStripItemBind();
			else if (component is MenuItem)
				bind = new MenuItemBind();
			else if (component is ToolBarButton)
				bind = new ToolButtonBind();
			else
				throw ExceptionBuilder.InvalidArgumentType();
			bind.SetAction(this);
			bind.SetComponent(component);
			bind.Update();
			binds.Add(bind);
		}

		/// <summary>
		/// Unbinds the component from the action.
		/// </summary>
		public void RemoveComponent(object component)
		{
			for (int i = binds.Count - 1; i >= 0; i--)
			{
				ActionBind bind = (ActionBind)binds[i];
				if (bind.Component == component)
				{
					bind.SetComponent(null);
					binds.RemoveAt(i);
				}
			}
		}

		/// <summary>
		/// Raises <see cref="Execute"/> when the action is enabled.
		/// </summary>
		/// <param name="originalSender">The component that started the execution.</param>
		public void ExecuteAction(object originalSender)
		{
			if (enabled && Execute != null)
				Execute(this, new ExecEventArgs(originalSender));
		}

		private void UpdateBinds()
		{
			foreach (ActionBind bind in binds)
				bind.Update();
		}

		/// <exclude/>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				foreach (ActionBind bind in binds)
					bind.SetComponent(null);
				binds.Clear();
			}
			base.Dispose(disposing);
		}
	}
}
