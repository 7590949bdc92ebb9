/*
 * Serializes a parameter dictionary, or a list of types, into an XML string with
 * DataContractSerializer. ParametersToString gets the runtime types of the values from
 * GetParametersType and passes them as known types; ParamTypeToString writes each type as a name
 * string before serializing the list.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization;
using System.IO;

namespace GarteTo.Reporting.WinRT.Client.Transport
{
    class TransportUtils
    {
        public static string ParametersToString(Dictionary<string, object> parameters)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                // The values are typed as object, so their runtime types must be supplied as known
                // types, or WriteObject throws for a value type the serializer cannot otherwise
                // resolve.
                DataContractSerializer serializer = new DataContractSerializer(typeof(Dictionary<string, object>), GetParametersType(parameters));
                serializer.WriteObject(ms, parameters);

                // WriteObject leaves the stream at its end, so without rewinding, ReadToEnd would
                // return an empty string.
                ms.Seek(0, SeekOrigin.Begin);
                using (StreamReader sr = new StreamReader(ms))
                {
                    string result = sr.ReadToEnd();
                    byte[] utf8Bytes = System.Text.Encoding.UTF8.GetBytes(result);
                    return System.Text.Encoding.UTF8.GetString(utf8Bytes, 0, utf8Bytes.Length);
                }
            }
        }

        public static string ParamTypeToString(List<Type> listp)
        {
            List<string> d = new List<string>();
            for (int i = 0; i < listp.Count; i++)
            {
                // Each entry is the assembly-qualified name, a '#', then the full name, e.g.
                // "System.Int32, mscorlib, …#System.Int32".
                d.Add(String.Format("{0}#{1}", listp[i].AssemblyQualifiedName, listp[i].FullName));
            }


            using (MemoryStream ms = new MemoryStream())
            {
				DataContractSerializer serializer = new DataContractSerializer(typeof(List<string>), new List<Type> { typeof(List<string>) });
                serializer.WriteObject(ms, d); 
                                
                ms.Seek(0, SeekOrigin.Begin);
                using (StreamReader sr = new StreamReader(ms))
                {
                    string result = sr.ReadToEnd();
                    byte[] utf8Bytes = System.Text.Encoding.UTF8.GetBytes(result);
                    return System.Text.Encoding.UTF8.GetString(utf8Bytes, 0, utf8Bytes.Length);
                }
            }
        }

        public static List<Type> GetParametersType(Dictionary<string, object> parameters)
        {
            List<Type> listp = new List<Type>();

            foreach (KeyValuePair<string, object> entry in parameters)
            {
                // Null values have no runtime type and are skipped; repeated types are kept, one
                // per non-null value.
                if (entry.Value != null)
                {
                    listp.Add(entry.Value.GetType());
                }
            }
            return listp;
        }
    }
}
