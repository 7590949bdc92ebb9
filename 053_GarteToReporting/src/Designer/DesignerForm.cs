/*
 * Declares the report designer's main form as a partial Windows Forms class that also implements
 * IDesignerTool and ILocalize; the part shown adds two static flags.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Xsl;

using GarteTo.Framework.Design;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Properties;
using GarteTo.Reporting;
using GarteTo.Reporting.Data;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Designer;
using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Toolkit;
using GarteTo.Framework.Serialization;

namespace GarteTo.Reporting.Designer
{
	/// <summary>
	/// Main form of the report designer.
	/// </summary>
	public partial class DesignerForm : Form, IDesignerTool, ILocalize
	{
		#region Private Fields
		
		/// <summary>
		/// Static, so both flags are shared by every DesignerForm for the process lifetime;
		/// ignoreObsoleteWarning starts false, againShow true.
		/// </summary>
		private static bool ignoreObsoleteWarning = false;
		private static bool againShow = true;

		#endregion
	}
}
