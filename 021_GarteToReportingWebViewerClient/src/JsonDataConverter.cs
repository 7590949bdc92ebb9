/*
 * Unwraps a DClass whose d field is non-null and returns that inner value; any other value, null
 * included, is returned unchanged.
 */
namespace GarteTo.Reporting.WebViewer.Client
{
    public class DClass
    {
        public object d;
    }

    public static class JsonDataConverter
    {
        public static object GetData(object dataObject)
        {
            var data = dataObject as DClass;
            if (data != null && data.d != null)
                return data.d;
            else
                return dataObject;
        }
    }
}
