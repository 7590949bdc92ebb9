/*
 * Holds a report name and its parameter dictionary. The two string properties are recomputed from
 * Parameters through TransportUtils on every read and are not cached, so changing the dictionary
 * changes what they return.
 */
namespace GarteTo.Reporting.WinRT.Client.Transport
{
    using System.Collections.Generic;
    using ParamType = System.Collections.Generic.List<System.Type>;
    
    public class FullRequestParameters
    {
        public Dictionary<string, object> Parameters { get; set; }
        public string ParametersString 
        { 
            get 
            { 
                return TransportUtils.ParametersToString(Parameters);
            } 
        }
        
        public string ParametersTypeString
        {
            get
            {
                // ParamType is the alias for List<Type> declared in the using directives above.
                ParamType paramsType = TransportUtils.GetParametersType(Parameters);
                return TransportUtils.ParamTypeToString(paramsType);
            }
        }

        public string ReportName { get; set; }
    }
}
