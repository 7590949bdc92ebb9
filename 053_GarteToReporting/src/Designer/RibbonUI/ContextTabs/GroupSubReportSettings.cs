/*
 * Builds the ribbon group for sub-report settings, shown only when the selected type exposes
 * Shift, Parameters and TemplateName properties. The group holds a Parameters button that opens a
 * collection editor, plus a template name combo box and a numeric Shift box, each paired with a
 * label in a two-column layout. Update reads each property through GetOnlyPropertyValue under
 * componentInit and falls back when isOnlyValue comes back false: Shift shows 0, the button is
 * disabled and the name is empty. User edits flow back through SaveValue; Shift is shown in the
 * document's metric unit and stored in the internal unit.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Drawing.Design;
using ComponentFactory.Krypton.Ribbon;
using ComponentFactory.Krypton.Toolkit;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.ComponentModel;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.DOM.Design;
using GarteTo.Reporting.Windows.Forms;
using System.Windows.Forms;
using GarteTo.Framework.Model.CommandsModel;
using GarteTo.Reporting.Components;
using System.Collections.Specialized;
using System.Windows.Forms.Design;
using GarteTo.Reporting.Designer.RibbonUI.ActionBinds;

namespace GarteTo.Reporting.Designer.RibbonUI.ContextTabs
{
    class GroupSubReportSettings : GroupBase
    {
       
        KryptonRibbonGroupNumericUpDown _udShift;
        KryptonRibbonGroupComboBox _cbTemplateName;
        KryptonRibbonGroupButton _btParameters;

             
        /// <summary>
        /// The Shift value last shown in the box, in the document's metric unit.
        /// </summary>
        double _shift;
        /// <summary>
        /// Template name typed into or loaded into the combo box. Typing only updates this field;
        /// it is saved on selection change, Enter or loss of focus.
        /// </summary>
        string _templateName;

        /// <summary>
        /// Property names that Create checks for and that the handlers read or write.
        /// </summary>
        string propertyShift = "Shift";
        string propertyParameters = "Parameters";
        string propertyTemplateName = "TemplateName";

        SubReportParameterCollection _parameters = new SubReportParameterCollection();

        /// <summary>
        /// ReportDesigner и тип объекта
        /// </summary>
        /// <param name="designer">designer</param>
        /// <param name="type">Type</param>
        public GroupSubReportSettings(ReportDesigner designer, Type type)
            : base(designer, type)
        {
        }
        /// <summary>
        /// Returns null, so no group is shown, unless the type has all three properties.
        /// </summary>
        protected override KryptonRibbonGroup Create()
        {
            KryptonRibbonGroup group = null;

            if (HasProperty(propertyShift) && HasProperty(propertyParameters)
                && HasProperty(propertyTemplateName))
            {
                group = new KryptonRibbonGroup();
                group.KeyTipGroup = "S";
                group.Image = RibbonResources.InsertSubReport16;
                Localizer.Add(group, "SubReportSettings", "TextLine1", "SubReport");
                Localizer.Add(group, "SubReportSettings", "TextLine2", "Settings");
                group.DialogBoxLauncher = false;


                KryptonRibbonGroupTriple triple = new KryptonRibbonGroupTriple();
                // Only the maximum size is limited to Medium here, whereas the Styles group pins
                // both the minimum and the maximum.
                triple.MaximumSize = GroupItemSize.Medium;

                group.Items.Add(triple);

                _btParameters = new KryptonRibbonGroupButton();
                _btParameters.KeyTip = "SP";
                Localizer.Add(_btParameters, "SubReportSettings.Parameters", "TextLine1", "Parameters");
                Localizer.Add(_btParameters, "SubReportSettings.Parameters", "TextLine2", "");
                Localizer.Add(_btParameters, "SubReportSettings.Parameters", "ToolTipBody", "Parameters");
                _btParameters.ImageLarge = RibbonResources.Parameters32;
                _btParameters.ImageSmall = RibbonResources.Parameters16;
                _btParameters.Click += new EventHandler(_btParameters_Click);
                triple.Items.Add(_btParameters);

                group.Items.Add(new KryptonRibbonGroupSeparator());
                
                // Two line columns follow, with labels in the first and editors in the second in
                // the same order, so Template Name sits beside the combo box and Shift beside the
                // numeric box.
                KryptonRibbonGroupLines lines = new KryptonRibbonGroupLines();
                group.Items.Add(lines);


                KryptonRibbonGroupLabel item = new KryptonRibbonGroupLabel();
                Localizer.Add(item, "SubReportSettings.TemplateName", "TextLine1", "Template");
                Localizer.Add(item, "SubReportSettings.TemplateName", "TextLine2", "Name");
                Localizer.Add(item, "SubReportSettings.TemplateName", "ToolTipBody", "Template Name");
                lines.Items.Add(item);

                item = new KryptonRibbonGroupLabel();
                Localizer.Add(item, "SubReportSettings.Shift", "TextLine1", "Shift");
                Localizer.Add(item, "SubReportSettings.Shift", "TextLine2", "");
                Localizer.Add(item, "SubReportSettings.Shift", "ToolTipBody", "Shift");
                lines.Items.Add(item);

                lines = new KryptonRibbonGroupLines();
                group.Items.Add(lines);

                _cbTemplateName = new KryptonRibbonGroupComboBox();
                _cbTemplateName.KeyTip = "ST";
                _cbTemplateName.TextUpdate += new EventHandler(_cbTemplateName_TextUpdate);
                _cbTemplateName.KeyUp += new KeyEventHandler(_cbTemplateName_KeyUp);
                _cbTemplateName.LostFocus += new EventHandler(_cbTemplateName_LostFocus);
                _cbTemplateName.SelectedIndexChanged += new EventHandler(_cbTemplateName_SelectedIndexChanged);
                lines.Items.Add(_cbTemplateName);

                _udShift = new KryptonRibbonGroupNumericUpDown();
                _udShift.KeyTip = "SH";
                // The upper bound is int.MaxValue; the box steps by 0.1 and shows three decimal
                // places.
                _udShift.Maximum = int.MaxValue;
                _udShift.Increment = 0.1M;
                _udShift.DecimalPlaces = 3;
                _udShift.ValueChanged += new EventHandler(_udShift_ValueChanged);

                
                lines.Items.Add(_udShift);
            }

            return group;
        }

        /// <summary>
        /// Opens the designer collection editor on the selection's Parameters value, using a
        /// service provider built from the property descriptor, the designer and the primary
        /// selected object.
        /// </summary>
        void _btParameters_Click(object sender, EventArgs e)
        {
            PropertyDescriptor prop = GetPropertyDescriptor(propertyParameters);
            
            object _target = _designer.Selection.SelectedObject;
            EditorContextServiceProvider serviceProvider = new EditorContextServiceProvider(prop, null, _designer, _target);

            DesignerCollectionEditor editor = new DesignerCollectionEditor();
         

            bool isOnlyValue = true;
            // isOnlyValue is only an out value here; the collection editor receives whatever
            // value comes back.
            object currentParameters = GetOnlyPropertyValue(propertyParameters, out isOnlyValue);
            editor.EditValue(serviceProvider, serviceProvider, currentParameters);
        }

        /// <summary>
        /// Selecting a list entry saves it at once as TemplateName, then writes the name back into
        /// the box with componentInit raised.
        /// </summary>
        void _cbTemplateName_SelectedIndexChanged(object sender, EventArgs e)
        {
            _templateName = _cbTemplateName.Text;
            SaveValue(propertyTemplateName, _templateName);

            componentInit = true;
            _cbTemplateName.Text = _templateName;
            componentInit = false;
        }

        /// <summary>
        /// Saves whatever the field holds, which is the value Update loaded if the user has typed
        /// nothing since.
        /// </summary>
        void _cbTemplateName_LostFocus(object sender, EventArgs e)
        {
            SaveValue(propertyTemplateName, _templateName);
        }

        /// <summary>
        /// Enter saves the typed name and returns focus to the designer surface.
        /// </summary>
        void _cbTemplateName_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                SaveValue(propertyTemplateName, _templateName);
                _designer.Focus();
            }
        }

        void _cbTemplateName_TextUpdate(object sender, EventArgs e)
        {
            _templateName = _cbTemplateName.Text;
        }


        /// <summary>
        /// Refills the combo list from the designer's report source; if there is no source, the
        /// list is left empty.
        /// </summary>
        private void UpdateTemplateNameList()
        {
            _cbTemplateName.Items.Clear();

            IEditableTemplateSource source = ((IReportDesignerService)_designer).ReportSource;

            if (source != null)
            {
                StringCollection names = source.GetAvailableTemplateNames();

                foreach (string str in names)
                {
                    // Empty names and the name of the report being edited are skipped, so that
                    // report is not offered as its own template.
                    if (str.Length > 0 && str != source.ReportName)
                        _cbTemplateName.Items.Add(str);
                }
            }
        }


        /// <summary>
        /// The box shows the document's metric unit, so the value is converted to the internal unit
        /// before SaveValue; this is the reverse of the conversion in Update.
        /// </summary>
        void _udShift_ValueChanged(object sender, EventArgs e)
        {
            _shift = Convert.ToDouble(_udShift.Value);
            SaveValue(propertyShift,
                GarteTo.Framework.Drawing.Unit.Convert(
                    Convert.ToDouble(_udShift.Value), 
                    _designer.Document.MetricUnit, Unit.InternalUnit));
        }

        public override void Update()
        {
            // componentInit stays raised while the controls are filled and is cleared at the end.
            componentInit = true;
      
            bool isOnlyValue = false;
            object value = GetOnlyPropertyValue(propertyShift, out isOnlyValue);

            // When isOnlyValue is false, the box shows 0 rather than the shift of any one object.
            if (isOnlyValue)
            {
                _shift = Unit.Convert(
                    (double)value, 
                    Unit.InternalUnit, _designer.Document.MetricUnit);
            }
            else
            {
                _shift = 0;
            }
            _udShift.Value = (decimal)_shift;
            

            isOnlyValue = false;
            value = GetOnlyPropertyValue(propertyParameters, out isOnlyValue);

            if (isOnlyValue)
            {
                // The collection is cached and the button is enabled only when
                // GetOnlyPropertyValue reports a single value.
                _parameters = (SubReportParameterCollection)value;
                _btParameters.Enabled = true;
            }
            else
            {
                // Disabled here; the branch above enables it again when a common value exists.
                _btParameters.Enabled = false;
            }

            isOnlyValue = false;
            value = GetOnlyPropertyValue(propertyTemplateName, out isOnlyValue);
            // The name falls back to an empty string when isOnlyValue is false.
            if (isOnlyValue)
            {
                _templateName = (string)value;
            }
            else
            {
                _templateName = "";
            }
            _cbTemplateName.Text = _templateName;

            // The list is refilled on every Update, so it reflects the templates the report source
            // currently offers.
            UpdateTemplateNameList();
            componentInit = false;
        }
    }
}
