/*
 * Resets the content property of the selected report controls, such as their text, image, code,
 * chart or instrument, to an empty or default value. The constructor fills a table keyed by exact
 * control type, in which each entry lists property names, their types and the values to assign.
 * IsLegalControl admits only the same nine types. Action_Execute hands the whole table and the
 * designer to the PropertyAssignerService, which performs the assignment on the selection.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Collections.Generic;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Model;
using GarteTo.Framework.Drawing;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Windows.Forms;
using GarteTo.Reporting.Designer.Services;


namespace GarteTo.Reporting.Designer.Actions
{
	internal class CleanAction : ReportAction
	{
		private ReportDesigner designer;
		private PropertyAssignerService service;

		private CleanerInfo info;

		/// <summary>
		/// Keyed by exact control type; each value tells which properties of that type to reset and
		/// to what.
		/// </summary>
		private Dictionary<Type, CleanerInfo> cleanerInfoByType;

		/// <summary>
		/// Matched by exact runtime type in IsLegalControl, so a class derived from one of these is
		/// rejected; the list holds the same types as the keys of the cleaner table.
		/// </summary>
		private Type[] allowedTypes = new Type[] {
		                                         	typeof (TextBox),
		                                         	typeof (AdvancedText),
		                                         	typeof(Picture),
		                                         	typeof(ZipCode),
		                                         	typeof(BarCode),
		                                         	typeof(RichText),
		                                         	typeof (WinFormsControl),
		                                         	typeof (ChartControl),
		                                         	typeof (Widget)
		                                         };

		#region Ctors

		/// <summary>
		/// Localize runs here, so Text and ToolTip are set as soon as the action exists; Name is
		/// fixed and not changed by Localize.
		/// </summary>
		public CleanAction(PropertyAssignerService service, ReportDesigner designer)
		{
			this.designer = designer;
			this.IsTypeSpecific = false;
			this.service = service;
			this.Name = "Clean";
			Localize();
			ShowTextInToolBar = false;
			InitCleanerTable();
		}

		#endregion

		#region Private members

		/// <summary>
		/// Each entry resets a single property. Text-like and code controls get an empty string and
		/// Picture gets null. ChartControl and Widget get a new Chart or Instrument; these two
		/// objects are created once, here, and the same instances are handed over on every
		/// execution. Dictionary.Add throws if a type is added twice.
		/// </summary>
		private void InitCleanerTable()
		{
			this.cleanerInfoByType = new Dictionary<Type, CleanerInfo>();
			this.cleanerInfoByType.Add(typeof (TextBox),
				new CleanerInfo(new List<string>(new string[] {"Text"}),
					new List<Type>(new Type[] {typeof (string)}),
					new List<object>(new object[] {""})));

			this.cleanerInfoByType.Add(typeof(AdvancedText),
				new CleanerInfo(new List<string>(new string[] { "Text" }),
					new List<Type>(new Type[] { typeof(string) }),
					new List<object>(new object[] { "" })));

			this.cleanerInfoByType.Add(typeof(Picture),
				new CleanerInfo(new List<string>(new string[] { "Image" }),
					new List<Type>(new Type[] { typeof(System.Drawing.Image) }),
					new List<object>(new object[] { null })));

			this.cleanerInfoByType.Add(typeof(ZipCode),
				new CleanerInfo(new List<string>(new string[] { "Code" }),
					new List<Type>(new Type[] { typeof(string) }),
					new List<object>(new object[] { "" })));

			this.cleanerInfoByType.Add(typeof(BarCode),
				new CleanerInfo(new List<string>(new string[] { "Code" }),
					new List<Type>(new Type[] { typeof(string) }),
					new List<object>(new object[] { "" })));

			this.cleanerInfoByType.Add(typeof(RichText),
				new CleanerInfo(new List<string>(new string[] { "RTFText" }),
					new List<Type>(new Type[] { typeof(string) }),
					new List<object>(new object[] { "" })));


			this.cleanerInfoByType.Add(typeof (WinFormsControl),
									   new CleanerInfo(new List<string>(new string[] {"ControlTypeName"}),
					new List<Type>(new Type[] {typeof (string)}),
					new List<object>(new object[] {""})));

			this.cleanerInfoByType.Add(typeof (ChartControl),
									   new CleanerInfo(new List<string>(new string[] {"Chart"}),
					new List<Type>(new Type[] {typeof (GarteTo.Charts.Chart)}),
					new List<object>(new object[] {new GarteTo.Charts.Chart()})));

			this.cleanerInfoByType.Add(typeof (Widget),
									   new CleanerInfo(new List<string>(new string[] {"Instrument"}),
					new List<Type>(new Type[] {typeof (GarteTo.Instrumentation.Model.Instrument)}),
					new List<object>(new object[] {new GarteTo.Instrumentation.Model.Instrument()})));
		}
		#endregion Private members

		#region Public overrides members
		/// <summary>
		/// Compares GetType() for equality, not assignability, and returns on the first match.
		/// </summary>
		public override bool IsLegalControl(ReportControl rc)
		{
			foreach (Type t in allowedTypes)
			{
				if (rc.GetType() == t)
				{
					return true;
				}
			}
			return false;
		}

		public override void Action_Execute(object sender, EventArgs e)
		{
            // The whole table is passed along with the designer; this method reads no control
            // itself.
            this.service.CleanSelectionPropertiesValue(this.cleanerInfoByType, this.designer);
		}

		public override void Localize()
		{
			this.Text = Language.CurrentLanguage.GetString("Reporting.Designer.ContextMenuModel", "CleanText", "Clean");
			this.ToolTip = Language.CurrentLanguage.GetString("Reporting.Designer.ContextMenuModel", "CleanToolTip", "Reset to default");
		}

		#endregion Public overrides members

		#region Internal class

		/// <summary>
		/// Holds three parallel lists in which index i of each describes the same property: its
		/// name, its type and the value to assign.
		/// </summary>
		internal class CleanerInfo
		{
			public CleanerInfo(List<string> propertyNames, List<Type> propertyTypes, List<object> propertyCleanValue)
			{
				// Only the names and types lists are compared; Count is then taken from the names
				// list.
				if (propertyNames.Count != propertyTypes.Count)
				{
					throw new ArgumentException("propertyNames and propertyTypes counts are not equal");
				}
				this.propertyNames = propertyNames;
				this.propertyTypes = propertyTypes;
				this.propertyCleanValue = propertyCleanValue;
			}

			public List<string> PropertyNames
			{
				get { return this.propertyNames; }
			}

			public List<Type> PropertyTypes
			{
				get { return this.propertyTypes; }
			}

			public List<object> PropertyCleanValue
			{
				get { return this.propertyCleanValue; }
			}

			public int Count
			{
				get { return this.propertyNames.Count; }
			}

			private List<string> propertyNames;
			private List<Type> propertyTypes;
			private List<object> propertyCleanValue;

		}
		#endregion
	}
}
