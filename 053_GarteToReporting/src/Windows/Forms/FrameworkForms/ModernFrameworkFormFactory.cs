/*
 * Supplies Krypton-styled versions of the framework's dialog and editor interfaces by overriding
 * each FrameworkFormFactory creation method and message-box overload. Each Create method builds a
 * new instance on every call and passes its arguments straight to that type's constructor, keeping
 * no state between calls. Each ShowMessage overload forwards its arguments unchanged, in the same
 * order, to the KryptonMessageBox.Show overload of the same shape and returns its DialogResult.
 * RegisterFactory ties a new instance of this factory to a main form type through the inherited
 * registration method.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Drawing.Design;
using GarteTo.Framework.Expressions.Design;
using GarteTo.Framework.Licensing;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Text;
using GarteTo.Framework.Text.Design;
using GarteTo.Framework.Windows.Forms;
using GarteTo.Framework.Windows.Forms.Design;
using GarteTo.Reporting.Designer.RibbonUI.Forms;

namespace GarteTo.Reporting.Windows.Forms.FrameworkForms
{
	/// <summary>
	/// Declares no fields, so every result depends only on the arguments of that call.
	/// </summary>
	public class ModernFrameworkFormFactory : FrameworkFormFactory
	{
		/// <summary>
		/// All four values reach the unhandled-error form unchanged; the factory neither checks nor
		/// formats the detail, mail text or bug message, and leaves the use of isDomainException to
		/// that form.
		/// </summary>
		public override IUnhandledForm CreateUnhandledForm(string detail, string emailLetter, string bugMessage, bool isDomainException)
		{
			return new ModernUnhandledForm(detail, emailLetter, bugMessage, isDomainException);
		}

		/// <summary>
		/// Builds a border form with no initial border; the overload below hands an existing Border
		/// to the form's constructor instead.
		/// </summary>
		public override IBorderForm CreateBorderForm()
		{
			return new ModernBorderForm();
		}

		public override IBorderForm CreateBorderForm(Border border)
		{
			return new ModernBorderForm(border);
		}

		public override IMessageForm CreateMessageForm()
		{
			return new ModernMessageForm();
		}

		/// <summary>
		/// Passes the given Fill to the editor's constructor, while the parameterless overload
		/// below starts the editor without one.
		/// </summary>
		public override IFillEditorForm CreateFillForm(Fill fill)
		{
			return new ModernFillEditorForm(fill);
		}

		public override IFillEditorForm CreateFillForm()
		{
			return new ModernFillEditorForm();
		}

		/// <summary>
		/// Both margins overloads return MarginsEditorForm rather than a Modern-prefixed type.
		/// </summary>
		public override IMarginsEditorForm CreateMarginsForm()
		{
			return new MarginsEditorForm();
		}

		public override IMarginsEditorForm CreateMarginsForm(Margins margins)
		{
			return new MarginsEditorForm(margins);
		}

		/// <summary>
		/// The expression data service is handed to the editor as given, so the editor reads
		/// expression data through whatever service the caller supplies.
		/// </summary>
		public override IExpressionEditorForm CreateExpressionEditorForm(IExpressionDataService expressionDataService)
		{
			return new ExpressionEditorForm(expressionDataService);
		}

		public override ITrialExpireWarningForm CreateTrialExpireWarningForm()
		{
			return new TrialExpireWarningForm();
		}

		/// <summary>
		/// Forwards all seven licensing arguments to TrialForm in the order received, including the
		/// license holder and the trial end date, without reading any of them here.
		/// </summary>
		public override ITrialForm CreateTrialForm(bool designTime, GarteToLicense license, Type type,
			string productName, string requirsOption, LicenseHolder licenseHolder, DateTime endTrialPeriod)
		{
			return new TrialForm(designTime, license, type, productName, requirsOption, licenseHolder, endTrialPeriod);
		}
		
		public override IWarningForm CreateWarningForm(string productName)
		{
			return new WarningForm(productName);
		}

		public override ISelectLanguageForm CreateSelectLanguageForm()
		{
			return new ModernSelectLanguageForm();
		}

		public override IFormatEditorForm CreateFormatEditorForm()
		{
			return new ModernFormatEditorForm();
		}

		public override IFormatEditorForm CreateFormatEditorForm(TextFormat format)
		{
			return new ModernFormatEditorForm(format);
		}

		/// <summary>
		/// Hands the design-time service provider and descriptor context through to the collection
		/// editor; it is the only creator here that takes both.
		/// </summary>
		public override ICollectionEditorForm CreateCollectionEditorForm(IServiceProvider provider, ITypeDescriptorContext context)
		{
			return new ModernCollectionEditorForm(provider, context);
		}

		/// <summary>
		/// Unlike the form creators, returns a control that implements IFillEditorComponent and is
		/// built around the given Fill.
		/// </summary>
		public override IFillEditorComponent CreateFillComponent(Fill fill)
		{
			return new ModernFillEditorControl(fill);
		}

		/// <summary>
		/// Wraps the supplied control in a ModernFormControl; the control is passed in, not created
		/// here.
		/// </summary>
		public override IFormControl CreateFormControl(Control control)
		{
			return new ModernFormControl(control);
		}

		/// <summary>
		/// Simplest message overload: only the text reaches KryptonMessageBox, so caption, buttons
		/// and icon take that library's defaults.
		/// </summary>
		public override DialogResult ShowMessage(string text)
		{
			return ComponentFactory.Krypton.Toolkit.KryptonMessageBox.Show(text);
		}

		/// <summary>
		/// Overloads taking an owner pass it as the first argument of Show, so the message box is
		/// owned by that window; the ones without an owner leave that choice to KryptonMessageBox.
		/// </summary>
		public override DialogResult ShowMessage(IWin32Window owner, string text)
		{
			return ComponentFactory.Krypton.Toolkit.KryptonMessageBox.Show(owner, text);
		}

		public override DialogResult ShowMessage(string text, string caption)
		{
			return ComponentFactory.Krypton.Toolkit.KryptonMessageBox.Show(text, caption);
		}

		public override DialogResult ShowMessage(IWin32Window owner, string text, string caption)
		{
			return ComponentFactory.Krypton.Toolkit.KryptonMessageBox.Show(owner, text, caption);
		}

		public override DialogResult ShowMessage(string text, string caption, MessageBoxButtons buttons)
		{
			return ComponentFactory.Krypton.Toolkit.KryptonMessageBox.Show(text, caption, buttons);
		}

		public override DialogResult ShowMessage(IWin32Window owner, string text, string caption, MessageBoxButtons buttons)
		{
			return ComponentFactory.Krypton.Toolkit.KryptonMessageBox.Show(owner, text, caption, buttons);
		}

		public override DialogResult ShowMessage(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			return
				ComponentFactory.Krypton.Toolkit.KryptonMessageBox.Show(text, caption, buttons, icon);
		}

		public override DialogResult ShowMessage(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			return
				ComponentFactory.Krypton.Toolkit.KryptonMessageBox.Show(owner, text, caption, buttons, icon);
		}

		public override DialogResult ShowMessage(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon,
			MessageBoxDefaultButton defaultButton)
		{
			return
				ComponentFactory.Krypton.Toolkit.KryptonMessageBox.Show(text, caption, buttons, icon, defaultButton);
		}

		public override DialogResult ShowMessage(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon,
			MessageBoxDefaultButton defaultButton)
		{
			return
				ComponentFactory.Krypton.Toolkit.KryptonMessageBox.Show(owner, text, caption, buttons, icon, defaultButton);
		}

		public override DialogResult ShowMessage(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon,
			MessageBoxDefaultButton defaultButton, MessageBoxOptions options)
		{
			return
				ComponentFactory.Krypton.Toolkit.KryptonMessageBox.Show(text, caption, buttons, icon, defaultButton, options);
		}

		public override DialogResult ShowMessage(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon,
			MessageBoxDefaultButton defaultButton, MessageBoxOptions options)
		{
			return
				ComponentFactory.Krypton.Toolkit.KryptonMessageBox.Show(owner, text, caption, buttons, icon, defaultButton, options);
		}

		/// <summary>
		/// The displayHelpButton variant exists here only without an owner parameter.
		/// </summary>
		public override DialogResult ShowMessage(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon,
			MessageBoxDefaultButton defaultButton, MessageBoxOptions options, bool displayHelpButton)
		{
			return
				ComponentFactory.Krypton.Toolkit.KryptonMessageBox.Show(text, caption, buttons, icon, defaultButton, options, displayHelpButton);
		}

		/// <summary>
		/// Help-file overloads pass helpFilePath on; the navigator, keyword and param variants
		/// below add how the help file is opened.
		/// </summary>
		public override DialogResult ShowMessage(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon,
			MessageBoxDefaultButton defaultButton, MessageBoxOptions options,
			string helpFilePath)
		{
			return
				ComponentFactory.Krypton.Toolkit.KryptonMessageBox.Show(text, caption, buttons, icon, defaultButton, options, helpFilePath);
		}

		public override DialogResult ShowMessage(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon,
			MessageBoxDefaultButton defaultButton, MessageBoxOptions options,
			string helpFilePath)
		{
			return
				ComponentFactory.Krypton.Toolkit.KryptonMessageBox.Show(owner, text, caption, buttons, icon, defaultButton, options,
					helpFilePath);
		}

		/// <summary>
		/// The navigator and keyword overloads differ only in whether help is located by a
		/// HelpNavigator value or by a keyword string.
		/// </summary>
		public override DialogResult ShowMessage(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon,
			MessageBoxDefaultButton defaultButton, MessageBoxOptions options,
			string helpFilePath, HelpNavigator navigator)
		{
			return
				ComponentFactory.Krypton.Toolkit.KryptonMessageBox.Show(text, caption, buttons, icon, defaultButton, options, helpFilePath,
					navigator);
		}

		public override DialogResult ShowMessage(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon,
			MessageBoxDefaultButton defaultButton, MessageBoxOptions options,
			string helpFilePath, string keyword)
		{
			return
				ComponentFactory.Krypton.Toolkit.KryptonMessageBox.Show(text, caption, buttons, icon, defaultButton, options, helpFilePath,
					keyword);
		}

		public override DialogResult ShowMessage(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon,
			MessageBoxDefaultButton defaultButton, MessageBoxOptions options,
			string helpFilePath, HelpNavigator navigator)
		{
			return
				ComponentFactory.Krypton.Toolkit.KryptonMessageBox.Show(owner, text, caption, buttons, icon, defaultButton, options,
					helpFilePath,
					navigator);
		}

		public override DialogResult ShowMessage(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon,
			MessageBoxDefaultButton defaultButton, MessageBoxOptions options,
			string helpFilePath, string keyword)
		{
			return
				ComponentFactory.Krypton.Toolkit.KryptonMessageBox.Show(owner, text, caption, buttons, icon, defaultButton, options,
					helpFilePath,
					keyword);
		}

		/// <summary>
		/// The param argument goes on after navigator, matching the HelpNavigator-with-parameter
		/// form of the Show call.
		/// </summary>
		public override DialogResult ShowMessage(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon,
			MessageBoxDefaultButton defaultButton, MessageBoxOptions options,
			string helpFilePath, HelpNavigator navigator, object param)
		{
			return
				ComponentFactory.Krypton.Toolkit.KryptonMessageBox.Show(text, caption, buttons, icon, defaultButton, options, helpFilePath,
					navigator, param);
		}

		public override DialogResult ShowMessage(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon,
			MessageBoxDefaultButton defaultButton, MessageBoxOptions options,
			string helpFilePath, HelpNavigator navigator, object param)
		{
			return
				ComponentFactory.Krypton.Toolkit.KryptonMessageBox.Show(owner, text, caption, buttons, icon, defaultButton, options,
					helpFilePath,
					navigator,
					param);
		}
		
		/// <summary>
		/// Creates a new factory on each call and registers it for mainFormType through the
		/// inherited RegisterFormFactory; because the method is internal, only code in this
		/// assembly can call it.
		/// </summary>
		internal static void RegisterFactory(Type mainFormType)
		{
			RegisterFormFactory(mainFormType, new ModernFrameworkFormFactory());
		}
	}
}
