namespace GarteTo.Reporting.Windows.Forms
{
	using System.Windows.Forms;

	using GarteTo.Framework.Localization;

	/// <summary>
	/// The splash form shown on its own thread while the report designer opens.
	/// </summary>
	public class Splash : Form
	{
		private Label textLabel = new Label();

		public Splash()
		{
			FormBorderStyle = FormBorderStyle.None;
			StartPosition = FormStartPosition.CenterScreen;
			ShowInTaskbar = false;
			TopMost = true;
			ClientSize = new System.Drawing.Size(360, 120);
			textLabel.Dock = DockStyle.Fill;
			textLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			textLabel.Text = Language.CurrentLanguage.GetString("Reporting.Windows.Forms.Splash", "Loading", "Loading...");
			Controls.Add(textLabel);
		}
	}
}
