/*
 * One report parameter, listed in ReportParametersModel and sent in LoadDocumentInfoRequest; its
 * name, value, type and default value are all strings.
 */
using System.Runtime.CompilerServices;

namespace GarteTo.Reporting.WebViewer.Model
{
    public class ParameterModel
    {
        [PreserveCase]
        public string Name;
        [PreserveCase]
        public string Value;
        [PreserveCase]
        public string Type;
        [PreserveCase]
        public string DefaultValue;
    }
}
