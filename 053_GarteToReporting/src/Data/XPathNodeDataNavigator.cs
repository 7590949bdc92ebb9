using System;
using System.Xml.XPath;
using System.Xml.Xsl;

namespace GarteTo.Reporting.Data
{
    /// <summary>
    /// Exposes the nodes of an XPath node iterator as records. A field name is resolved against the
    /// current node, in this order: the node's own text, an attribute, then child elements. Nodes
    /// have no generic child navigators, so nested data is reached only by field name.
    /// </summary>
    public class XPathNodeDataNavigator : ListNavigator
    {
        #region INIT/DISPOSE
        public XPathNodeDataNavigator(XPathNodeIterator nodeIterator)
            : base(nodeIterator)
        {
        }
        #endregion

        #region METHODS OVERLOADING
        public override DataNavigator GetFieldNavigator(string name)
        {
            // A record that is not an XPathNavigator becomes null here, so the lookup yields a
            // NullNavigator.
            XPathNavigator nodeNavigatorValue = this.ValidRecord as XPathNavigator;
            return GetRecordFieldValue(nodeNavigatorValue, name);
        }
        public static DataNavigator GetRecordFieldValue(XPathNavigator nodeNavigator, string name)
        {
            DataNavigator result = null;
            if (nodeNavigator != null)
            {
                string nodeValue = null;
                // The reserved name "GetText()" returns the node's text value, and that value is
                // used even when it is empty.
                if (name == "GetText()")
                {
                    nodeValue = nodeNavigator.Value;
                }
                else
                {
                    // Only attributes in the empty namespace are matched.
                    nodeValue = nodeNavigator.GetAttribute(name, string.Empty);
                }

                // An empty attribute value is treated as missing and falls through to
                // child elements.
                if (!String.IsNullOrEmpty(nodeValue) || name == "GetText()")
                {
                    result = new SingleObjectDataNavigator(nodeValue);
                }
                else
                {

                    // Here the name is matched against child elements in the empty namespace. For
                    // example, for a row element with two item child elements, the name "item"
                    // gives a navigator over both of them.
                    XPathNodeIterator nodeIterator = nodeNavigator.SelectChildren(name, string.Empty);
                    if (nodeIterator == null || nodeIterator.Count == 0 )
                    {
                        // When no attribute and no child element matches, the lookup throws
                        // instead of returning a null navigator.
                        throw ReportingExceptionBuilder.CanNotFindField(name);
                    }
                    result = new XPathNodeDataNavigator(nodeIterator);                    
                }
            }
            else
            {
                result = new NullNavigator();
            }

            return result; 

        }
        public override DataNavigator[] GetChildNavigators()
        {
            return new DataNavigator[0];
        }
        #endregion
    }
}
