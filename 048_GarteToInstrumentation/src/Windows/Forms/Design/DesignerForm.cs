using System;
using System.Drawing;
using System.Windows.Forms;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Model;
using GarteTo.Framework.Model.Design;
using GarteTo.Framework.Model.Viewing;
using GarteTo.Framework.Serialization;
using GarteTo.Framework.Windows.Forms;
using GarteTo.Instrumentation.Model;
using GarteTo.Instrumentation.Model.Design;
using GarteTo.Instrumentation.Styles;

namespace GarteTo.Instrumentation.Windows.Forms.Design
{
	/// <summary>
	/// The window in which an instrument is designed: a toolbox places ellipses, rectangles and
	/// truncated ellipses on the instrument, the pointer selects and moves them, the property grid
	/// edits the selected element (or the instrument), the File menu creates, opens and saves
	/// instrument files; shown as a dialog, it closes with OK or Cancel.
	/// </summary>
	public class DesignerForm : Form, IElementDesignerHost, IStyleService, IServiceProvider
	{
		/// <summary>
		/// A click without a drag (a rectangle narrower than five pixels) places an element of its
		/// default size.
		/// </summary>
		private const double MinimalSize = 16;

		private Instrument instrument;
		private IDataContext dataContext;
		private Size widgetSize = Size.Empty;
		private Element selected;
		private string fileName;
		private Panel surface = new Panel();
		private ViewManager manager;
		private PropertyGrid properties = new PropertyGrid();
		/// <summary>
		/// The menu commands that work on an instrument: Save, Save As and Delete.
		/// </summary>
		private ToolStripItem[] instrumentCommands;

		/// <summary>
		/// The main menu.
		/// </summary>
		protected MenuStrip menu = new MenuStrip();

		/// <summary>
		/// The toolbox: the pointer and a button for each element type.
		/// </summary>
		protected ToolStrip toolbox = new ToolStrip();

		/// <summary>
		/// The panel with the OK and Cancel buttons.
		/// </summary>
		protected FlowLayoutPanel buttons = new FlowLayoutPanel();

		public DesignerForm()
		{
			ToolStripMenuItem file = new ToolStripMenuItem(GetString("File", "&File"));
			file.DropDownItems.Add(CreateMenuItem("New", "&New", Keys.Control | Keys.N, new EventHandler(New_Click)));
			file.DropDownItems.Add(CreateMenuItem("Open", "&Open...", Keys.Control | Keys.O, new EventHandler(Open_Click)));
			instrumentCommands = new ToolStripItem[] {
				CreateMenuItem("Save", "&Save", Keys.Control | Keys.S, new EventHandler(Save_Click)),
				CreateMenuItem("SaveAs", "Save &As...", Keys.None, new EventHandler(SaveAs_Click)),
				CreateMenuItem("Delete", "&Delete", Keys.None, new EventHandler(Delete_Click)) };
			file.DropDownItems.AddRange(new ToolStripItem[] { instrumentCommands[0], instrumentCommands[1], new ToolStripSeparator() });
			file.DropDownItems.Add(CreateMenuItem("Close", "&Close", Keys.None, new EventHandler(Close_Click)));
			ToolStripMenuItem edit = new ToolStripMenuItem(GetString("Edit", "&Edit"));
			edit.DropDownItems.Add(instrumentCommands[2]);
			menu.Items.AddRange(new ToolStripItem[] { file, edit });
			MainMenuStrip = menu;

			toolbox.Items.AddRange(new ToolStripItem[] {
				CreateToolButton("Pointer", "Pointer", null),
				CreateToolButton("Ellipse", "Ellipse", typeof(Ellipse)),
				CreateToolButton("Rectangle", "Rectangle", typeof(GarteTo.Instrumentation.Model.Rectangle)),
				CreateToolButton("TruncatedEllipse", "Truncated ellipse", typeof(TruncatedEllipse)) });

			Button ok = new Button();
			ok.Text = GetString("OK", "OK");
			ok.DialogResult = DialogResult.OK;
			Button cancel = new Button();
			cancel.Text = GetString("Cancel", "Cancel");
			cancel.DialogResult = DialogResult.Cancel;
			buttons.FlowDirection = FlowDirection.RightToLeft;
			buttons.Dock = DockStyle.Bottom;
			buttons.Height = ok.Height + 12;
			buttons.Controls.AddRange(new Control[] { cancel, ok });
			AcceptButton = ok;
			CancelButton = cancel;

			surface.Name = "Surface";
			surface.Dock = DockStyle.Fill;
			surface.BackColor = SystemColors.AppWorkspace;
			properties.Dock = DockStyle.Right;
			properties.Width = 260;
			properties.PropertyValueChanged += new PropertyValueChangedEventHandler(properties_PropertyValueChanged);
			// Docking goes from the last control to the first: the menu on top, the surface fills the rest.
			Controls.AddRange(new Control[] { surface, properties, buttons, toolbox, menu });
			ClientSize = new Size(900, 600);

			manager = new ViewManager(surface, null, null, this);
			SetTool(null);
			UpdateCommands();
		}

		/// <summary>
		/// Gets a text of the designer in the current language.
		/// </summary>
		internal static string GetString(string ident, string defaultText)
		{
			return Language.CurrentLanguage.GetString("Instrumentation.Designer", ident, defaultText);
		}

		private static ToolStripMenuItem CreateMenuItem(string ident, string text, Keys keys, EventHandler click)
		{
			ToolStripMenuItem item = new ToolStripMenuItem(GetString(ident, text), null, click);
			item.Name = ident;
			item.ShortcutKeys = keys;
			return item;
		}

		/// <summary>
		/// A toolbox button keeps the type of the element it places in its tag; the pointer's is null.
		/// </summary>
		private ToolStripButton CreateToolButton(string ident, string text, Type elementType)
		{
			ToolStripButton button = new ToolStripButton(GetString(ident, text));
			button.Name = ident;
			button.Tag = elementType;
			button.Click += new EventHandler(toolButton_Click);
			return button;
		}

		/// <summary>
		/// Gets or sets the instrument designed.
		/// </summary>
		public Instrument Instrument
		{
			get { return instrument; }
			set
			{
				instrument = value;
				ApplyWidgetSize();
				manager.View = instrument == null ? null : new ElementView(instrument, manager);
				SetTool(null);
				SelectElement(null);
				UpdateCommands();
			}
		}

		/// <summary>
		/// Gets or sets the lists offered to the instrument's bound elements.
		/// </summary>
		public IDataContext DataContext
		{
			get { return dataContext; }
			set { dataContext = value; }
		}

		/// <summary>
		/// Gets or sets the size in pixels at which the instrument is shown, as its viewer shows it:
		/// the instrument is given that size, as the viewer gives it; empty keeps its own size.
		/// </summary>
		public Size WidgetSize
		{
			get { return widgetSize; }
			set
			{
				widgetSize = value;
				ApplyWidgetSize();
				manager.Invalidate();
			}
		}

		private void ApplyWidgetSize()
		{
			if (instrument != null && !widgetSize.IsEmpty)
			{
				instrument.Size = new Vector(widgetSize.Width, widgetSize.Height).ConvertUnits(Unit.Pixel, Unit.InternalUnit);
				instrument.Recalculate();
			}
		}

		/// <summary>
		/// Gets the selected element, or null when the instrument itself is selected.
		/// </summary>
		protected Element SelectedElement
		{
			get { return selected; }
		}

		/// <summary>
		/// Selects the element (null selects the instrument) and shows it in the property grid.
		/// </summary>
		protected void SelectElement(Element element)
		{
			selected = element;
			properties.SelectedObject = element != null ? (object)element : instrument;
			manager.Invalidate();
			OnSelectionChanged();
		}

		/// <summary>
		/// Called when another element is selected.
		/// </summary>
		protected virtual void OnSelectionChanged()
		{
		}

		/// <summary>
		/// Shows a change of the selected element everywhere: in the property grid and on the surface.
		/// </summary>
		protected virtual void UpdateAll()
		{
			properties.Refresh();
			manager.Invalidate();
		}

		/// <summary>
		/// The element tools and the commands on the instrument need an instrument.
		/// </summary>
		private void UpdateCommands()
		{
			foreach (ToolStripItem item in toolbox.Items)
				item.Enabled = item.Tag == null || instrument != null;
			foreach (ToolStripItem item in instrumentCommands)
				item.Enabled = instrument != null;
		}

		/// <summary>
		/// Makes the pointer (null) or the tool that places elements of the type the current tool.
		/// </summary>
		private void SetTool(Type elementType)
		{
			if (elementType == null)
				manager.Tool = new PointerTool(this);
			else
				manager.Tool = new InstrumentationNewTool(manager, elementType);
			foreach (ToolStripItem item in toolbox.Items)
				((ToolStripButton)item).Checked = item.Tag == (object)elementType;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// OK and Cancel close only a dialog; the program's main window has no use for them.
			if (!Modal)
				buttons.Visible = false;
		}

		#region IElementDesignerHost Members

		/// <summary>
		/// Returns the designer of the instrument or of one of its elements.
		/// </summary>
		public object GetDesigner(IElement element)
		{
			return new InstrumentationElementDesigner(element);
		}

		/// <summary>
		/// Places a new element of the type in the rectangle (in instrument coordinates), names it
		/// after its type, selects it and goes back to the pointer.
		/// </summary>
		public void CreateElement(Type elementType, VectorRectangle bounds)
		{
			Shape shape = (Shape)Activator.CreateInstance(elementType);
			if (bounds.Width < MinimalSize || bounds.Height < MinimalSize)
				bounds = new VectorRectangle(bounds.Location - shape.Size / 2, shape.Size);
			shape.Center = bounds.Center;
			shape.Size = bounds.Size;
			int number = 1;
			while (instrument.GetByName(elementType.Name + number) != null)
				number++;
			shape.Name = elementType.Name + number;
			instrument.Elements.Add(shape);
			SetTool(null);
			SelectElement(shape);
		}

		#endregion

		#region IStyleService Members

		/// <summary>
		/// Gets the styles of the instrument designed.
		/// </summary>
		public StyleCollection Styles
		{
			get { return instrument.Styles; }
		}

		#endregion

		/// <summary>
		/// The designer's services are the form itself: the element designer host, the style
		/// service and, in the ribbon window, the designer service.
		/// </summary>
		object IServiceProvider.GetService(Type serviceType)
		{
			return serviceType.IsInstanceOfType(this) ? this : GetService(serviceType);
		}

		private void toolButton_Click(object sender, EventArgs e)
		{
			SetTool((Type)((ToolStripItem)sender).Tag);
		}

		private void properties_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
		{
			UpdateAll();
		}

		private void New_Click(object sender, EventArgs e)
		{
			Instrument created = Instrument.CreateEmptyInstrument();
			created.ResetDefaultStyle();
			fileName = null;
			Instrument = created;
		}

		private void Open_Click(object sender, EventArgs e)
		{
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				dialog.Filter = GetString("FileFilter", "Instruments (*.xml)|*.xml|All files (*.*)|*.*");
				if (dialog.ShowDialog(this) != DialogResult.OK)
					return;
				try
				{
					Instrument = Instrument.Read(dialog.FileName);
					fileName = dialog.FileName;
				}
				catch (Exception exc)
				{
					FrameworkFormFactory.Factory.ShowMessage(this, exc.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		private void Save_Click(object sender, EventArgs e)
		{
			if (fileName == null)
				SaveAs_Click(sender, e);
			else
				XSerializationManager.Write(instrument, fileName);
		}

		private void SaveAs_Click(object sender, EventArgs e)
		{
			using (SaveFileDialog dialog = new SaveFileDialog())
			{
				dialog.Filter = GetString("FileFilter", "Instruments (*.xml)|*.xml|All files (*.*)|*.*");
				dialog.FileName = instrument.Name + ".xml";
				if (dialog.ShowDialog(this) != DialogResult.OK)
					return;
				fileName = dialog.FileName;
				XSerializationManager.Write(instrument, fileName);
			}
		}

		private void Close_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void Delete_Click(object sender, EventArgs e)
		{
			if (selected == null)
				return;
			instrument.Elements.Remove(selected);
			SelectElement(null);
		}

		/// <summary>
		/// The pointer: a click selects the topmost element under it (or the instrument), a drag
		/// moves the selected figure. It draws the frame of the instrument and the grips of the
		/// selection.
		/// </summary>
		private class PointerTool : Tool
		{
			private DesignerForm form;
			private bool dragging;
			/// <summary>
			/// The last pointer position of a drag, in instrument coordinates.
			/// </summary>
			private Vector last;

			public PointerTool(DesignerForm form)
				: base(form.manager)
			{
				this.form = form;
			}

			public override void MouseDown(MouseArguments args)
			{
				if (args.Button != MouseButtons.Left)
					return;
				Element element = Manager.View.GetElementAt(new Vector(args.X, args.Y)) as Element;
				form.SelectElement(element);
				dragging = element is Shape;
				last = args.GetPosition(element);
			}

			public override void MouseMove(MouseArguments args)
			{
				if (!dragging)
					return;
				Shape shape = (Shape)form.selected;
				Vector position = args.GetPosition(shape);
				shape.Center = shape.Center + (position - last);
				last = position;
				Manager.Invalidate();
			}

			public override void MouseUp(MouseArguments args)
			{
				if (!dragging)
					return;
				dragging = false;
				form.UpdateAll();
			}

			public override void Paint(PaintArguments args)
			{
				if (form.instrument != null)
					((InstrumentationElementDesigner)form.GetDesigner(form.instrument)).Paint(args, Manager.View, false);
				if (form.selected != null)
					((InstrumentationElementDesigner)form.GetDesigner(form.selected)).Paint(args, Manager.View, true);
			}

			public override void Disable()
			{
				dragging = false;
			}
		}
	}
}
