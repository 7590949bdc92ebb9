using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.IO;
using System.Windows.Forms;
using Cyrevik.V8x1C.License;
using Cyrevik.V8x1C.Samples;
using Cyrevik.V8x1C.Samples.License;

namespace Cyrevik.V8x1C.Install
{
	/// <summary>
	/// Provides a Windows Installer-compatible installer that specifies that an 
	/// installer's contents should be run as part of an application's installation 
	/// or an assembly's deployment.
	/// </summary>
	[ToolboxItem(false)]
	[RunInstaller(true)]
	public class CustomInstaller : Installer
	{
		/// <summary>
		/// Private Key (должен быть сохранен в тайне)
		/// </summary>
		private const string DSAKeyValue_PRIVATE = @"YOUR_DSA_PRIVATE_KEY_XML";

		/// <summary>
		/// OnAfterInstall
		/// </summary>
		protected override void OnAfterInstall(IDictionary savedState)
		{
			base.OnAfterInstall(savedState);

			// This dialog runs after the files are copied, so the key is chosen at install time
			// and not at first run.
			var form = new InstallForm();
            
			form.Text = "Установка";
			form.CaptionText = "Введите ключ лицензии.";
			form.CancelButtonText = "Пропустить";
			form.OkButtonEnabled = false;
			form.FormBorderStyle = FormBorderStyle.FixedDialog;

			var licenseKeyControl = new LicenseKeyControl();
			// OK stays disabled until the control reports a non-empty key, so pressing OK never
			// stores an empty key.
			licenseKeyControl.LicenseKeyChanged += (_, __) => form.OkButtonEnabled = !string.IsNullOrEmpty(licenseKeyControl.LicenseKey);
			form.SetControl(licenseKeyControl);

			string licenseKey;

			if(form.ShowDialog() == DialogResult.OK)
				licenseKey = licenseKeyControl.LicenseKey;
			else
			{
				// Skipping still produces a key file: a key signed here over today's OLE
				// Automation date as text.
				var verificator = new SignVerificator(DSAKeyValue_PRIVATE);
				licenseKey = verificator.SignAndCrypt(DateTime.Today.ToOADate().ToString());
			}

			// Any existing key file is replaced; a typed key is stored as entered.
			LicenseKeySource.WriteLicenseKey(licenseKey);
		}

		/// <summary>
		/// OnAfterUninstall
		/// </summary>
		protected override void OnAfterUninstall(IDictionary savedState)
		{
			base.OnAfterUninstall(savedState);

			// Uninstall must not fail over the key file, so any error while deleting it is
			// ignored.
			try
			{
				string licenseKeyFilePath = LicenseKeySource.LicenseKeyFilePath;
				if(File.Exists(licenseKeyFilePath))
					File.Delete(licenseKeyFilePath);
			}
			catch{}
		}
	}
}
