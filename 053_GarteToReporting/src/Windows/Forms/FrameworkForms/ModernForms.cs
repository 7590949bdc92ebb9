using System;
using System.ComponentModel;
using System.Windows.Forms;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Drawing.Design;
using GarteTo.Framework.Licensing;
using GarteTo.Framework.Windows.Forms;
using GarteTo.Framework.Windows.Forms.Design;

namespace GarteTo.Reporting.Windows.Forms.FrameworkForms
{
	/// <summary>
	/// The border editor of <see cref="ModernFrameworkFormFactory"/>; a new border when none is
	/// given.
	/// </summary>
	internal class ModernBorderForm : StandardBorderForm
	{
		public ModernBorderForm()
			: base(new Border())
		{
		}

		public ModernBorderForm(Border border)
			: base(border)
		{
		}
	}

	/// <summary>
	/// The fill editor of <see cref="ModernFrameworkFormFactory"/>; an empty fill when none is
	/// given.
	/// </summary>
	internal class ModernFillEditorForm : StandardFillForm
	{
		public ModernFillEditorForm()
			: base(null)
		{
		}

		public ModernFillEditorForm(Fill fill)
			: base(fill)
		{
		}
	}

	/// <summary>
	/// The margins editor of <see cref="ModernFrameworkFormFactory"/>; empty margins when none are
	/// given.
	/// </summary>
	internal class MarginsEditorForm : StandardMarginsForm
	{
		public MarginsEditorForm()
			: base(Margins.Empty)
		{
		}

		public MarginsEditorForm(Margins margins)
			: base(margins)
		{
		}
	}

	/// <summary>
	/// Warns that the trial period ends.
	/// </summary>
	internal class TrialExpireWarningForm : StandardTrialExpireWarningForm
	{
	}

	/// <summary>
	/// Tells that the product runs as a trial, until the end of the trial period.
	/// </summary>
	internal class TrialForm : StandardTrialForm
	{
		public TrialForm(bool designTime, GarteToLicense license, Type type, string productName, string requirsOption,
			LicenseHolder licenseHolder, DateTime endTrialPeriod)
			: base(productName, requirsOption, licenseHolder, endTrialPeriod)
		{
		}
	}

	/// <summary>
	/// Warns that the licence is registered on another computer.
	/// </summary>
	internal class WarningForm : StandardWarningForm
	{
		public WarningForm(string productName)
			: base(productName)
		{
		}
	}

	/// <summary>
	/// Chooses a localization file.
	/// </summary>
	internal class ModernSelectLanguageForm : StandardSelectLanguageForm
	{
	}

	/// <summary>
	/// Edits a collection with the designer services of the property grid that opened it.
	/// </summary>
	internal class ModernCollectionEditorForm : StandardCollectionEditorForm
	{
		public ModernCollectionEditorForm(IServiceProvider provider, ITypeDescriptorContext context)
		{
			Provider = provider;
			Context = context;
		}
	}

	/// <summary>
	/// The fill editor control of <see cref="ModernFrameworkFormFactory"/>.
	/// </summary>
	internal class ModernFillEditorControl : FillEditorControl
	{
		public ModernFillEditorControl(Fill fill)
			: base(fill)
		{
		}
	}

	/// <summary>
	/// The drop-down host of an editor control of <see cref="ModernFrameworkFormFactory"/>.
	/// </summary>
	internal class ModernFormControl : FormControl
	{
		public ModernFormControl(Control control)
			: base(control)
		{
		}
	}
}
