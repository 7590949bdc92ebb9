using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GarteTo.Reporting.Windows.Forms
{
	/// <summary>
	/// A command of the viewer or the designer: the controls bound to it show its text, tooltip,
	/// image, enabled and checked state, and clicking any of them executes it.
	/// </summary>
	[ToolboxItem(false)]
	public class Action : Component
	{
		private string name = string.Empty;
		private string text = string.Empty;
		private string toolTip = string.Empty;
		private bool showTextInToolBar;
		private bool enabled = true;
		private bool isChecked;
		private bool visible = true;
		private Image image;
		private object tag;
		private Shortcut shortcut = Shortcut.None;
		private ArrayList binds = new ArrayList();

		/// <summary>
		/// Occurs before the action executes; a handler that sets Handled replaces the action's own work.
		/// </summary>
		public event EventHandler<ExecutingEventArgs> Executing;

		/// <summary>
		/// Occurs when the action executes.
		/// </summary>
		public event EventHandler Execute;

		/// <summary>
		/// Initializes a new action.
		/// </summary>
		public Action()
		{
		}

		/// <summary>
		/// Initializes a new action and adds it to the collection under its name.
		/// </summary>
		public Action(ActionCollection collection, string name, string text, string toolTip, bool showTextInToolBar, EventHandler execute)
		{
			this.name = name;
			this.text = text;
			this.toolTip = toolTip;
			this.showTextInToolBar = showTextInToolBar;
			if (execute != null)
				Execute += execute;
			if (collection != null)
				collection.Add(this);
		}

		/// <summary>
		/// Gets or sets the name the action is found by in its collection.
		/// </summary>
		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		/// <summary>
		/// Gets or sets the text of the bound controls.
		/// </summary>
		public string Text
		{
			get { return text; }
			set { text = value; Update(); }
		}

		/// <summary>
		/// Gets or sets the tooltip of the bound controls.
		/// </summary>
		public string ToolTip
		{
			get { return toolTip; }
			set { toolTip = value; Update(); }
		}

		/// <summary>
		/// Gets or sets whether a tool bar button shows the text beside its image.
		/// </summary>
		public bool ShowTextInToolBar
		{
			get { return showTextInToolBar; }
			set { showTextInToolBar = value; }
		}

		/// <summary>
		/// Gets or sets the shortcut shown beside the text of bound menu items.
		/// </summary>
		public Shortcut Shortcut
		{
			get { return shortcut; }
			set { shortcut = value; Update(); }
		}

		/// <summary>
		/// Gets or sets whether the action can be executed.
		/// </summary>
		public bool Enabled
		{
			get { return enabled; }
			set
			{
				if (enabled != value)
				{
					enabled = value;
					Update();
				}
			}
		}

		/// <summary>
		/// Gets or sets whether the bound controls are checked.
		/// </summary>
		public bool Checked
		{
			get { return isChecked; }
			set
			{
				if (isChecked != value)
				{
					isChecked = value;
					Update();
				}
			}
		}

		/// <summary>
		/// Gets or sets whether the bound controls are visible.
		/// </summary>
		public bool Visible
		{
			get { return visible; }
			set
			{
				if (visible != value)
				{
					visible = value;
					Update();
				}
			}
		}

		/// <summary>
		/// Gets or sets the image of the bound controls.
		/// </summary>
		public Image Image
		{
			get { return image; }
			set { image = value; Update(); }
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
		/// Binds a control through the bind that suits its type.
		/// </summary>
		public void BindControl(object control)
		{
			if (control is ToolStripItem)
				Bind(new ToolStripItemActionBind((ToolStripItem)control));
			else
				throw new ArgumentException("control");
		}

		/// <summary>
		/// Adds a bind and shows the action's state through it.
		/// </summary>
		public void Bind(ActionBind bind)
		{
			bind.SetAction(this);
			binds.Add(bind);
			bind.Update();
		}

		/// <summary>
		/// Executes the action when it is enabled, unless an Executing handler has handled it.
		/// </summary>
		public void ExecuteAction()
		{
			if (!enabled)
				return;
			if (Executing != null)
			{
				ExecutingEventArgs args = new ExecutingEventArgs();
				Executing(this, args);
				if (args.Handled)
					return;
			}
			if (Execute != null)
				Execute(this, EventArgs.Empty);
		}

		/// <summary>
		/// Shows the action's state on every bound control.
		/// </summary>
		public void Update()
		{
			foreach (ActionBind bind in binds)
				bind.Update();
		}
	}
}
