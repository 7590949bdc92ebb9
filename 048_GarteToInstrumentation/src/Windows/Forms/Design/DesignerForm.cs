using System.Drawing;
using System.Windows.Forms;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Localization;
using GarteTo.Instrumentation.Model;
using GarteTo.Instrumentation.Renderers.Gdi;

namespace GarteTo.Instrumentation.Windows.Forms.Design
{
	/// <summary>
	/// The window in which an instrument is designed: it shows <see cref="Instrument"/> at
	/// <see cref="WidgetSize"/> and closes with OK or Cancel. The designing tools, toolbox and
	/// property pages belong to the designer, which is not in the build yet.
	/// </summary>
	public class DesignerForm : Form
	{
		private Instrument instrument;
		private IDataContext dataContext;
		private Size widgetSize = Size.Empty;
		private Panel view = new Panel();

		/// <summary>
		/// The panel with the OK and Cancel buttons.
		/// </summary>
		protected FlowLayoutPanel buttons = new FlowLayoutPanel();

		public DesignerForm()
		{
			Button ok = new Button();
			ok.Text = Language.CurrentLanguage.GetString("Instrumentation.Designer", "OK", "OK");
			ok.DialogResult = DialogResult.OK;
			Button cancel = new Button();
			cancel.Text = Language.CurrentLanguage.GetString("Instrumentation.Designer", "Cancel", "Cancel");
			cancel.DialogResult = DialogResult.Cancel;
			buttons.FlowDirection = FlowDirection.RightToLeft;
			buttons.Dock = DockStyle.Bottom;
			buttons.Height = ok.Height + 12;
			buttons.Controls.AddRange(new Control[] { cancel, ok });
			AcceptButton = ok;
			CancelButton = cancel;

			view.Dock = DockStyle.Fill;
			view.BackColor = Color.White;
			view.Paint += new PaintEventHandler(view_Paint);
			Controls.AddRange(new Control[] { view, buttons });
			ClientSize = new Size(640, 480);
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
				view.Invalidate();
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
		/// Gets or sets the size in pixels at which the instrument is shown, as its viewer shows it;
		/// empty shows it at its own size.
		/// </summary>
		public Size WidgetSize
		{
			get { return widgetSize; }
			set
			{
				widgetSize = value;
				view.Invalidate();
			}
		}

		private void view_Paint(object sender, PaintEventArgs e)
		{
			if (instrument == null)
				return;
			Vector size = widgetSize.IsEmpty ? instrument.Size / Unit.Pixel.K : new Vector(widgetSize.Width, widgetSize.Height);
			GdiRenderer.Paint(instrument, e.Graphics, new RectangleF(0, 0, (float)size.X, (float)size.Y));
		}
	}
}
