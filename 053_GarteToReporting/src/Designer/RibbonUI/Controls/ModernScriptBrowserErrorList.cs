/*
 * Shows the designer's script compiler diagnostics in two Krypton list boxes, with errors on one
 * tab and warnings on the other, and opens the failing script in an editor when an error row is
 * double-clicked. UpdateTool calls UpdateErrorList, which reads Designer.CompilerResults and wraps
 * each diagnostic in an ErrorInfo. Each ErrorInfo goes into errors or warnings in the same order
 * as its list box row, so a selected row index maps straight to its ErrorInfo. The nested
 * PropertyAccesor uses reflection to walk a dotted, optionally indexed property path on the named
 * report object, so EditScript can read and write the script text. Theme colors are reapplied
 * whenever the global Krypton palette changes.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using GarteTo.Framework.Windows.Forms;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Logging;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.DOM.Design;
using GarteTo.Reporting.Rendering;
using GarteTo.Reporting.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Navigator;
using ErrorInfo = GarteTo.Reporting.Rendering.ScriptGenerator.ErrorInfo;

namespace GarteTo.Reporting.Designer.RibbonUI.Controls
{
	/// <summary>
	/// Tool control that lists script compilation errors and warnings.
	/// </summary>
	public class ModernScriptBrowserErrorList : DesignerToolControl, ILocalize
	{

		#region Fields

		/// <summary>
		/// Holds the ErrorInfo for each errorListBox row, index for index; it must be cleared and
		/// filled together with the rows.
		/// </summary>
		private ArrayList errors = new System.Collections.ArrayList();

		/// <summary>
		/// Holds the ErrorInfo for each warningListBox row, in the same order as the rows.
		/// </summary>
		private ArrayList warnings = new System.Collections.ArrayList();

		private ComponentFactory.Krypton.Toolkit.KryptonGroupBox errorListGroupBox;

		private ComponentFactory.Krypton.Toolkit.KryptonListBox errorListBox;

		private GarteTo.Framework.Localization.LocalizationProvider lp;

        private ComponentFactory.Krypton.Navigator.KryptonNavigator tabControl1;

        private ComponentFactory.Krypton.Navigator.KryptonPage errorsPage;

        private ComponentFactory.Krypton.Navigator.KryptonPage warningPage;

        private ComponentFactory.Krypton.Toolkit.KryptonListBox warningListBox;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        private System.CodeDom.Compiler.CompilerResults compilerResults;
        #endregion

        #region Public Methods
        /// <summary>
        /// Constructor
        /// </summary>
        public ModernScriptBrowserErrorList()
		{

			// krypton theme
			KryptonManager.GlobalPaletteChanged += KryptonManager_GlobalPaletteChanged;

			// Must run before ApplyPalette, which sets colors on errorListGroupBox and would find
			// it null otherwise.
			InitializeComponent();

			// Apply palette
			ApplyPalette();
		}
		
		// krypton palette
		private void KryptonManager_GlobalPaletteChanged(object sender, EventArgs e)
		{
			// Apply palette
			ApplyPalette();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				// The palette event is static, so without this the manager would keep calling into
				// a disposed control.
				KryptonManager.GlobalPaletteChanged -= KryptonManager_GlobalPaletteChanged;
				
				if ( components != null )
				{
					components.Dispose();
				}
			}
			
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.errorListGroupBox = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
            this.tabControl1 = new ComponentFactory.Krypton.Navigator.KryptonNavigator();
            this.errorsPage = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.errorListBox = new ComponentFactory.Krypton.Toolkit.KryptonListBox();
            this.warningPage = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.warningListBox = new ComponentFactory.Krypton.Toolkit.KryptonListBox();
            this.lp = new GarteTo.Framework.Localization.LocalizationProvider(this.components);
            this.errorListGroupBox.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.errorsPage.SuspendLayout();
            this.warningPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorListGroupBox
            // 
            this.errorListGroupBox.AutoSize = true;
            this.errorListGroupBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.errorListGroupBox.GroupBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.FormMain;
            this.errorListGroupBox.CaptionStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
            // 
            // errorListGroupBox.Panel
            // 
            this.errorListGroupBox.Panel.Controls.Add(this.tabControl1);
            this.errorListGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lp.SetLocalization(this.errorListGroupBox, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
            new GarteTo.Framework.Localization.LocalizationBind("Reporting.Designer.DesignerErrorList", "ErrorList", "Text", "Error List")}));
            this.errorListGroupBox.Location = new System.Drawing.Point(0, 0);
            this.errorListGroupBox.Name = "errorListGroupBox";
            this.errorListGroupBox.Size = new System.Drawing.Size(785, 180);
            this.errorListGroupBox.TabIndex = 0;
            this.errorListGroupBox.TabStop = false;
            this.errorListGroupBox.Text = "Error List";
            // 
            // tabControl1
            // 
            this.tabControl1.Pages.AddRange(new ComponentFactory.Krypton.Navigator.KryptonPage[] {
            this.errorsPage,
            this.warningPage});
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lp.SetLocalization(this.tabControl1, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
            new GarteTo.Framework.Localization.LocalizationBind("Reporting.Designer.DesignerErrorList", "Error", "Text", "Error")}));
            this.tabControl1.Location = new System.Drawing.Point(3, 16);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(779, 161);
            this.tabControl1.TabIndex = 1;
            this.tabControl1.Text = "Error";
            this.tabControl1.Button.CloseButtonAction = ComponentFactory.Krypton.Navigator.CloseButtonAction.None;
            this.tabControl1.Button.CloseButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Logic;
            this.tabControl1.Button.ContextButtonAction = ComponentFactory.Krypton.Navigator.ContextButtonAction.None;
            this.tabControl1.Button.ContextButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Logic;
            this.tabControl1.Button.NextButtonAction = ComponentFactory.Krypton.Navigator.DirectionButtonAction.None;
            this.tabControl1.Button.NextButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Logic;
            this.tabControl1.Button.PreviousButtonAction = ComponentFactory.Krypton.Navigator.DirectionButtonAction.None;
            this.tabControl1.Button.PreviousButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Logic;
            this.tabControl1.Panel.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.FormMain;
            // 
            // errorsPage
            // 
            this.errorsPage.Controls.Add(this.errorListBox);
            this.lp.SetLocalization(this.errorsPage, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
            new GarteTo.Framework.Localization.LocalizationBind("Reporting.Designer.DesignerErrorList", "Error", "Text", "Error"),
            new GarteTo.Framework.Localization.LocalizationBind("Reporting.Designer.DesignerErrorList", "Error", "ToolTipText", "Error")}));
            this.errorsPage.Location = new System.Drawing.Point(4, 22);
            this.errorsPage.Name = "errorsPage";
            this.errorsPage.Padding = new System.Windows.Forms.Padding(3);
            this.errorsPage.Size = new System.Drawing.Size(771, 135);
            this.errorsPage.TabIndex = 0;
            this.errorsPage.Text = "Error";
            this.errorsPage.ToolTipBody = "Error";
            // 
            // errorListBox
            // 
            this.errorListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.errorListBox.HorizontalScrollbar = true;
            this.errorListBox.ListBox.IntegralHeight = false;
            this.lp.SetLocalization(this.errorListBox, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
            }));
            this.errorListBox.Location = new System.Drawing.Point(3, 3);
            this.errorListBox.Name = "errorListBox";
            this.errorListBox.Size = new System.Drawing.Size(765, 129);
            this.errorListBox.TabIndex = 0;
            this.errorListBox.ListBox.DoubleClick += new System.EventHandler(this.errorListBox_DoubleClick);
            // 
            // warningPage
            // 
            this.warningPage.Controls.Add(this.warningListBox);
            this.lp.SetLocalization(this.warningPage, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
            new GarteTo.Framework.Localization.LocalizationBind("Reporting.Designer.DesignerErrorList", "Warning", "Text", "Warning"),
            new GarteTo.Framework.Localization.LocalizationBind("Reporting.Designer.DesignerErrorList", "Warning", "ToolTipText", "Warning")}));
            this.warningPage.Location = new System.Drawing.Point(4, 22);
            this.warningPage.Name = "warningPage";
            this.warningPage.Padding = new System.Windows.Forms.Padding(3);
            this.warningPage.Size = new System.Drawing.Size(771, 135);
            this.warningPage.TabIndex = 1;
            this.warningPage.Text = "Warning";
            this.warningPage.ToolTipBody = "Warning";
            // 
            // warningListBox
            // 
            this.warningListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.warningListBox.FormattingEnabled = true;
            this.warningListBox.HorizontalScrollbar = true;
            this.warningListBox.ListBox.IntegralHeight = false;
            this.lp.SetLocalization(this.warningListBox, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
            }));
            this.warningListBox.Location = new System.Drawing.Point(3, 3);
            this.warningListBox.Name = "warningListBox";
            this.warningListBox.Size = new System.Drawing.Size(765, 129);
            this.warningListBox.TabIndex = 2;
            this.warningListBox.ListBox.DoubleClick += new System.EventHandler(this.warningListBox_DoubleClick);
            // 
            // lp
            // 
            this.lp.SetLocalization(this.lp, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
            }));
            // 
            // ModernScriptBrowserErrorList
            // 
            this.Controls.Add(this.errorListGroupBox);
            this.lp.SetLocalization(this, new GarteTo.Framework.Localization.LocalizationBindCollection(this.lp, new GarteTo.Framework.Localization.LocalizationBind[] {
            }));
            this.Name = "DesignerErrorList";
            this.Size = new System.Drawing.Size(785, 180);
            this.errorListGroupBox.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.errorsPage.ResumeLayout(false);
            this.warningPage.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}		
		#endregion

		/// <summary>
		/// Update control using values in EventArgs. 
		/// </summary>
		public override void UpdateTool(DesignerToolArgs e)
		{
			// Init clears only the error rows; the warning rows and both backing lists are reset
			// when UpdateErrorList runs.
			if (e.Init)
			{
				errorListBox.Items.Clear();
			}

			if (e.UpdateErrorList)
			{
				UpdateErrorList();
			}
		}
		
		// krypton palette
		private void ApplyPalette()
		{
			IPalette palette = KryptonManager.CurrentGlobalPalette;
			
			if (palette != null)
			{
				BackColor = palette.GetBackColor1(PaletteBackStyle.GridHeaderColumnList, PaletteState.Normal);

				errorListGroupBox.BackColor = palette.GetBackColor1(PaletteBackStyle.GridHeaderColumnList, PaletteState.Normal);
				errorListGroupBox.StateNormal.Content.ShortText.Color1 = palette.GetContentShortTextColor1(PaletteContentStyle.GroupFormTitle, PaletteState.Normal);
				errorListGroupBox.StateNormal.Content.ShortText.Color2 = palette.GetContentShortTextColor2(PaletteContentStyle.GroupFormTitle, PaletteState.Normal);
			}
		}

		private void UpdateErrorList()
		{
			compilerResults = Designer.CompilerResults;

			// Suspends redraw while both lists are emptied and refilled; EndUpdate at the end of
			// the method resumes it.
			errorListBox.BeginUpdate();
			warningListBox.BeginUpdate();

			errorListBox.Items.Clear();
			warningListBox.Items.Clear();
			
			// Cleared together with the rows so that row i and backing item i stay paired.
			errors.Clear();
			warnings.Clear();

			// With no compiler results, both tabs stay empty.
			if (Designer.CompilerResults != null)
			{
				System.CodeDom.Compiler.CompilerError ce;
				for (int i=0; i<compilerResults.Errors.Count; i++)
				{
					ce = compilerResults.Errors[i];
					ErrorInfo err = new ErrorInfo(ce);
					// Each diagnostic is added to its backing list and its row in the same step,
					// which keeps the index mapping used by the double-click handler.
					if (ce.IsWarning)
					{
						warnings.Add(err);
						warningListBox.Items.Add(Language.CurrentLanguage.GetString("Reporting.CommonStrings", "ErrorPattern", 
							"{0} line: {1} column: {2} {3}", err.MemberName, err.Line, err.Column, err.ErrorText));
					}
					else
					{
						errors.Add(err);
						errorListBox.Items.Add(Language.CurrentLanguage.GetString("Reporting.CommonStrings", "ErrorPattern", 
							"{0} line: {1} column: {2} {3}", err.MemberName, err.Line, err.Column, err.ErrorText));
					}
				}
			}
			
			errorListBox.EndUpdate();
			warningListBox.EndUpdate();
		}

		private int GetPosition(System.Windows.Forms.TextBox tb, ErrorInfo err)
		{
			int line = Math.Min(err.Line - 1, tb.Lines.Length - 1);
			int position = 0;
			for (int i = 0; i < line; i++)
				position += tb.Lines[i].Length + 2;
			return position + err.Column;
		}

		/// <summary>
		/// Returns true only when the property path resolves and the user confirms the editor with
		/// OK.
		/// </summary>
		private bool EditScript(ErrorInfo err)
		{
			bool result = false;

			PropertyAccesor pa = PropertyAccesor.CreateAccesor(Designer.Document, err);
			if (pa != null)
			{
				using (IScriptEditorForm frm = ReportingFormFactory.Factory.CreateScriptEditorForm(Designer))
				{
					frm.Title = err.ObjectName + "." + err.PropertyName;
					string oldScript = pa.GetValue() as string;
					frm.ScriptText = oldScript;
					ScriptParserType type;
					// CommonScript is parsed as a class body, names without "Script" as an
					// expression, and other names containing "Script" as a method body.
					if (err.PropertyName == "CommonScript")
					{
						type = ScriptParserType.ClassBody;
					}
					else
					{
						if (err.PropertyName.IndexOf("Script") == -1)
						{
							type = ScriptParserType.Expression;
						}
						else
						{
							type = ScriptParserType.MethodBody;
						}
					}

					ScriptParser scriptParser = new ScriptParser(Designer.Document, type);
					frm.Parser = scriptParser.CreateParser();
					// The editor position is zero-based, so X is column - 1 and Y is line - 1.
					frm.Position = new Point(err.Column - 1, err.Line - 1);

					if (frm.ShowDialog(ParentForm) == DialogResult.OK)
					{
						// rc is null when the object is not a control, for example the document
						// itself.
						ReportControl rc = Designer.Document.ControlByName(err.ObjectName);
						IReportDesignerService srv = Designer;

						// The new value is written before the service is notified, so listeners
						// see the updated property.
						pa.SetValue(frm.ScriptText);

						if (srv != null)
						{
							// Non-script properties of a control are reported as binding changes;
							// everything else is reported as a property change on the control or,
							// without one, on the document.
							if (rc != null && err.PropertyName.IndexOf("Script") == -1)
								srv.ObjectBindingChanged(rc, err.PropertyName, oldScript, frm.ScriptText);
							else
								srv.ObjectPropertyChanged(rc != null ? (object)rc : Designer.Document, err.PropertyName, oldScript, frm.ScriptText);
						}
						
						result = true;

						// Removes the first data binding whose expression is blank; the loop stops
						// at the first match, so one binding at most is removed per edit.
						if (rc != null)
						{
							ReportDataBinding del = null;
							foreach (ReportDataBinding rdb in rc.DataBindings)
								if (rdb.Expression.Trim().Length == 0)
								{
									del = rdb;
									break;
								}
							if (del != null)
								rc.DataBindings.Remove(del);
						}						
					}
				}
			}
			return result;
		}
		#endregion

		#region Event Handlers

		private void errorListBox_DoubleClick(object sender, System.EventArgs e)
		{
			// SelectedIndex is -1 when no row is selected.
			if (errorListBox.SelectedIndex != -1)
			{
				ErrorInfo err = (ErrorInfo)errors[errorListBox.SelectedIndex];
				// Errors raised in a template cannot be edited here, so only a message is shown.
				if (err.TemplateName.Length > 0)
				{
					string str = Language.CurrentLanguage.GetString("Reporting.Designer", "ExternalDocumentErrorPattern", 
						"External error in '{0}' template", err.TemplateName);
					FrameworkFormFactory.Factory.ShowMessage(str, "Script error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}

				// Without a source location there is no property to open.
				if (!err.DefineSource)
				{
					string str = Language.CurrentLanguage.GetString("Reporting.Designer", "CanNotFindFailedScript", "Can not find failed script");
					FrameworkFormFactory.Factory.ShowMessage(str, "Script error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				EditScript(err);
			}
		}

		/// <summary>
		/// Double-clicking a warning does nothing.
		/// </summary>
		private void warningListBox_DoubleClick(object sender, System.EventArgs e)
		{	
		}
		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets a form caption.
		/// </summary>
		[DefaultValue("Error List")]
		public string Caption
		{
			get { return errorListGroupBox.Text; }
			set { errorListGroupBox.Text = value; }
		}
		#endregion

		#region Overrides
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);

			try
			{
				// A localization failure is shown in a message box instead of escaping OnLoad.
				lp.Localize();
			}
			catch (LocalizationException err)
			{
				FrameworkFormFactory.Factory.ShowMessage(err.Message, err.GetType().Name, 
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

		}
		#endregion

		#region ILocalize Members

		/// <summary>
		/// Localize form
		/// </summary>
		public void Localize()
		{
			lp.Localize();
		}
		#endregion

		#region private classes

		/// <summary>
		/// Binds a target object, a PropertyInfo and indexer arguments so the resolved value can be
		/// read and written by reflection.
		/// </summary>
		private class PropertyAccesor 
		{
			object obj;
			System.Reflection.PropertyInfo pi;
			/// <summary>
			/// Empty for plain properties; filled by GetIndex for indexed segments.
			/// </summary>
			object[] indexes = new object[0];

			private PropertyAccesor() {}

			/// <summary>
			/// Resolves the root object (the document if the names match, else a control by name),
			/// then walks each dotted segment of the property name. For "A.B[2]", A is read on the
			/// root and then B[2] on that value. Returns the accessor for the last segment, or null
			/// if any segment fails.
			/// </summary>
			public static PropertyAccesor CreateAccesor(Document doc, ErrorInfo err)
			{
				if (!err.DefineSource)
					return null;

				ReportComponent rc = null;

				if (doc.Name == err.ObjectName)
				{
					rc = doc;
				}
				else
				{
					rc = doc.ControlByName(err.ObjectName);
				}
				
				PropertyAccesor pa = null;

				// rc may be null when no control has the name; CreateOneAccesor then returns null.
				object obj = rc;
				string[] pn = err.PropertyName.Split(new char[] {'.'});
				for (int i = 0; i < pn.Length; i++)
				{
					pa = CreateOneAccesor(obj, pn[i]);
					if (pa == null)
						return pa;
					obj = pa.GetValue();
				}

				return pa;
			}

			private static PropertyAccesor CreateOneAccesor(object obj, string property)
			{
				if (obj == null)
					return null;

				PropertyAccesor pa = new PropertyAccesor();
				pa.obj = obj;
				string pn = GetName(property);
				// For an unknown name GetProperty yields null, so the GetValue below throws and
				// the catch returns null.
				pa.pi = obj.GetType().GetProperty(pn);
				try
				{
					object r = pa.GetValue();

					// For an indexed segment the accessor is re-pointed at the collection's "Item"
					// indexer, chosen by the type of the index value (string or int).
					object [] idx = GetIndex(property);
					if (idx != null)
					{
						pa.obj = r;
						pa.pi = r.GetType().GetProperty("Item", new Type[] {idx[0].GetType()});
						pa.indexes = idx;
					}

					// Reads once more so that a failing indexer read, such as an out-of-range
					// index, ends in the catch instead of returning a broken accessor.
					pa.GetValue();
					return pa;
				}
				catch (Exception e)
				{
					Logger.WriteDebug("Cannot create accessor " + e.ToString());
				}

				return null;
			}

			private static string GetName(string pn)
			{
				int index = pn.IndexOf('[');
				if (index < 0)
					return pn;
				return pn.Substring(0, index);
			}

			private static object[] GetIndex(string pn)
			{
				// Matches the first bracket pair, non-greedily. "Items['x']" gives "'x'", which
				// returns "x"; "Items[3]" returns 3. Without a match the value is empty and null
				// is returned.
				System.Text.RegularExpressions.Regex sr = new System.Text.RegularExpressions.Regex("\\[(.*?)\\]");
				System.Text.RegularExpressions.Match m = sr.Match(pn);
				
				if (m != null && m.Value.Length > 2)
				{
					string str = m.Value.Substring(1, m.Value.Length - 2);
					// A quoted index becomes a string key with its quotes removed; anything else
					// goes to int.Parse, whose exception CreateOneAccesor catches.
					if (str[0] == '\'')
						return new object[] {str.Substring(1, str.Length - 2)};
					return new object[] {int.Parse(str)};
				}

				return null;
			}

			public object GetValue()
			{
				return pi.GetValue(obj, indexes);
			}

			public void SetValue(object value)
			{
				pi.SetValue(obj, value, indexes);
			}
		}

		#endregion
	
	}
}
