/*
 * Builds a context-menu action that assigns one fixed value to a named property on the current
 * selection. The constructor stores the property name, type, value and value-producing delegate
 * and labels the item from the value; Action_Execute then passes all of these to
 * PropertyAssignerService, which does the assignment. IsLegalControl limits the action to the
 * listed control types.
 */
using System;
using System.Text;
using GarteTo.Reporting.DOM;
using GarteTo.Framework.Localization;
using GarteTo.Reporting.Designer.Services;

namespace GarteTo.Reporting.Designer.Actions
{
	internal class SetPropertyValueAction : ReportAction
	{
		/// <summary>
		/// Raw property name, passed unchanged to the service and also used as the key and fallback
		/// for its localized display name.
		/// </summary>
		string propertyName;
		protected PropertyAssignerService service;
		protected Type propertyType;
		protected ReportDesigner designer;
		protected Type[] allowedTypes;
		/// <summary>
		/// Value shown in the label and handed to the service; a null value is labelled "[None]".
		/// </summary>
		object newValue;
		ReportDesigner.GetNewValueMethod method;

		public SetPropertyValueAction(PropertyAssignerService service, string text, string tooltip, string name, object newValue, ReportDesigner.GetNewValueMethod method, string propertyName, Type propertyType, Type[] allowedTypes, ReportDesigner designer)
		{
			this.service = service;
			this.method = method;
			this.propertyName = propertyName;
			this.newValue = newValue;
			this.propertyType = propertyType;
			this.designer = designer;
			this.allowedTypes = allowedTypes;

			Name = name;

			// Localized property name, falling back to the raw name when no translation exists.
			string value = Language.CurrentLanguage.GetString("Common.Properties", propertyName, propertyName);
			if (newValue != null)
			{
				Text = string.Format(Language.CurrentLanguage.GetString("Reporting.Designer.ContextMenuModel", "SetPropertyText", "{0}"), newValue.ToString());
				ToolTip = string.Format(Language.CurrentLanguage.GetString("Reporting.Designer.ContextMenuModel", "SetPropertyToolTip", "Set {0} value to {1}", value, newValue.ToString()));
			}
			else
			{
				Text = string.Format(Language.CurrentLanguage.GetString("Reporting.Designer.ContextMenuModel", "SetPropertyText", "{0}"), "[None]");
				ToolTip = string.Format(Language.CurrentLanguage.GetString("Reporting.Designer.ContextMenuModel", "SetPropertyToolTip", "Set {0} value to {1}", value, "[None]"));
			}



			ShowTextInToolBar = false;
			Shortcut = System.Windows.Forms.Shortcut.None;
			IsTypeSpecific = false;
			this.designer = designer;
			this.service = service;
		}

		/// <summary>
		/// An empty allowedTypes array accepts every control; otherwise the control's runtime type
		/// must equal one entry exactly, so a subclass of a listed type is rejected.
		/// </summary>
		public override bool IsLegalControl(ReportControl rc)
		{
			if (allowedTypes.Length == 0) 
				return true;
			foreach (Type type in allowedTypes)
			{
				if (type == rc.GetType())
					return true;
			}
			return false;
		}

		public override void Action_Execute(object sender, EventArgs e)
		{
			service.SetSelectionPropertyValue(propertyName, propertyType, method, designer, newValue);
		}

		/// <summary>
		/// Repeats the constructor's labelling so Text and ToolTip follow a language change; the
		/// value part stays the value's ToString() or "[None]".
		/// </summary>
		public override void Localize()
		{
			string value = Language.CurrentLanguage.GetString("Common.Properties", propertyName, propertyName);

			if (newValue != null)
			{
				Text = string.Format(Language.CurrentLanguage.GetString("Reporting.Designer.ContextMenuModel", "SetPropertyText", "{0}"), newValue.ToString());
				ToolTip = string.Format(Language.CurrentLanguage.GetString("Reporting.Designer.ContextMenuModel", "SetPropertyToolTip", "Set {0} value to {1}", value, newValue.ToString()));
			}
			else
			{
				Text = string.Format(Language.CurrentLanguage.GetString("Reporting.Designer.ContextMenuModel", "SetPropertyText", "{0}"), "[None]");
				ToolTip = string.Format(Language.CurrentLanguage.GetString("Reporting.Designer.ContextMenuModel", "SetPropertyToolTip", "Set {0} value to {1}", value, "[None]"));
			}
		}
	}
}
