using GarteTo.ReportingServices.Viewer.WinRT.Licensing;
using GarteTo.ReportingServices.Viewer.WinRT.Model;
using GarteTo.WinRT.Framework.Licensing;
using GarteTo.WinRT.Viewer;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;

namespace GarteTo.ReportingServices.Viewer.WinRT
{
	/// <summary>
	/// Report viewer that shows the reports of the Reporting Services server found at ServiceUrl.
	/// </summary>
	[LicenseOption("MsReporting.WinRT")]
	public class ReportViewer : ReportViewerBase
	{
		/// <summary>
		/// CLR Property ServiceUrl
		/// </summary>
		public static readonly DependencyProperty ServiceUrlProperty =
			DependencyProperty.Register("ServiceUrl", typeof(string), typeof(ReportViewer),
										new PropertyMetadata(null, OnServiceUrlPropertyChanged));

		/// <summary>
		/// CLR Property UserName
		/// </summary>
		public static readonly DependencyProperty UserNameProperty =
			DependencyProperty.Register("UserName", typeof(string), typeof(ReportViewer),
										new PropertyMetadata(null, OnUserNamePropertyChanged));

		/// <summary>
		/// CLR Property Password
		/// </summary>
		public static readonly DependencyProperty PasswordProperty =
			DependencyProperty.Register("Password", typeof(string), typeof(ReportViewer),
										new PropertyMetadata(null, OnPasswordPropertyChanged));

		private const string LayoutRootName = "LayoutRoot";

		private static object licenseSyncObject = new object();
		private static GarteToLicenseInfo licenseInfo;

		private DirectSpecificLogicProcessor _specificLogicProcessor = new DirectSpecificLogicProcessor();

		public ReportViewer()
		{
			TrialHelper.ValidateLicense(typeof(ReportViewer), licenseSyncObject, ref licenseInfo);
		}

		/// <summary>
		/// Licence state of the viewer, validated once.
		/// </summary>
		internal static GarteToLicenseInfo LicenseInfo
		{
			get
			{
				TrialHelper.ValidateLicense(typeof(ReportViewer), licenseSyncObject, ref licenseInfo);
				return licenseInfo;
			}
		}

		/// <summary>
		/// Address of the report server's execution service, e.g.
		/// http://server/ReportServer/ReportExecution2005.asmx
		/// </summary>
		public string ServiceUrl
		{
			get { return (string)GetValue(ServiceUrlProperty); }
			set { SetValue(ServiceUrlProperty, value); }
		}

		/// <summary>
		/// User the report server is asked with (basic authentication).
		/// </summary>
		public string UserName
		{
			get { return (string)GetValue(UserNameProperty); }
			set { SetValue(UserNameProperty, value); }
		}

		public string Password
		{
			get { return (string)GetValue(PasswordProperty); }
			set { SetValue(PasswordProperty, value); }
		}

		/// <summary>
		/// Logon for a report server that uses custom (forms) authentication; used before the
		/// report loads.
		/// </summary>
		public CustomAuthenticationCredential CustomAuthenticationCredential
		{
			get { return _specificLogicProcessor.CustomAuthenticationCredential; }
			set { _specificLogicProcessor.CustomAuthenticationCredential = value; }
		}

		private static void OnServiceUrlPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((ReportViewer)d)._specificLogicProcessor.ServiceURL = (string)e.NewValue;
		}

		private static void OnUserNamePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((ReportViewer)d)._specificLogicProcessor.UserName = (string)e.NewValue;
		}

		private static void OnPasswordPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((ReportViewer)d)._specificLogicProcessor.Password = (string)e.NewValue;
		}

		protected override void OnApplyTemplate()
		{
			base.OnApplyTemplate();

			if (licenseInfo.IsTrial)
			{
				TrialHelper.SetTrialMode(this, GetTemplateChild(LayoutRootName) as Panel);
			}
		}

		protected override SpecificLogicProcessor GetSpecificLogicProcessor()
		{
			return _specificLogicProcessor;
		}
	}
}
