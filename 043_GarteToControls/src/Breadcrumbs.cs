namespace GarteTo.Controls
{
	#region Usings
#if WINDOWS_PHONE
using System;
using System.Linq;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
#else
using System;
using System.Linq;

using GarteTo.WinRT.Framework.Licensing;
using GarteTo.Controls.Licensing;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Automation.Peers;
using Windows.UI.Xaml.Controls;
#endif
	#endregion

	[LicenseOption("Win8UIControls")]
	public class Breadcrumbs : GridView
	{

		#region License

		private static GarteToLicenseInfo licenseInfo;
		private static readonly object licenseSyncObject = new object();

		#endregion

		bool internalChanging;

		public Breadcrumbs()
		{
			TrialHelper.ValidateLicense(typeof(Breadcrumbs), licenseSyncObject, ref licenseInfo);
			IsItemClickEnabled = true;
			ItemClick += OnItemControlClick;
		}

		protected override void OnApplyTemplate()
	{
#if !WINDOWS_PHONE
		base.OnApplyTemplate();
		if (licenseInfo.IsTrial)
			TrialHelper.SetTrialMode(this, null);
#endif
	}

		protected override void OnItemsChanged(object e)
	{
		base.OnItemsChanged(e);
		if (internalChanging)
			return;
		OnLevelChanged(new BreadcrumbsLevelChangedEventArgs(Items.LastOrDefault(), Items.Count - 1));
	}

	private void OnItemControlClick(object sender, ItemClickEventArgs e)
		{
			internalChanging = true;
			var item = e.ClickedItem;
			var i = Items.IndexOf(item);
			while (i < Items.Count - 1)
				Items.RemoveAt(Items.Count - 1);
			OnLevelChanged(new BreadcrumbsLevelChangedEventArgs(item, i));
			internalChanging = false;
		}

		public object CurrentLevel 
		{ 
			get 
			{ 
				return Items.LastOrDefault();
			} 
		}

		public event System.EventHandler<BreadcrumbsLevelChangedEventArgs> LevelChanged;

		private void OnLevelChanged(BreadcrumbsLevelChangedEventArgs e)
		{
			var handler = LevelChanged;
			if (handler != null)
				handler(this, e);
		}
	}
}
