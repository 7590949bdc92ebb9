namespace GarteTo.Instrumentation.Windows.Forms.Design.Ribbon
{
	/// <summary>
	/// The ribbon variant of the designer window; the ribbon belongs to the designer, which is not
	/// in the build yet.
	/// </summary>
	public class RibbonDesignerForm : DesignerForm
	{
		private bool isDialog = true;

		/// <summary>
		/// Gets or sets whether the window is a dialog, closed with OK or Cancel, rather than the
		/// program's main window.
		/// </summary>
		public bool IsDialog
		{
			get { return isDialog; }
			set
			{
				isDialog = value;
				buttons.Visible = value;
			}
		}
	}
}
