/*
 * Contract for a coded parameter that loads itself from XML and saves itself to XML.
 */
using System.Xml;

namespace welsania.param
{
    /// <summary>
    /// Интерфейс параметра
    /// </summary>
    public interface IParameter
    {
        string ParamCode {get;}

        void Read(XmlReader reader);
        void Write(XmlWriter writer);
    }
}
