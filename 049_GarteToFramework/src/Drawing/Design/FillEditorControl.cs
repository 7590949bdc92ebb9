using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Properties;
using System.ComponentModel;

namespace GarteTo.Framework.Drawing.Design
{
	/// <summary>
	/// Provides functionality for visual editing of Fill.
	/// </summary>
	[System.ComponentModel.ToolboxItem(false)]
	public partial class FillEditorControl : UserControl, IFillEditorComponent
	{
		/// <summary>	
		/// Internal class that contain <see cref="Fill">fill</see> information and link to editor control.
		/// For internal use only.
		/// </summary>
		private class ControlHolder : IDisposable
		{
			/// <summary>
			/// Gets the type of fill.
			/// </summary>
			public Type FillType
			{
				get { return fillType; }
			}

			/// <summary>
			/// Gets control with type <see cref="controlType"/>.
			/// </summary>
			public Control Control
			{
				get
				{
					if (control == null)
					{
						// The editor control is built on first access and is constructed with the
						// container as its only argument, so every control type must have a
						// constructor taking an IContainer.
						control = Activator.CreateInstance(controlType, new object[] { container }) as Control;
					}
					return control;
				}
			}

			/// <summary>
			/// Initializes a new instance of the <see cref="FillEditorControl.ControlHolder"/> class.
			/// </summary>
			/// <param name="fillType">The type of fill.</param>
			/// <param name="controlType">The type of editor control.</param>
			public ControlHolder(Type fillType, Type controlType, IContainer contaner)
			{
				container = contaner;
				if (fillType == null)
					throw ExceptionBuilder.ArgumentNull("fillType");
				// Only strict subclasses pass; Fill itself and Control itself are rejected.
				if (fillType.IsSubclassOf(typeof(Fill)) == false)
					throw ExceptionBuilder.InvalidArgumentType();

				if (controlType == null)
					throw ExceptionBuilder.ArgumentNull("controlType");
				if (controlType.IsSubclassOf(typeof(Control)) == false)
					throw ExceptionBuilder.InvalidArgumentType();

				this.fillType = fillType;
				this.controlType = controlType;
			}

			#region IDisposable Members

			public void Dispose()
			{
				if (control != null)
				{
					control.Dispose();
				}
			}

			#endregion

			/// <summary>
			/// Type of fill.
			/// </summary>
			private Type fillType;

			/// <summary>
			/// Editor control that editing fill type defined in <see cref="fillType"/>.
			/// </summary>
			private Control control;

			/// <summary>
			/// Type of appropriate editor control.
			/// </summary>
			private Type controlType;

			private IContainer container;
		}

		/// <summary>
		/// The value that is true if <see cref="Fill"/> is changing.
		/// </summary>
		private bool isFillChanging;

		/// <summary>
		/// The <see cref="Fill"/> that editing in current control.
		/// </summary>
		private Fill fill;

		/// <summary>
		/// Gets or sets the value that editing in editor control.
		/// </summary>
		public Fill Fill
		{
			get { return fill; }
			set
			{
				// Reference comparison: assigning the same instance does nothing and raises no
				// event, while an equal but different instance is cloned again.
				if (fill != value)
				{
					if (value == null)
						throw ExceptionBuilder.ArgumentNull("Fill");

					// The flag makes SetFill ignore ValueChanged raised by the child editor while
					// it receives this fill, which would otherwise re-enter this setter.
					isFillChanging = true;
					// The editor keeps its own clone, so edits never touch the object the caller
					// passed in.
					fill = value.Clone() as Fill;
					// Checking the matching button raises CheckedChanged, which swaps in that fill
					// type's editor before SetFill is called below.
					SetToolStripButtonCheck(fill.GetType());

					IFillEditorControl control = GetCurrentControl() as IFillEditorControl;
					if (control != null)
					{
						control.SetFill(fill);
					}
					examplePanel.Invalidate();
					isFillChanging = false;
					// Raised after the flag is cleared, so host handlers may assign Fill again.
					OnValueChanged(new FillChangedEventArgs(fill));
				}

			}

		}

		/// <summary>
		/// Initializes a new instance of the <see cref="FillEditorControl"/> class.
		/// </summary>
		public FillEditorControl()
		{
			InitializeComponent();
			#region Tags
			noneToolStripButton.Tag = new ControlHolder(typeof(EmptyFill), typeof(EmptyFillEditorControl), components);
			solidToolStripButton.Tag = new ControlHolder(typeof(SolidFill), typeof(SolidFillEditorControl), components);
			linearGradientToolStripButton.Tag = new ControlHolder(typeof(LinearGradientFill), typeof(LinearGradientEditorControl), components);
			multiGradientToolStripButton.Tag = new ControlHolder(typeof(MultiGradientFill), typeof(MultiGradientEditorControl), components);
			sphericalToolStripButton.Tag = new ControlHolder(typeof(SphericalFill), typeof(SphericalFillEditorControl), components);
			hatchToolStripButton.Tag = new ControlHolder(typeof(HatchFill), typeof(HatchFillEditorControl), components);
			conicalToolStripButton.Tag = new ControlHolder(typeof(ConicalFill), typeof(ConicalFillEditorControl), components);
			#endregion

			#region Temporary
			hatchToolStripButton.Visible = false;
			conicalToolStripButton.Visible = false;
			#endregion
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="FillEditorControl"/> class with the fill to edit.
		/// </summary>
		/// <param name="fill">The fill to edit; an empty fill is used when null.</param>
		public FillEditorControl(Fill fill)
			: this()
		{
			if (fill == null)
			{
				// Assigning always differs from the initial null field, so the setter runs and
				// selects a button.
				this.Fill = new EmptyFill();
			}
			else
			{
				this.Fill = fill;
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			lp.Localize();
			BackColor = Color.FromKnownColor(KnownColor.Control);
		}

		#region Event handling
		
		private void DrawBorder(GraphicStream stream, Rectangle rect)
		{
			Vector size = ((Vector)rect.Size).ConvertUnits(Unit.Pixel, Unit.InternalUnit);
			Vector location = ((Vector)rect.Location).ConvertUnits(Unit.Pixel, Unit.InternalUnit);
			VectorRectangle vectorRectangle = new VectorRectangle(location, size);
			stream.FillRectangle(Fill, vectorRectangle);
		}

		/// <summary>
		/// Draws the checkered background.
		/// </summary>
		/// <param name="rec"></param>
		/// <param name="g"></param>
		private void DrawBack(Rectangle rec, Graphics g)
		{
			// Cells are one tenth of the height; for a 90 by 90 rectangle each cell is 9 by 9 on a
			// 10 by 10 grid. Integer division can leave a strip of up to 9 pixels unpainted at the
			// right and bottom edges.
			int length = rec.Height / 10;
			SolidBrush blackBrush = new SolidBrush(Color.FromArgb(204,204,204));
			SolidBrush whiteBrush = new SolidBrush(Color.White);
			SolidBrush brush = null;
			for (int x = 0; x < 10; x++)
			{
				int xx = length * x;
				for (int y = 0; y < 10; y++)
				{
					int yy = length * y;
					Rectangle r = new Rectangle(rec.X + xx, rec.Y + yy, rec.Width / 10, rec.Height / 10);

					if ((x + y) % 2 == 1)
						brush = blackBrush;
					else
						brush = whiteBrush;

					g.FillRectangle(brush, r);
				}
			}
		}

		/// <summary>
		/// Paints the panel.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ExamplePanel_Paint(object sender, PaintEventArgs e)
		{
			// The preview is kept square, sized by the shorter side; the 1 pixel inset on each
			// side leaves room for the border.
			int min = Math.Min(examplePanel.ClientRectangle.Width, examplePanel.ClientRectangle.Height);
			
			Rectangle rect = new Rectangle(examplePanel.ClientRectangle.Left + 1, examplePanel.ClientRectangle.Top + 1, min - 2, min - 2);
			DrawBack(rect, e.Graphics);
			GDIPlusStream stream = new GDIPlusStream(e.Graphics);
			DrawBorder(stream, rect);
		}

		private void FillChanged(object sender, FillChangedEventArgs e)
		{
			SetFill(e.Fill);
		}

		private void SetToolStripButtonCheck(Type fillType)
		{
			foreach (ToolStripItem item in toolStrip.Items)
			{
				ToolStripButton btn = item as ToolStripButton;
				if (btn != null)
				{
					// Every ToolStripButton on the strip must carry a ControlHolder in Tag, or
					// this cast throws.
					btn.Checked = ((ControlHolder)(btn.Tag)).FillType == fillType;
				}
			}
		}

		private void SetFill(Fill fill)
		{
			// Null fills from child editors are ignored, leaving the current fill unchanged.
			if ((isFillChanging == false) && fill != null)
			{
				this.Fill = fill;
			}
		}

		private void SetActiveControlByControlHolder(ControlHolder holder)
		{
			Control currentControl = GetCurrentControl();
			// Reading holder.Control here already creates the editor if needed.
			if (holder != null && holder.Control != currentControl)
			{
				if (currentControl != null)
				{
					controlPanel.Controls.Remove(currentControl);
					currentControl.Visible = false;
					((IFillEditorControl)currentControl).ValueChanged -= FillChanged;
				}
				Control c = holder.Control;
				c.Dock = DockStyle.Fill;
				controlPanel.Controls.Add(c);
				c.Visible = true;
				IFillEditorControl control = ((IFillEditorControl)c);
				control.ValueChanged += FillChanged;
				// The newly shown editor's own fill becomes the current fill, so switching type
				// replaces the fill with that editor's value.
				Fill f = control.GetFill();
				SetFill(f);
				c.Focus();
			}
		}

		private Control GetCurrentControl()
		{
			Control result = null;
			if (controlPanel.Controls.Count > 0)
			{
				// The panel holds at most one editor at a time, so the first child is the active
				// one.
				result = controlPanel.Controls[0];
			}
			return result;
		}

		/// <summary>
		/// Handels the CheckedChanged event for all ToolStripButtons.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ToolStripButtonCheckedChanged(object sender, EventArgs e)
		{
			ToolStripButton btn = sender as ToolStripButton;
			if (btn != null)
			{
				// Unchecking is ignored; SetToolStripButtonCheck unchecks the other buttons, and
				// those events must not switch editors.
				if (btn.Checked == true)
				{
					ControlHolder holder = btn.Tag as ControlHolder;
					SetToolStripButtonCheck(holder.FillType);
					SetActiveControlByControlHolder(holder);
				}
			}
		}

		#endregion

		#region IFillEditorComponent Members
		#region ValueChanged event

		/// <summary>
		/// Вызывает обработчик события <see cref="E:ValueChanged"/>.
		/// </summary>
		/// <param name="e">Pass new <see cref="FillChangedEventArgs"/> in paramether.</param>
		protected virtual void OnValueChanged(FillChangedEventArgs e)
		{
			if (valueChanged != null)
				valueChanged(this, e);
		}

		public event FillChangedEventHandler ValueChanged
		{
			add { valueChanged = (FillChangedEventHandler)System.Delegate.Combine(valueChanged, value); }
			remove { valueChanged = (FillChangedEventHandler)System.Delegate.Remove(valueChanged, value); }
		}

		private FillChangedEventHandler valueChanged;

		#endregion ValueChanged event

		#region EndEdit event
		/// <summary>
		/// Calls the event handler.
		/// </summary>
		/// <param name="e">Pass new <see cref="CancelEventArgs"/> in paramether.</param>
		protected virtual void OnEndEdit(CancelEventArgs e)
		{
			if (endEdit != null)
				endEdit(this, e);
		}

		public event CancelEventHandler EndEdit
		{
			add { endEdit = (CancelEventHandler)System.Delegate.Combine(endEdit, value); }
			remove { endEdit = (CancelEventHandler)System.Delegate.Remove(endEdit, value); }
		}

		private CancelEventHandler endEdit;
		#endregion EndEdit event

		/// <summary>
		/// Handels the Click event for ok button.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OkButtonClick(object sender, EventArgs e)
		{
			OnEndEdit(new System.ComponentModel.CancelEventArgs());
		}

		/// <summary>
		/// Handels the Click event for cancel button.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void CancelButtonClick(object sender, EventArgs e)
		{
			// Cancel is signalled by Cancel = true; OK passes false. The host decides what to do
			// in both cases.
			OnEndEdit(new System.ComponentModel.CancelEventArgs(true));
		}
		#endregion
	}
}
