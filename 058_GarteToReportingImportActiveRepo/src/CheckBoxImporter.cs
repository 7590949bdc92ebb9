/*
 * Imports a check box as a WinFormsControl that hosts a System.Windows.Forms.CheckBox. The
 * DataField and Caption handlers append C# statements to the control's GenerateScript, one line
 * each, instead of setting properties. ToScriptString turns attribute values into quoted string
 * literals for those statements.
 */
using System;
using System.Globalization;
using System.Text;
using GarteTo.Reporting.DOM;

namespace GarteTo.Reporting.Import.ActiveReports.DOMImporter
{
    internal class CheckBoxImporter: CustomControlImporter
    {
        public CheckBoxImporter(ContainerControl container, Importer importer)
            : base(container, importer)
        {
        }

        public override void Prepare()
        {
            base.Prepare();
            // Set after base.Prepare, which is what creates winFormsControl; a ControlType
            // attribute handled later would still overwrite this name.
            winFormsControl.ControlTypeName = "System.Windows.Forms.CheckBox";

            attributeHandlers.Add("DataField", new AttributeHandler(DataFieldHandler));
            attributeHandlers.Add("Caption", new AttributeHandler(CaptionHandler));
        }

        private void DataFieldHandler(string name, string value, ReportComponent component)
        {
            // The statement casts the hosted control and sets Checked from the named field of
            // dataBand1 through Convert.ToBoolean. It embeds winFormsControl.Name as it stands
            // when this attribute is handled.
            winFormsControl.GenerateScript += "(" + winFormsControl.Name + ".Control as System.Windows.Forms.CheckBox).Checked = System.Convert.ToBoolean(dataBand1[" + 
                ToScriptString(value) + "]);" + Environment.NewLine;
        }

        private void CaptionHandler(string name, string value, ReportComponent component)
        {
            winFormsControl.GenerateScript += "(" + winFormsControl.Name + ".Control as System.Windows.Forms.CheckBox).Text = " + 
                ToScriptString(value) + ";" + Environment.NewLine;
        }

        private static string ToScriptString(string value)
        {
            var builder = new StringBuilder("\"");
            foreach (char c in value ?? string.Empty)
            {
                switch (c)
                {
                    case '\\': builder.Append("\\\\"); break;
                    case '"': builder.Append("\\\""); break;
                    case '\r': builder.Append("\\r"); break;
                    case '\n': builder.Append("\\n"); break;
                    case '\t': builder.Append("\\t"); break;
                    default:
                        if (c < 0x20 || c == '\u0085' || c == '\u2028' || c == '\u2029')
                            builder.Append("\\u").Append(((int)c).ToString("x4", CultureInfo.InvariantCulture));
                        else
                            builder.Append(c);
                        break;
                }
            }
            return builder.Append('"').ToString();
        }

    }
}
