using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Drawing.Design;
using GarteTo.Framework.Licensing;
using GarteTo.Framework.Localization;

namespace GarteTo.Framework.Windows.Forms.Design
{
	/// <summary>
	/// The plain dialog of the framework's default <see cref="FrameworkFormFactory"/>: a content
	/// area above OK and Cancel buttons.
	/// </summary>
	public class StandardDialog : Form
	{
		protected Panel contentPanel;
		protected Button okButton;
		protected Button cancelButton;

		public StandardDialog()
		{
			contentPanel = new Panel();
			contentPanel.Dock = DockStyle.Fill;
			contentPanel.Padding = new Padding(8);

			okButton = new Button();
			okButton.Text = Language.CurrentLanguage.GetString("Common.Dialogs", "OK", "OK");
			// A button with a DialogResult closes the modal dialog with that result when clicked.
			okButton.DialogResult = DialogResult.OK;
			cancelButton = new Button();
			cancelButton.Text = Language.CurrentLanguage.GetString("Common.Dialogs", "Cancel", "Cancel");
			cancelButton.DialogResult = DialogResult.Cancel;

			FlowLayoutPanel buttons = new FlowLayoutPanel();
			buttons.FlowDirection = FlowDirection.RightToLeft;
			buttons.Dock = DockStyle.Bottom;
			// The strip is sized from the button's default height plus room for the flow panel's
			// spacing.
			buttons.Height = okButton.Height + 12;
			// With right-to-left flow the first control added sits rightmost, so Cancel is at the
			// edge and OK to its left.
			buttons.Controls.Add(cancelButton);
			buttons.Controls.Add(okButton);

			// Docking runs in reverse order of adding, so the bottom strip takes its band first
			// and the content fills the rest.
			Controls.Add(contentPanel);
			Controls.Add(buttons);
			// Enter presses OK and Esc presses Cancel.
			AcceptButton = okButton;
			CancelButton = cancelButton;
			FormBorderStyle = FormBorderStyle.Sizable;
			StartPosition = FormStartPosition.CenterParent;
			ShowInTaskbar = false;
			MinimizeBox = false;
			MaximizeBox = false;
			ClientSize = new Size(420, 320);
		}

		/// <summary>
		/// Puts the control into the content area.
		/// </summary>
		protected void SetContent(Control control)
		{
			// Each call adds another control; earlier content is not removed.
			control.Dock = DockStyle.Fill;
			contentPanel.Controls.Add(control);
		}

		/// <summary>
		/// Shows a text in the content area.
		/// </summary>
		protected void SetMessage(string text)
		{
			Label label = new Label();
			label.Text = text;
			SetContent(label);
		}
	}

	/// <summary>
	/// Edits a border with the <see cref="BorderEditorControl"/>.
	/// </summary>
	public class StandardBorderForm : StandardDialog, IBorderForm
	{
		private BorderEditorControl editor = new BorderEditorControl();

		public StandardBorderForm(Border border)
		{
			Text = Language.CurrentLanguage.GetString("Framework.Dialogs", "BorderForm", "Border");
			SetContent(editor);
			Border = border;
		}

		public Border Border
		{
			get { return editor.Border; }
			set
			{
				// The edited border, and the style controls preset from it.
				editor.Border = value;
				editor.InitBorder(value);
			}
		}
	}

	/// <summary>
	/// Edits a fill with the <see cref="FillEditorControl"/>.
	/// </summary>
	public class StandardFillForm : StandardDialog, IFillEditorForm
	{
		private FillEditorControl editor;

		public StandardFillForm(Fill fill)
		{
			Text = Language.CurrentLanguage.GetString("Framework.Dialogs", "FillForm", "Fill");
			editor = new FillEditorControl(fill);
			// The editor ends the dialog itself: a cancelled edit closes with Cancel, any other
			// with OK.
			editor.EndEdit += new CancelEventHandler(EditorEndEdit);
			SetContent(editor);
			// This is larger than the base size of 420 by 320 so the fill editor fits.
			ClientSize = new Size(560, 360);
		}

		private void EditorEndEdit(object sender, CancelEventArgs e)
		{
			DialogResult = e.Cancel ? DialogResult.Cancel : DialogResult.OK;
		}

		public Fill Fill
		{
			get { return editor.Fill; }
			set { editor.Fill = value; }
		}
	}

	/// <summary>
	/// Edits margins in a property grid, in the unit of the form.
	/// </summary>
	public class StandardMarginsForm : StandardDialog, IMarginsEditorForm
	{
		/// <summary>
		/// The four sides in the unit of the form.
		/// </summary>
		private class MarginsValues
		{
			private double top, bottom, left, right;
			public double Top { get { return top; } set { top = value; } }
			public double Bottom { get { return bottom; } set { bottom = value; } }
			public double Left { get { return left; } set { left = value; } }
			public double Right { get { return right; } set { right = value; } }
		}

		private PropertyGrid grid = new PropertyGrid();
		private MarginsValues values = new MarginsValues();
		/// <summary>
		/// The grid values are kept in this unit; conversion to and from the internal unit happens
		/// only in the Margins property.
		/// </summary>
		private Unit unit = Unit.InternalUnit;

		public StandardMarginsForm(Margins margins)
		{
			Text = Language.CurrentLanguage.GetString("Framework.Dialogs", "MarginsForm", "Margins");
			grid.ToolbarVisible = false;
			grid.HelpVisible = false;
			SetContent(grid);
			Margins = margins;
		}

		public Margins Margins
		{
			get
			{
				// Each read converts the shown values back to the internal unit.
				return new Margins(values.Top, values.Bottom, values.Left, values.Right).ConvertUnits(unit, Unit.InternalUnit);
			}
			set
			{
				Margins m = value.ConvertUnits(Unit.InternalUnit, unit);
				values.Top = m.Top;
				values.Bottom = m.Bottom;
				values.Left = m.Left;
				values.Right = m.Right;
				// The object is assigned again so the grid shows the new numbers.
				grid.SelectedObject = values;
			}
		}

		public Unit Unit
		{
			get { return unit; }
			set
			{
				if (value == null)
					throw ExceptionBuilder.ArgumentNull("value");
				// The margins are read in the old unit and assigned again after the switch, so the
				// shown numbers change but the margins stay the same.
				Margins margins = Margins;
				unit = value;
				Margins = margins;
			}
		}
	}

	/// <summary>
	/// Warns that the licence is registered on another computer.
	/// </summary>
	public class StandardWarningForm : StandardDialog, IWarningForm
	{
		public StandardWarningForm(string productName)
		{
			Text = productName;
			ClientSize = new Size(360, 140);
			// Only OK is shown, because the form just informs.
			cancelButton.Visible = false;
			SetMessage(Language.CurrentLanguage.GetString("Framework.Licensing", "LicenseOnOtherComputer",
				"The licence of {0} is registered on another computer.", productName));
		}
	}

	/// <summary>
	/// Warns that the trial period ends.
	/// </summary>
	public class StandardTrialExpireWarningForm : StandardDialog, ITrialExpireWarningForm
	{
		private Label label = new Label();

		public StandardTrialExpireWarningForm()
		{
			ClientSize = new Size(360, 140);
			cancelButton.Visible = false;
			SetContent(label);
		}

		/// <summary>
		/// The form shows itself modally and returns when it is closed; a null holder throws.
		/// </summary>
		public void ShowForm(LicenseHolder licenseHolder)
		{
			if (licenseHolder == null)
				throw ExceptionBuilder.ArgumentNull("licenseHolder");
			Text = licenseHolder.ProductName;
			label.Text = Language.CurrentLanguage.GetString("Framework.Licensing", "TrialExpires",
				"The trial period of {0} is ending. A licence can be bought at {1}.", licenseHolder.ProductName, licenseHolder.BuyLink);
			ShowDialog();
		}
	}

	/// <summary>
	/// Tells that the product runs as a trial.
	/// </summary>
	public class StandardTrialForm : StandardDialog, ITrialForm
	{
		public StandardTrialForm(string productName, string requiredOption, LicenseHolder licenseHolder, DateTime endTrialPeriod)
		{
			Text = productName;
			ClientSize = new Size(360, 160);
			cancelButton.Visible = false;
			// Without a holder the link is left blank; {1:d} prints the end date in the short date
			// pattern.
			SetMessage(Language.CurrentLanguage.GetString("Framework.Licensing", "TrialForm",
				"{0} runs as a trial until {1:d}. A licence can be bought at {2}.",
				productName, endTrialPeriod, licenseHolder != null ? licenseHolder.BuyLink : string.Empty));
		}
	}

	/// <summary>
	/// Chooses a localization file.
	/// </summary>
	public class StandardSelectLanguageForm : StandardDialog, ISelectLanguageForm
	{
		private TextBox fileTextBox = new TextBox();
		private Button browseButton = new Button();
		private Panel panel = new Panel();

		public StandardSelectLanguageForm()
		{
			Text = Language.CurrentLanguage.GetString("Framework.Dialogs", "SelectLanguage", "Language");
			ClientSize = new Size(420, 110);
			browseButton.Text = "...";
			browseButton.Width = 32;
			browseButton.Dock = DockStyle.Right;
			browseButton.Click += new EventHandler(BrowseButtonClick);
			fileTextBox.Dock = DockStyle.Fill;
			// The row is one text box high.
			panel.Height = fileTextBox.Height;
			panel.Dock = DockStyle.Top;
			panel.Controls.Add(fileTextBox);
			panel.Controls.Add(browseButton);
			// The row is added directly rather than through SetContent, so it docks at the top
			// instead of filling the area.
			contentPanel.Controls.Add(panel);
		}

		private void BrowseButtonClick(object sender, EventArgs e)
		{
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				dialog.Filter = "Localization files (*.xml)|*.xml|All files (*.*)|*.*";
				if (dialog.ShowDialog(this) == DialogResult.OK)
					fileTextBox.Text = dialog.FileName;
			}
		}

		public string LocalizationFile
		{
			// The path is returned as typed, with no check that the file exists.
			get { return fileTextBox.Text; }
		}

		public bool IsVisiblePanel
		{
			get { return panel.Visible; }
			set { panel.Visible = value; }
		}
	}

	/// <summary>
	/// Edits a list: items are added from <see cref="TypeList"/>, removed, and edited in a property grid.
	/// </summary>
	public class StandardCollectionEditorForm : StandardDialog, ICollectionEditorForm
	{
		private ListBox listBox = new ListBox();
		private PropertyGrid grid = new PropertyGrid();
		private ComboBox typeComboBox = new ComboBox();
		private Button addButton = new Button();
		private Button removeButton = new Button();
		/// <summary>
		/// The form edits a copy; changes reach the caller only through GetList.
		/// </summary>
		private ArrayList items = new ArrayList();
		private List<Type> typeList = new List<Type>();
		private IServiceProvider provider;
		private ITypeDescriptorContext context;
		private IUniqueController uniqueController;

		public StandardCollectionEditorForm()
		{
			ClientSize = new Size(560, 360);
			SplitContainer split = new SplitContainer();
			split.Dock = DockStyle.Fill;
			listBox.Dock = DockStyle.Fill;
			listBox.SelectedIndexChanged += new EventHandler(ListSelectedIndexChanged);
			FlowLayoutPanel buttons = new FlowLayoutPanel();
			buttons.Dock = DockStyle.Bottom;
			buttons.Height = addButton.Height + 8;
			typeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			addButton.Text = Language.CurrentLanguage.GetString("Common.Dialogs", "Add", "Add");
			addButton.Click += new EventHandler(AddButtonClick);
			removeButton.Text = Language.CurrentLanguage.GetString("Common.Dialogs", "Remove", "Remove");
			removeButton.Click += new EventHandler(RemoveButtonClick);
			buttons.Controls.Add(typeComboBox);
			buttons.Controls.Add(addButton);
			buttons.Controls.Add(removeButton);
			split.Panel1.Controls.Add(listBox);
			split.Panel1.Controls.Add(buttons);
			grid.Dock = DockStyle.Fill;
			grid.PropertyValueChanged += new PropertyValueChangedEventHandler(GridPropertyValueChanged);
			split.Panel2.Controls.Add(grid);
			SetContent(split);
			okButton.Click += new EventHandler(OkButtonClick);
		}

		public IServiceProvider Provider
		{
			get { return provider; }
			set { provider = value; }
		}

		public ITypeDescriptorContext Context
		{
			get { return context; }
			set { context = value; }
		}

		public List<Type> TypeList
		{
			get { return typeList; }
		}

		public IUniqueController UniqueController
		{
			get { return uniqueController; }
			set { uniqueController = value; }
		}

		public IList GetList()
		{
			return items;
		}

		public void SetList(IList list)
		{
			// A null list starts the editor empty.
			items = list != null ? new ArrayList(list) : new ArrayList();
			RefreshList();
		}

		private void RefreshList()
		{
			listBox.Items.Clear();
			foreach (object item in items)
				listBox.Items.Add(item);
			// The type choices are rebuilt only when their number differs from TypeList, so the
			// selected type survives ordinary refreshes.
			if (typeComboBox.Items.Count != typeList.Count)
			{
				typeComboBox.Items.Clear();
				foreach (Type type in typeList)
					typeComboBox.Items.Add(type.Name);
				if (typeComboBox.Items.Count > 0)
					typeComboBox.SelectedIndex = 0;
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Types added to TypeList after construction appear here when the form loads.
			RefreshList();
		}

		private void ListSelectedIndexChanged(object sender, EventArgs e)
		{
			grid.SelectedObject = listBox.SelectedItem;
		}

		private void GridPropertyValueChanged(object s, PropertyValueChangedEventArgs e)
		{
			int index = listBox.SelectedIndex;
			RefreshList();
			// RefreshList clears the selection; restoring it keeps the edited item in the grid
			// while the list shows its new text.
			listBox.SelectedIndex = index;
		}

		private void AddButtonClick(object sender, EventArgs e)
		{
			// With no type selected, for example when TypeList is empty, nothing is added.
			if (typeComboBox.SelectedIndex < 0)
				return;
			string message;
			// The controller may refuse a new item and supply the message to show.
			if (uniqueController != null && !uniqueController.CanOpenNewEditor(items, out message))
			{
				FrameworkFormFactory.Factory.ShowMessage(this, message);
				return;
			}
			Type type = typeList[typeComboBox.SelectedIndex];
			// A type with a factory is built by it, with the edited instance as parent; otherwise
			// the type needs a public parameterless constructor.
			IObjectFactory factory = UseFactoryAttribute.GetFactory(type);
			object parent = context != null ? context.Instance : null;
			object value = factory != null ? factory.Create(parent) : Activator.CreateInstance(type);
			if (uniqueController != null)
				uniqueController.ProcessNewObject(items, value);
			items.Add(value);
			RefreshList();
			// The new item is selected so that the grid shows it.
			listBox.SelectedIndex = items.Count - 1;
		}

		private void RemoveButtonClick(object sender, EventArgs e)
		{
			if (listBox.SelectedIndex < 0)
				return;
			items.RemoveAt(listBox.SelectedIndex);
			RefreshList();
		}

		private void OkButtonClick(object sender, EventArgs e)
		{
			string message;
			if (uniqueController != null && !uniqueController.CheckUnique(items, out message))
			{
				FrameworkFormFactory.Factory.ShowMessage(this, message);
				// The button has already set the form's result to OK before this handler runs;
				// setting None keeps the dialog open.
				DialogResult = DialogResult.None;
			}
		}
	}
}
