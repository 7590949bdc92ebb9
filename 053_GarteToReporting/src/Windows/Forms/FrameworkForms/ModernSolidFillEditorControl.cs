/*
 * Edits a solid fill through one nested color editor and reports each change as a fill event. The
 * fill field holds the current value. The Fill setter stores a clone of the new value, pushes its
 * color into the editor through SetControlsValue, and raises ValueChanged. A color change made by
 * the user builds a new SolidFill and goes through the same setter. GetFill and SetFill expose the
 * value through IFillEditorControl.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Drawing.Design;

namespace GarteTo.Reporting.Windows.Forms.FrameworkForms
{
	/// <summary>
	/// Summary description for ModernSolidFillEditorControl.
	/// </summary>
	internal class ModernSolidFillEditorControl : System.Windows.Forms.UserControl, IFillEditorControl
	{
		public SolidFill Fill
		{
			get
			{
				return fill;
			}
			set
			{
				// An equal value returns early, so nothing is refreshed and no event is raised; a
				// change that comes back from the color editor stops here.
				if ( !fill.Equals(value) )
				{
					if ( value == null )
					{
						throw GarteTo.Framework.ExceptionBuilder.ArgumentNull("Fill");
					}

					fill = value.Clone() as SolidFill;
					SetControlsValue();
					OnValueChanged(new FillChangedEventArgs(fill));
				}
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);

			lp.Localize();
			// Shows the current fill once the control has loaded. It is white unless a fill was
			// set earlier.
			SetControlsValue();
		}

		private SolidFill fill = new SolidFill(Color.White);

		#region ctor's
		public ModernSolidFillEditorControl()
		{
			InitializeComponent();
		}

		public ModernSolidFillEditorControl(System.ComponentModel.IContainer container):this()
		{
			container.Add(this);
		}
		#endregion

		private void SetControlsValue()
		{
			// Detaching around the write keeps the editor's ValueChanged from calling back into
			// the Fill setter. The handler added in InitializeComponent is removed and added
			// again, so one stays attached.
			DetachEventHandlers();

			colorEditorControl.Color = fill.Color;

			AttachEventHandlers();
		}

		private void AttachEventHandlers()
		{
			colorEditorControl.ValueChanged += new EventHandler(ColorEditorControl_ValueChanged);
		}

		private void DetachEventHandlers()
		{
			colorEditorControl.ValueChanged -= new EventHandler(ColorEditorControl_ValueChanged);
		}

		private void ColorEditorControl_ValueChanged(object sender, EventArgs e)
		{
			Fill = new SolidFill(colorEditorControl.Color);
		}

		/// <summary>
		/// Occurs when fill displayed in control changed.
		/// </summary>
		public event FillChangedEventHandler ValueChanged;

		protected virtual void OnValueChanged(FillChangedEventArgs e)
		{
			if (ValueChanged != null)
				ValueChanged(this, e);
		}

		public Fill GetFill()
		{
			return Fill;
		}

		public void SetFill(Fill fill)
		{
			// A fill that is not a SolidFill fails this cast with InvalidCastException.
			Fill = (SolidFill)fill;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows controls Generated Code
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.colorGroupBox = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
			this.lp = new GarteTo.Framework.Localization.LocalizationProvider(this.components);
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.colorEditorControl = new ModernColorEditorControl();
			this.colorGroupBox.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			//
			// colorGroupBox
			//
			this.colorGroupBox.AutoSize = true;
			this.colorGroupBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.colorGroupBox.Panel.Controls.Add(this.colorEditorControl);
			this.colorGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lp.SetLocalization(this.colorGroupBox, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
                                                                                                        new GarteTo.Framework.Localization.LocalizationBind("Framework.Drawing.Design.SolidFillEditorControl", "Color", "Text", "Color")}));
			this.colorGroupBox.Location = new System.Drawing.Point(3, 3);
			this.colorGroupBox.Name = "colorGroupBox";
			this.colorGroupBox.Size = new System.Drawing.Size(234, 82);
			this.colorGroupBox.TabIndex = 0;
			this.colorGroupBox.TabStop = false;
			this.colorGroupBox.Text = "Color";
			this.colorGroupBox.GroupBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelClient;
			this.colorGroupBox.CaptionStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
			//
			// lp
			//
			this.lp.SetLocalization(lp, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
                                                                                                      }));
			//
			// tableLayoutPanel1
			//
			this.tableLayoutPanel1.AutoSize = true;
			this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.Controls.Add(this.colorGroupBox, 0, 0);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lp.SetLocalization(this.tableLayoutPanel1, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
                                                                                                             }));
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 2;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(240, 88);
			this.tableLayoutPanel1.TabIndex = 0;
			//
			// colorEditorControl
			//
			this.colorEditorControl.AutoSize = true;
			this.colorEditorControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.colorEditorControl.Color = System.Drawing.Color.Empty;
			this.colorEditorControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lp.SetLocalization(this.colorEditorControl, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
                                                                                                           }));
			this.colorEditorControl.Location = new System.Drawing.Point(3, 16);
			this.colorEditorControl.MinimumSize = new System.Drawing.Size(200, 63);
			this.colorEditorControl.Name = "colorEditorControl";
			this.colorEditorControl.Size = new System.Drawing.Size(228, 63);
			this.colorEditorControl.TabIndex = 0;
			this.colorEditorControl.ValueChanged += new System.EventHandler(this.ColorEditorControl_ValueChanged);
			//
			// ModernSolidFillEditorControl
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.Controls.Add(this.tableLayoutPanel1);
			this.lp.SetLocalization(this, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
                                                                                     }));
			this.Name = "ModernSolidFillEditorControl";
			this.Size = new System.Drawing.Size(240, 88);
			this.colorGroupBox.ResumeLayout(false);
			this.colorGroupBox.PerformLayout();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private ModernColorEditorControl colorEditorControl;
		private ComponentFactory.Krypton.Toolkit.KryptonGroupBox colorGroupBox;
		private GarteTo.Framework.Localization.LocalizationProvider lp;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
	}
}
