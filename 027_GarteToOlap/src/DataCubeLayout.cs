/*
 * Holds the serializable layout of a data cube report: optional header, footer, page header and
 * page footer settings, plus four field collections for the X dimensions, Y dimensions, facts and
 * inactive fields. Every property is a plain get/set over its backing field, marked XSerializable
 * so the layout can be stored and restored as one object.
 */
using GarteTo.Olap.Export;
using GarteTo.Framework.Serialization;
using System.ComponentModel;
using GarteTo.Framework;

namespace GarteTo.Olap
{
    [ExcludeDocumentation]
    public class DataCubeLayout
    {
        
        /// <summary>
        /// Report header settings; null means no header, and DefaultValue(null) marks null as the
        /// default.
        /// </summary>
        private HeadlineSettings header = null;
        [XSerializable]
        [DefaultValue(null)]
        public HeadlineSettings Header
        {
            get { return header; }
            set { header = value; }
        }

        /// <summary>
        /// Report footer settings, null when absent.
        /// </summary>
        private HeadlineSettings footer = null;
        [DefaultValue(null)]
        [XSerializable]
        public HeadlineSettings Footer
        {
            get { return footer; }
            set { footer = value; }
        }

        /// <summary>
        /// Settings for the header repeated per page, null when absent.
        /// </summary>
        private HeadlineSettings pageHeader = null;
        [XSerializable]
        [DefaultValue(null)]
        public HeadlineSettings PageHeader
        {
            get { return pageHeader; }
            set { pageHeader = value; }
        }

        /// <summary>
        /// Settings for the footer repeated per page, null when absent.
        /// </summary>
        private HeadlineSettings pageFooter = null;
        [DefaultValue(null)]
        [XSerializable]
        public HeadlineSettings PageFooter
        {
            get { return pageFooter; }
            set { pageFooter = value; }
        }

        /// <summary>
        /// Starts as an empty collection, so the getter returns a non-null value until a caller
        /// assigns null through the setter.
        /// </summary>
        private FieldsCollection xDimensions = new FieldsCollection();
        [DefaultValue(null)]
        [XSerializable]
        public FieldsCollection XDimensions
        {
            get
            {
                return xDimensions;
            }
            set
            {
                xDimensions = value;
            }
        }

        /// <summary>
        /// Same rule as XDimensions: it starts empty and becomes null only by assignment.
        /// </summary>
        private FieldsCollection yDimensions = new FieldsCollection();
        [DefaultValue(null)]
        [XSerializable]
        public FieldsCollection YDimensions
        {
            get
            {
                return yDimensions;
            }
            set
            {
                yDimensions = value;
            }
        }

        /// <summary>
        /// Starts empty; holds the fields used as facts.
        /// </summary>
        private FieldsCollection facts = new FieldsCollection();
        [DefaultValue(null)]
        [XSerializable]
        public FieldsCollection Facts
        {
            get
            {
                return facts;
            }
            set
            {
                facts = value;
            }
        }

        /// <summary>
        /// Starts empty; serialized as a list separate from the three axis collections.
        /// </summary>
        private FieldsCollection inactiveFields = new FieldsCollection();
        [DefaultValue(null)]
        [XSerializable]
        public FieldsCollection InactiveFields
        {
            get
            {
                return inactiveFields;
            }
            set
            {
                inactiveFields = value;
            }
        }
    }
}
