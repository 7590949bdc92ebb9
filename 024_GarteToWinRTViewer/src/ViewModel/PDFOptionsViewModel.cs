/*
 * Presents a PDFExportOptions object to a settings dialog as bindable properties. Reset supplies
 * the options and must run before any property is read, because the backing field starts null.
 * Each setter writes straight into that shared options object, but only when the value changes. It
 * then raises change notices for the property and for the derived flags that read it: UseSecurity
 * and the two password-box enabled flags. ValidateOptions shows error flags for enabled but empty
 * password fields, and later edits to those fields hide the flags again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using GarteTo.WinRT.Viewer.Localization;
using GarteTo.WinRT.Viewer.Managing;
using GarteTo.WinRT.Viewer.Model;
using Windows.UI.Xaml;

namespace GarteTo.WinRT.Viewer.ViewModel
{
	internal class PDFOptionsViewModel :
		ExportOptionsViewModel
	{
		/// <summary>
		/// Null until Reset runs. Reset stores the caller's object rather than a copy, so every
		/// setter edits that same instance.
		/// </summary>
		private PDFExportOptions _pdfExportOptions;
		/// <summary>
		/// Collapsed at first. ValidateOptions makes it Visible, and any edit to the
		/// permissions-password inputs or the security level collapses it again.
		/// </summary>
		private Visibility _permissionsPasswordErrorVisibility = Visibility.Collapsed;
		private Visibility _userPasswordErrorVisibility = Visibility.Collapsed;

		public PDFOptionsViewModel(DocumentManagerBase documentManager, CommandManager commandManager) :
			base(documentManager, commandManager)
		{
			Caption = LocalizationManager.GetLocalizedString
				("Export.Dialogs.PDFExportDialogCaption", "PDF Export Settings");

			// Holds every value defined on SecurityLevel, in the order Enum.GetValues gives,
			// copied to an array once so the list never changes later.
			AvailableSecurityLevels = Enum.GetValues(typeof(SecurityLevel))
				.OfType<SecurityLevel>().ToArray();

			// A fixed list of resolution choices to offer. The ImageResolution setter does not
			// limit values to this list.
			AvailableResolutions = new List<int> { 96, 120, 160, 300, 600, 1200 };
		}
		
		public override ICommand SubmitExportOptionsCommand
		{
			get { return _commandManager.ApplyPDFExportDialogCommand; }
		}

		public override ExportOptions ExportOptions
		{
			get { return _pdfExportOptions; }
		}

		/// <summary>
		/// A null argument starts fresh defaults. Any other argument is cast, which throws
		/// InvalidCastException if the argument is not a PDFExportOptions.
		/// </summary>
		public override void Reset(ExportOptions options)
		{
			if (options == null)
				this._pdfExportOptions = new PDFExportOptions();
			else
				this._pdfExportOptions = (PDFExportOptions) options;

			// All three error flags are hidden, so errors from an earlier validation of different
			// options do not carry over.
			PagesErrorMessageVisibility = Visibility.Collapsed;
			PermissionsPasswordErrorVisibility = Visibility.Collapsed;
			UserPasswordErrorVisibility = Visibility.Collapsed;
			// An empty name tells the bound controls that every property now reads the new options.
			RaisePropertyChanged(string.Empty);
		}

		public bool UseSecurity
		{
			// This flag has no setter and is derived from SecurityLevel, so code that changes the
			// level must raise the UseSecurity notice itself.
			get { return _pdfExportOptions.SecurityLevel != SecurityLevel.None; }
		}

		public bool EmbedFonts
		{
			get { return _pdfExportOptions.EmbedFonts; }

			set
			{
				if (_pdfExportOptions.EmbedFonts != value)
				{
					_pdfExportOptions.EmbedFonts = value;
					RaisePropertyChanged("EmbedFonts");
				}
			}
		}

		public bool Compress
		{
			get { return _pdfExportOptions.Compress; }

			set
			{
				if (_pdfExportOptions.Compress != value)
				{
					_pdfExportOptions.Compress = value;
					RaisePropertyChanged("Compress");
				}
			}
		}

		public string PageRange
		{
			get { return _pdfExportOptions.PageRange; }

			set
			{
				// Calls Equals on the current value, so the current PageRange must not be null
				// when a new value is set.
				if (!_pdfExportOptions.PageRange.Equals(value))
				{
					bool wasUsed = UseSecurity;
					_pdfExportOptions.PageRange = value;
					// An edit hides any page error that an earlier validation showed.
					PagesErrorMessageVisibility = Visibility.Collapsed;
					RaisePropertyChanged("PageRange");
					if (wasUsed != UseSecurity)
						RaisePropertyChanged("UseSecurity");
				}
			}
		}

		public bool KeepOriginalImageResolutionAndQuality
		{
			get { return _pdfExportOptions.KeepOriginalImageResolutionAndQuality; }

			set
			{
				if (_pdfExportOptions.KeepOriginalImageResolutionAndQuality != value)
				{
					_pdfExportOptions.KeepOriginalImageResolutionAndQuality = value;
					RaisePropertyChanged("KeepOriginalImageResolutionAndQuality");
					// Also notifies UseCustomResolution, so anything bound to that name re-reads
					// it when this flag flips.
					RaisePropertyChanged("UseCustomResolution");
				}
			}
		}

		public int ImageResolution
		{
			get { return _pdfExportOptions.ImageResolution; }

			set
			{
				if (_pdfExportOptions.ImageResolution != value)
				{
					_pdfExportOptions.ImageResolution = value;
					RaisePropertyChanged("ImageResolution");
				}
			}
		}

		public bool EmbedPrivateCharacters
		{
			get { return _pdfExportOptions.EmbedPrivateCharacters; }

			set
			{
				if (_pdfExportOptions.EmbedPrivateCharacters != value)
				{
					_pdfExportOptions.EmbedPrivateCharacters = value;
					RaisePropertyChanged("EmbedPrivateCharacters");
				}
			}
		}

		public int ImageQuality
		{
			get { return _pdfExportOptions.ImageQuality; }

			set
			{
				if (_pdfExportOptions.ImageQuality != value)
				{
					_pdfExportOptions.ImageQuality = value;
					RaisePropertyChanged("ImageQuality");
				}
			}
		}

		public SecurityLevel SecurityLevel
		{
			get { return _pdfExportOptions.SecurityLevel; }

			set
			{
				// A level change can enable or disable both password boxes. The errors are hidden
				// and every dependent flag is notified. Example: changing from None to another
				// level turns UseSecurity from false to true.
				if (_pdfExportOptions.SecurityLevel != value)
				{
					_pdfExportOptions.SecurityLevel = value;
					UserPasswordErrorVisibility = Visibility.Collapsed;
					PermissionsPasswordErrorVisibility = Visibility.Collapsed;
					RaisePropertyChanged("SecurityLevel");
					RaisePropertyChanged("UseSecurity");
					RaisePropertyChanged("IsPermissionsPasswordBoxEnabled");
					RaisePropertyChanged("IsUserPasswordBoxEnabled");
				}
			}
		}

		public bool AllowPrinting
		{
			get { return _pdfExportOptions.AllowPrinting; }

			set
			{
				if (_pdfExportOptions.AllowPrinting != value)
				{
					_pdfExportOptions.AllowPrinting = value;
					RaisePropertyChanged("AllowPrinting");
				}
			}
		}

		public bool AllowCommenting
		{
			get { return _pdfExportOptions.AllowCommenting; }

			set
			{
				if (_pdfExportOptions.AllowCommenting != value)
				{
					_pdfExportOptions.AllowCommenting = value;
					RaisePropertyChanged("AllowCommenting");
				}
			}
		}

		public bool AllowChangingDocument
		{
			get { return _pdfExportOptions.AllowChangingDocument; }

			set
			{
				if (_pdfExportOptions.AllowChangingDocument != value)
				{
					_pdfExportOptions.AllowChangingDocument = value;
					RaisePropertyChanged("AllowChangingDocument");
				}
			}
		}

		public bool AllowCopyingContent
		{
			get { return _pdfExportOptions.AllowCopyingContent; }

			set
			{
				if (_pdfExportOptions.AllowCopyingContent != value)
				{
					_pdfExportOptions.AllowCopyingContent = value;
					RaisePropertyChanged("AllowCopyingContent");
				}
			}
		}

		public string UserPassword
		{
			get { return _pdfExportOptions.UserPassword; }

			set
			{
				// Like PageRange, this compares with Equals on the stored value, so the stored
				// password must be non-null.
				if (!_pdfExportOptions.UserPassword.Equals(value))
				{
					_pdfExportOptions.UserPassword = value;
					UserPasswordErrorVisibility = Visibility.Collapsed;
					RaisePropertyChanged("UserPassword");
				}
			}
		}

		public bool IsUserPasswordUsed
		{
			get { return _pdfExportOptions.IsUserPasswordUsed; }

			set
			{
				if (_pdfExportOptions.IsUserPasswordUsed != value)
				{
					// Turning the user password on or off changes IsUserPasswordBoxEnabled, which
					// is why that name is raised too and the error is hidden.
					_pdfExportOptions.IsUserPasswordUsed = value;
					RaisePropertyChanged("IsUserPasswordUsed");
					RaisePropertyChanged("IsUserPasswordBoxEnabled");
					UserPasswordErrorVisibility = Visibility.Collapsed;
				}
			}
		}

		public bool IsUserPasswordBoxEnabled
		{
			// Example: with SecurityLevel None this is false even when IsUserPasswordUsed is true,
			// so validation skips the user password.
			get { return UseSecurity && IsUserPasswordUsed; }
		}

		public bool IsAutomaticGenerationUsed
		{
			get { return _pdfExportOptions.IsAutomaticGenerationUsed; }

			set
			{
				if (_pdfExportOptions.IsAutomaticGenerationUsed != value)
				{
					_pdfExportOptions.IsAutomaticGenerationUsed = value;
					// When automatic generation is turned on, the permissions box becomes disabled
					// and its stale error is hidden.
					PermissionsPasswordErrorVisibility = Visibility.Collapsed;
					RaisePropertyChanged("IsAutomaticGenerationUsed");
					RaisePropertyChanged("IsPermissionsPasswordBoxEnabled");
				}
			}
		}

		public bool IsPermissionsPasswordBoxEnabled
		{
			// True only when a security level is chosen and automatic generation is off.
			// ValidateOptions uses this to decide whether an empty password is an error.
			get { return UseSecurity && !IsAutomaticGenerationUsed; }
		}

		public string ChangePermissionsPassword
		{
			get { return _pdfExportOptions.ChangePermissionsPassword; }

			set
			{
				if (!_pdfExportOptions.ChangePermissionsPassword.Equals(value))
				{
					_pdfExportOptions.ChangePermissionsPassword = value;
					PermissionsPasswordErrorVisibility = Visibility.Collapsed;
					RaisePropertyChanged("ChangePermissionsPassword");
				}
			}
		}

		public bool ReuseImage
		{
			get { return _pdfExportOptions.ReuseImage; }

			set
			{
				if (_pdfExportOptions.ReuseImage != value)
				{
					_pdfExportOptions.ReuseImage = value;
					RaisePropertyChanged("ReuseImage");
				}
			}
		}

		public bool OpenAfter
		{
			get { return _pdfExportOptions.OpenAfter; }

			set
			{
				if (_pdfExportOptions.OpenAfter != value)
				{
					_pdfExportOptions.OpenAfter = value;
					RaisePropertyChanged("OpenAfter");
				}
			}
		}

		public override bool ValidateOptions()
		{
			bool result = true;

			// This check applies only while security is in use, so an empty permissions password
			// fails validation when automatic generation is off.
			if (IsPermissionsPasswordBoxEnabled &&
			    string.IsNullOrEmpty(ChangePermissionsPassword))
			{
				PermissionsPasswordErrorVisibility = Visibility.Visible;
				result = false;
			}

			// Both checks run before returning, so both error messages can appear together.
			if (IsUserPasswordBoxEnabled && string.IsNullOrEmpty(UserPassword))
			{
				UserPasswordErrorVisibility = Visibility.Visible;
				result = false;
			}

			// Because && short-circuits, base.ValidateOptions runs only when both local checks
			// pass. Example: with both passwords empty, both errors show, the result is false, and
			// the base check is skipped.
			return result && base.ValidateOptions();
		}

		/// <summary>
		/// Raises a notice only when the value actually changes, so setting Collapsed again from
		/// several paths causes no extra update.
		/// </summary>
		public Visibility PermissionsPasswordErrorVisibility
		{
			get { return _permissionsPasswordErrorVisibility; }

			set
			{
				if (_permissionsPasswordErrorVisibility != value)
				{
					_permissionsPasswordErrorVisibility = value;
					RaisePropertyChanged("PermissionsPasswordErrorVisibility");
				}
			}
		}

		public Visibility UserPasswordErrorVisibility
		{
			get { return _userPasswordErrorVisibility; }

			set
			{
				if (_userPasswordErrorVisibility != value)
				{
					_userPasswordErrorVisibility = value;
					RaisePropertyChanged("UserPasswordErrorVisibility");
				}
			}
		}

		/// <summary>
		/// Assigned once in the constructor; the private setter keeps the list fixed for the
		/// dialog's lifetime.
		/// </summary>
		public IEnumerable<SecurityLevel> AvailableSecurityLevels
		{
			get;
			private set;
		}

		public IEnumerable<int> AvailableResolutions
		{
			get;
			private set;
		}
	}
}
