using System.ComponentModel;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Serialization;

namespace GarteTo.Reporting.DOM
{
	/// <summary>
	/// A report control that holds other controls.
	/// </summary>
	public class ContainerControl : ReportControl, IContainerControl
	{
		private ReportControlCollection controls;

		/// <summary>
		/// Initializes a new instance of the ContainerControl class.
		/// </summary>
		public ContainerControl()
		{
			controls = new ReportControlCollection(this);
		}

		/// <summary>
		/// Gets the controls held by the container.
		/// </summary>
		[XSerializable]
		[Browsable(false)]
		public ReportControlCollection Controls
		{
			get { return controls; }
		}

		/// <summary>
		/// Returns true if the control may be placed into this container.
		/// </summary>
		public virtual bool IsValidChild(ReportControl c)
		{
			return true;
		}

		/// <summary>
		/// Finds the innermost container, this one or one held in it at any depth, under the
		/// page location of the control; the control itself is not searched.
		/// </summary>
		public IContainerControl FindParent(ReportControl control)
		{
			Vector point = control.PageLocation;
			for (int i = controls.Count - 1; i >= 0; i--)
			{
				ContainerControl child = controls[i] as ContainerControl;
				if (child != null && child != control && child.Visible && child.PageBounds.Contains(point))
					return child.FindParent(control);
			}
			return this;
		}

		/// <summary>
		/// Finds a control by name among the descendants of the container.
		/// </summary>
		public ReportControl ControlByName(string name)
		{
			foreach (ReportControl control in controls)
			{
				if (control.Name == name)
					return control;
				ContainerControl container = control as ContainerControl;
				if (container != null)
				{
					ReportControl found = container.ControlByName(name);
					if (found != null)
						return found;
				}
			}
			return null;
		}

		/// <summary>
		/// Adds the scripts of the container and of all its controls.
		/// </summary>
		public override void GetScripts(GarteTo.Reporting.Rendering.ScriptInfoCollection scripts)
		{
			base.GetScripts(scripts);
			foreach (ReportControl control in controls)
				control.GetScripts(scripts);
		}

		/// <summary>
		/// Paints the container and then its controls.
		/// </summary>
		public override void Paint(PaintArguments args)
		{
			base.Paint(args);
			foreach (ReportControl control in controls)
				if (control.Visible)
					control.Paint(args);
		}
	}
}
