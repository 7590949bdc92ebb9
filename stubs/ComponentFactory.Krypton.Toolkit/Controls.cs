// Stand-in for the Krypton Toolkit (ComponentFactory.Krypton.Toolkit), which no registry serves:
// its controls, each over the WinForms control it themes. Values.Text and Values.Heading are the
// control's Text, Values.Image its Image; styles are kept as settings (see Palette.cs).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
	/// <summary>
	/// A form drawn with the global palette.
	/// </summary>
	public class KryptonForm : Form
	{
	}

	/// <summary>
	/// The text and image of a button.
	/// </summary>
	public class ButtonValues
	{
		private ButtonBase owner;

		internal ButtonValues(ButtonBase owner)
		{
			this.owner = owner;
		}

		public string Text
		{
			get { return owner.Text; }
			set { owner.Text = value; }
		}

		public Image Image
		{
			get { return owner.Image; }
			set { owner.Image = value; }
		}
	}

	/// <summary>
	/// The text of a label, check box or radio button.
	/// </summary>
	public class LabelValues
	{
		private Control owner;

		internal LabelValues(Control owner)
		{
			this.owner = owner;
		}

		public string Text
		{
			get { return owner.Text; }
			set { owner.Text = value; }
		}
	}

	/// <summary>
	/// The heading of a group box.
	/// </summary>
	public class CaptionValues
	{
		private Control owner;

		internal CaptionValues(Control owner)
		{
			this.owner = owner;
		}

		public string Heading
		{
			get { return owner.Text; }
			set { owner.Text = value; }
		}
	}

	public class KryptonButton : Button
	{
		private ButtonValues values;
		private PaletteTriple stateCommon;
		private ButtonStyle buttonStyle = ButtonStyle.Standalone;

		public KryptonButton()
		{
			values = new ButtonValues(this);
			stateCommon = new PaletteTriple(this);
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ButtonValues Values
		{
			get { return values; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public PaletteTriple StateCommon
		{
			get { return stateCommon; }
		}

		/// <summary>
		/// Gets or sets the style; a low-profile button has no border.
		/// </summary>
		public ButtonStyle ButtonStyle
		{
			get { return buttonStyle; }
			set
			{
				buttonStyle = value;
				FlatStyle = value == ButtonStyle.LowProfile ? FlatStyle.Flat : FlatStyle.Standard;
				FlatAppearance.BorderSize = value == ButtonStyle.LowProfile ? 0 : 1;
			}
		}
	}

	public class KryptonLabel : Label
	{
		private LabelValues values;
		private PaletteContent stateCommon;
		private LabelStyle labelStyle = LabelStyle.NormalControl;

		public KryptonLabel()
		{
			values = new LabelValues(this);
			stateCommon = new PaletteContent(this);
			AutoSize = true;
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public LabelValues Values
		{
			get { return values; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public PaletteContent StateCommon
		{
			get { return stateCommon; }
		}

		public LabelStyle LabelStyle
		{
			get { return labelStyle; }
			set { labelStyle = value; }
		}
	}

	/// <summary>
	/// A label whose text wraps to its width.
	/// </summary>
	public class KryptonWrapLabel : Label
	{
	}

	/// <summary>
	/// A label drawn as a link: clicking it raises <see cref="LinkClicked"/>.
	/// </summary>
	public class KryptonLinkLabel : KryptonLabel
	{
		private PaletteContent stateNormal;

		public KryptonLinkLabel()
		{
			stateNormal = new PaletteContent(this);
			ForeColor = SystemColors.HotTrack;
			Font = new Font(Font, FontStyle.Underline);
			Cursor = Cursors.Hand;
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public PaletteContent StateNormal
		{
			get { return stateNormal; }
		}

		public event EventHandler LinkClicked;

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			if (LinkClicked != null)
				LinkClicked(this, e);
		}
	}

	public class KryptonCheckBox : CheckBox
	{
		private LabelValues values;
		private PaletteContent stateCommon;

		public KryptonCheckBox()
		{
			values = new LabelValues(this);
			stateCommon = new PaletteContent(this);
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public LabelValues Values
		{
			get { return values; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public PaletteContent StateCommon
		{
			get { return stateCommon; }
		}
	}

	public class KryptonRadioButton : RadioButton
	{
		private LabelValues values;
		private LabelStyle labelStyle = LabelStyle.NormalControl;

		public KryptonRadioButton()
		{
			values = new LabelValues(this);
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public LabelValues Values
		{
			get { return values; }
		}

		public LabelStyle LabelStyle
		{
			get { return labelStyle; }
			set { labelStyle = value; }
		}
	}

	public class KryptonTextBox : TextBox
	{
	}

	public class KryptonComboBox : ComboBox, ISupportInitialize
	{
		/// <summary>
		/// Gets the combo box itself.
		/// </summary>
		public ComboBox ComboBox
		{
			get { return this; }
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

	public class KryptonListBox : ListBox
	{
		/// <summary>
		/// Gets the list itself.
		/// </summary>
		public ListBox ListBox
		{
			get { return this; }
		}

		public Control ContainedControl
		{
			get { return this; }
		}
	}

	public class KryptonPanel : Panel, ISupportInitialize
	{
		private PaletteColor stateCommon;
		private PaletteBackStyle panelBackStyle = PaletteBackStyle.PanelClient;

		public KryptonPanel()
		{
			stateCommon = new PaletteColor(delegate(Color color) { BackColor = color; });
		}

		/// <summary>
		/// Gets the background: its colour is the panel's BackColor.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public PaletteColor StateCommon
		{
			get { return stateCommon; }
		}

		public PaletteBackStyle PanelBackStyle
		{
			get { return panelBackStyle; }
			set { panelBackStyle = value; }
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

	/// <summary>
	/// A group box whose child controls go into its <see cref="Panel"/>.
	/// </summary>
	public class KryptonGroupBox : GroupBox, ISupportInitialize
	{
		private KryptonPanel panel = new KryptonPanel();
		private CaptionValues values;
		private PaletteTriple stateNormal;
		private LabelStyle captionStyle = LabelStyle.NormalControl;
		private PaletteBackStyle groupBackStyle = PaletteBackStyle.ControlClient;

		public KryptonGroupBox()
		{
			values = new CaptionValues(this);
			stateNormal = new PaletteTriple(this);
			panel.Dock = DockStyle.Fill;
			Controls.Add(panel);
		}

		public KryptonPanel Panel
		{
			get { return panel; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public CaptionValues Values
		{
			get { return values; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public PaletteTriple StateNormal
		{
			get { return stateNormal; }
		}

		public LabelStyle CaptionStyle
		{
			get { return captionStyle; }
			set { captionStyle = value; }
		}

		public PaletteBackStyle GroupBackStyle
		{
			get { return groupBackStyle; }
			set { groupBackStyle = value; }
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

	/// <summary>
	/// A panel of a split container: a Krypton panel filling the split container's own panel.
	/// </summary>
	public class KryptonSplitterPanel : KryptonPanel
	{
	}

	public class KryptonSplitContainer : SplitContainer
	{
		private PaletteSplitContainer stateCommon;
		private SeparatorStyle separatorStyle = SeparatorStyle.LowProfile;
		private KryptonSplitterPanel panel1 = new KryptonSplitterPanel();
		private KryptonSplitterPanel panel2 = new KryptonSplitterPanel();

		public KryptonSplitContainer()
		{
			stateCommon = new PaletteSplitContainer(this);
			panel1.Dock = DockStyle.Fill;
			panel2.Dock = DockStyle.Fill;
			base.Panel1.Controls.Add(panel1);
			base.Panel2.Controls.Add(panel2);
		}

		/// <summary>
		/// Gets the first panel, to which the controls of that side are added.
		/// </summary>
		public new KryptonSplitterPanel Panel1
		{
			get { return panel1; }
		}

		public new KryptonSplitterPanel Panel2
		{
			get { return panel2; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public PaletteSplitContainer StateCommon
		{
			get { return stateCommon; }
		}

		public SeparatorStyle SeparatorStyle
		{
			get { return separatorStyle; }
			set { separatorStyle = value; }
		}
	}

	public class KryptonTrackBar : TrackBar
	{
		private PaletteTrackBar stateCommon = new PaletteTrackBar();
		private bool drawBackground = true;
		private PaletteTrackBarSize trackBarSize = PaletteTrackBarSize.Medium;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public PaletteTrackBar StateCommon
		{
			get { return stateCommon; }
		}

		public bool DrawBackground
		{
			get { return drawBackground; }
			set { drawBackground = value; }
		}

		public PaletteTrackBarSize TrackBarSize
		{
			get { return trackBarSize; }
			set { trackBarSize = value; }
		}
	}

	public class KryptonDataGridView : DataGridView
	{
		private PaletteDataGridView stateCommon;

		public KryptonDataGridView()
		{
			stateCommon = new PaletteDataGridView(this);
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public PaletteDataGridView StateCommon
		{
			get { return stateCommon; }
		}

		/// <summary>
		/// Gets or sets whether the grid is drawn without its outer border.
		/// </summary>
		public bool HideOuterBorders
		{
			get { return BorderStyle == BorderStyle.None; }
			set { BorderStyle = value ? BorderStyle.None : BorderStyle.FixedSingle; }
		}
	}

	public class KryptonDataGridViewTextBoxColumn : DataGridViewTextBoxColumn
	{
	}

	public class KryptonDataGridViewComboBoxColumn : DataGridViewComboBoxColumn
	{
		private ComboBoxStyle dropDownStyle = ComboBoxStyle.DropDown;

		public ComboBoxStyle DropDownStyle
		{
			get { return dropDownStyle; }
			set { dropDownStyle = value; }
		}
	}
}
