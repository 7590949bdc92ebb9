using System;
using GarteTo.Framework.Localization;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Designer.Services;

namespace GarteTo.Reporting.Designer.Actions
{
	/// <summary>
	/// Creates the dialog of a <see cref="ShowDialogAction"/>: a form or a common dialog with
	/// the edited property.
	/// </summary>
	internal delegate IDisposable CreateFormDelegate(object args);

	/// <summary>
	/// An action that edits one property of the selected controls in a dialog: the dialog gets
	/// the main control's value, and the value it is closed with by OK goes to the whole
	/// selection as one undo step (through <see cref="DialogService"/>).
	/// </summary>
	internal class ShowDialogAction : ReportAction
	{
		protected ReportDesigner designer;
		protected DialogService dialogService;
		protected PropertyAssignerService assignerService;
		/// <summary>
		/// The control types the action applies to; null means any control with the property.
		/// </summary>
		protected Type[] allowedTypes;
		protected ReportDesigner.GetNewValueMethod newValueMethod;
		protected ReportDesigner.GetOldValueMethod oldValueMethod;
		protected string dialogPropertyName;
		protected string controlPropertyName;
		protected Type dialogPropertyType;
		protected Type controlPropertyType;
		private CreateFormDelegate createFormDelegate;
		private string defaultText;
		private string defaultToolTip;

		protected ShowDialogAction()
		{
		}

		/// <summary>
		/// Initializes an action whose dialog and control properties are named here; the value
		/// methods convert between them.
		/// </summary>
		public ShowDialogAction(string name, string text, string toolTip, ReportDesigner designer,
			DialogService dialogService, PropertyAssignerService assignerService,
			string dialogPropertyName, Type dialogPropertyType, string controlPropertyName, Type controlPropertyType,
			ReportDesigner.GetNewValueMethod newValueMethod, ReportDesigner.GetOldValueMethod oldValueMethod,
			CreateFormDelegate createForm)
		{
			Name = name;
			this.designer = designer;
			this.dialogService = dialogService;
			this.assignerService = assignerService;
			this.dialogPropertyName = dialogPropertyName;
			this.dialogPropertyType = dialogPropertyType;
			this.controlPropertyName = controlPropertyName;
			this.controlPropertyType = controlPropertyType;
			this.newValueMethod = newValueMethod;
			this.oldValueMethod = oldValueMethod;
			this.createFormDelegate = createForm;
			defaultText = text;
			defaultToolTip = toolTip;
			Localize();
		}

		/// <summary>
		/// Gets or sets what creates the dialog.
		/// </summary>
		public CreateFormDelegate CreateFormDelegate
		{
			get { return createFormDelegate; }
			set { createFormDelegate = value; }
		}

		public override bool IsLegalControl(ReportControl rc)
		{
			if (allowedTypes != null)
			{
				foreach (Type type in allowedTypes)
					if (rc.GetType() == type)
						return true;
				return false;
			}
			return dialogService.GetPropertyDescriptor(rc, controlPropertyName, controlPropertyType) != null;
		}

		public override void Action_Execute(object sender, EventArgs e)
		{
			if (designer.Selection.Main == null || createFormDelegate == null)
				return;
			using (IDisposable form = createFormDelegate(designer.Selection.Main))
			{
				dialogService.ShowDialogWindow(assignerService, form, newValueMethod, oldValueMethod,
					dialogPropertyName, controlPropertyName, dialogPropertyType, controlPropertyType, designer);
			}
		}

		public override void Localize()
		{
			if (defaultText == null)
				return;
			Text = Language.CurrentLanguage.GetString("Reporting.Designer.ContextMenuModel", Name + "Text", defaultText);
			ToolTip = Language.CurrentLanguage.GetString("Reporting.Designer.ContextMenuModel", Name + "ToolTip", defaultToolTip);
		}
	}
}
