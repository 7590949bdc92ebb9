using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Drawing.Design;
using GarteTo.Framework.Expressions.Design;
using GarteTo.Framework.Licensing;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Text;
using GarteTo.Framework.Text.Design;
using GarteTo.Framework.Windows.Forms.Design;

namespace GarteTo.Framework.Windows.Forms
{
	/// <summary>
	/// Creates the dialogs of the framework. A product registers its own factory for its main
	/// form type, so its dialogs get its look; <see cref="Factory"/> returns the factory of an
	/// open main form, or the framework's plain one.
	/// </summary>
	public class FrameworkFormFactory
	{
		private static FrameworkFormFactory defaultFactory = new FrameworkFormFactory();

		/// <summary>
		/// Factories by main form type.
		/// </summary>
		private static Hashtable factories = new Hashtable();

		/// <summary>
		/// Gets the factory for the forms that are open now.
		/// </summary>
		public static FrameworkFormFactory Factory
		{
			get
			{
				lock (factories.SyncRoot)
				{
					if (factories.Count > 0)
					{
						foreach (Form form in Application.OpenForms)
						{
							FrameworkFormFactory factory = (FrameworkFormFactory)factories[form.GetType()];
							if (factory != null)
								return factory;
						}
					}
				}
				return defaultFactory;
			}
		}

		/// <summary>
		/// Registers the factory used while a form of <paramref name="mainFormType"/> is open.
		/// </summary>
		protected static void RegisterFormFactory(Type mainFormType, FrameworkFormFactory factory)
		{
			if (mainFormType == null)
				throw ExceptionBuilder.ArgumentNull("mainFormType");
			if (factory == null)
				throw ExceptionBuilder.ArgumentNull("factory");
			lock (factories.SyncRoot)
				factories[mainFormType] = factory;
		}

		#region Forms

		/// <summary>
		/// Creates the dialog that reports an unhandled exception.
		/// </summary>
		public virtual IUnhandledForm CreateUnhandledForm(string detail, string emailLetter, string bugMessage, bool isDomainException)
		{
			return new StandartUnhandledForm(detail, emailLetter, bugMessage, isDomainException);
		}

		/// <summary>
		/// Creates the border editor dialog.
		/// </summary>
		public virtual IBorderForm CreateBorderForm()
		{
			return new StandardBorderForm(new Border());
		}

		/// <summary>
		/// Creates the border editor dialog for the border.
		/// </summary>
		public virtual IBorderForm CreateBorderForm(Border border)
		{
			return new StandardBorderForm(border);
		}

		/// <summary>
		/// Creates the message dialog.
		/// </summary>
		public virtual IMessageForm CreateMessageForm()
		{
			return new MessageForm();
		}

		/// <summary>
		/// Creates the fill editor dialog for the fill.
		/// </summary>
		public virtual IFillEditorForm CreateFillForm(Fill fill)
		{
			return new StandardFillForm(fill);
		}

		/// <summary>
		/// Creates the fill editor dialog.
		/// </summary>
		public virtual IFillEditorForm CreateFillForm()
		{
			return new StandardFillForm(null);
		}

		/// <summary>
		/// Creates the margins editor dialog.
		/// </summary>
		public virtual IMarginsEditorForm CreateMarginsForm()
		{
			return new StandardMarginsForm(Margins.Empty);
		}

		/// <summary>
		/// Creates the margins editor dialog for the margins.
		/// </summary>
		public virtual IMarginsEditorForm CreateMarginsForm(Margins margins)
		{
			return new StandardMarginsForm(margins);
		}

		/// <summary>
		/// Creates the expression editor dialog.
		/// </summary>
		public virtual IExpressionEditorForm CreateExpressionEditorForm(IExpressionDataService expressionDataService)
		{
			return new ExpressionEditorForm(expressionDataService);
		}

		/// <summary>
		/// Creates the dialog that warns that the trial period ends soon.
		/// </summary>
		public virtual ITrialExpireWarningForm CreateTrialExpireWarningForm()
		{
			return new StandardTrialExpireWarningForm();
		}

		/// <summary>
		/// Creates the dialog that tells the product runs as a trial.
		/// </summary>
		public virtual ITrialForm CreateTrialForm(bool designTime, GarteToLicense license, Type type,
			string productName, string requirsOption, LicenseHolder licenseHolder, DateTime endTrialPeriod)
		{
			return new StandardTrialForm(productName, requirsOption, licenseHolder, endTrialPeriod);
		}

		/// <summary>
		/// Creates the dialog that warns that the licence is registered on another computer.
		/// </summary>
		public virtual IWarningForm CreateWarningForm(string productName)
		{
			return new StandardWarningForm(productName);
		}

		/// <summary>
		/// Creates the dialog that chooses a localization file.
		/// </summary>
		public virtual ISelectLanguageForm CreateSelectLanguageForm()
		{
			return new StandardSelectLanguageForm();
		}

		/// <summary>
		/// Creates the text format editor dialog.
		/// </summary>
		public virtual IFormatEditorForm CreateFormatEditorForm()
		{
			return new FormatEditorForm();
		}

		/// <summary>
		/// Creates the text format editor dialog for the format.
		/// </summary>
		public virtual IFormatEditorForm CreateFormatEditorForm(TextFormat format)
		{
			return new FormatEditorForm(format);
		}

		/// <summary>
		/// Creates the collection editor dialog.
		/// </summary>
		public virtual ICollectionEditorForm CreateCollectionEditorForm(IServiceProvider provider, ITypeDescriptorContext context)
		{
			StandardCollectionEditorForm form = new StandardCollectionEditorForm();
			form.Provider = provider;
			form.Context = context;
			return form;
		}

		/// <summary>
		/// Creates the fill editor control.
		/// </summary>
		public virtual IFillEditorComponent CreateFillComponent(Fill fill)
		{
			return new FillEditorControl(fill);
		}

		/// <summary>
		/// Creates the drop-down host of an editor control.
		/// </summary>
		public virtual IFormControl CreateFormControl(Control control)
		{
			return new FormControl(control);
		}

		#endregion

		#region Messages

		public virtual DialogResult ShowMessage(string text)
		{
			return MessageBox.Show(text);
		}

		public virtual DialogResult ShowMessage(IWin32Window owner, string text)
		{
			return MessageBox.Show(owner, text);
		}

		public virtual DialogResult ShowMessage(string text, string caption)
		{
			return MessageBox.Show(text, caption);
		}

		public virtual DialogResult ShowMessage(IWin32Window owner, string text, string caption)
		{
			return MessageBox.Show(owner, text, caption);
		}

		public virtual DialogResult ShowMessage(string text, string caption, MessageBoxButtons buttons)
		{
			return MessageBox.Show(text, caption, buttons);
		}

		public virtual DialogResult ShowMessage(IWin32Window owner, string text, string caption, MessageBoxButtons buttons)
		{
			return MessageBox.Show(owner, text, caption, buttons);
		}

		public virtual DialogResult ShowMessage(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			return MessageBox.Show(text, caption, buttons, icon);
		}

		public virtual DialogResult ShowMessage(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			return MessageBox.Show(owner, text, caption, buttons, icon);
		}

		public virtual DialogResult ShowMessage(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon,
			MessageBoxDefaultButton defaultButton)
		{
			return MessageBox.Show(text, caption, buttons, icon, defaultButton);
		}

		public virtual DialogResult ShowMessage(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon,
			MessageBoxDefaultButton defaultButton)
		{
			return MessageBox.Show(owner, text, caption, buttons, icon, defaultButton);
		}

		public virtual DialogResult ShowMessage(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon,
			MessageBoxDefaultButton defaultButton, MessageBoxOptions options)
		{
			return MessageBox.Show(text, caption, buttons, icon, defaultButton, options);
		}

		public virtual DialogResult ShowMessage(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon,
			MessageBoxDefaultButton defaultButton, MessageBoxOptions options)
		{
			return MessageBox.Show(owner, text, caption, buttons, icon, defaultButton, options);
		}

		public virtual DialogResult ShowMessage(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon,
			MessageBoxDefaultButton defaultButton, MessageBoxOptions options, bool displayHelpButton)
		{
			return MessageBox.Show(text, caption, buttons, icon, defaultButton, options, displayHelpButton);
		}

		public virtual DialogResult ShowMessage(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon,
			MessageBoxDefaultButton defaultButton, MessageBoxOptions options, string helpFilePath)
		{
			return MessageBox.Show(text, caption, buttons, icon, defaultButton, options, helpFilePath);
		}

		public virtual DialogResult ShowMessage(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon,
			MessageBoxDefaultButton defaultButton, MessageBoxOptions options, string helpFilePath)
		{
			return MessageBox.Show(owner, text, caption, buttons, icon, defaultButton, options, helpFilePath);
		}

		public virtual DialogResult ShowMessage(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon,
			MessageBoxDefaultButton defaultButton, MessageBoxOptions options, string helpFilePath, HelpNavigator navigator)
		{
			return MessageBox.Show(text, caption, buttons, icon, defaultButton, options, helpFilePath, navigator);
		}

		public virtual DialogResult ShowMessage(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon,
			MessageBoxDefaultButton defaultButton, MessageBoxOptions options, string helpFilePath, string keyword)
		{
			return MessageBox.Show(text, caption, buttons, icon, defaultButton, options, helpFilePath, keyword);
		}

		public virtual DialogResult ShowMessage(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon,
			MessageBoxDefaultButton defaultButton, MessageBoxOptions options, string helpFilePath, HelpNavigator navigator)
		{
			return MessageBox.Show(owner, text, caption, buttons, icon, defaultButton, options, helpFilePath, navigator);
		}

		public virtual DialogResult ShowMessage(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon,
			MessageBoxDefaultButton defaultButton, MessageBoxOptions options, string helpFilePath, string keyword)
		{
			return MessageBox.Show(owner, text, caption, buttons, icon, defaultButton, options, helpFilePath, keyword);
		}

		public virtual DialogResult ShowMessage(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon,
			MessageBoxDefaultButton defaultButton, MessageBoxOptions options, string helpFilePath, HelpNavigator navigator, object param)
		{
			return MessageBox.Show(text, caption, buttons, icon, defaultButton, options, helpFilePath, navigator, param);
		}

		public virtual DialogResult ShowMessage(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon,
			MessageBoxDefaultButton defaultButton, MessageBoxOptions options, string helpFilePath, HelpNavigator navigator, object param)
		{
			return MessageBox.Show(owner, text, caption, buttons, icon, defaultButton, options, helpFilePath, navigator, param);
		}

		#endregion
	}
}
