using Windows.UI.Xaml;
using Windows.UI.Xaml.Data;

namespace GarteTo.Controls
{
    /// <summary>
    /// XAML child content of this element is assigned to Template.
    /// </summary>
    [Windows.UI.Xaml.Markup.ContentProperty(Name = "Template")]
    public class HierarchicalDataTemplate : DataTemplate
    {
        /// <summary>
        /// Template is a dependency property, so it can be bound or styled; ItemTemplate and
        /// ItemContainerStyle are plain fields.
        /// </summary>
        public static readonly DependencyProperty TemplateProperty = DependencyProperty.Register("Template", typeof(DataTemplate), typeof(HierarchicalDataTemplate), new PropertyMetadata(null));

        private DataTemplate itemTemplate;
        private Style itemContainerStyle;

        /// <summary>
        /// Gets or sets the binding for this data template's items source.
        /// </summary>
        public Binding ItemsSource
        {
            get;
            set;
        }

        /// <summary>
        /// These flags record whether ItemContainerStyle or ItemTemplate was ever assigned, so an
        /// explicit null can be told apart from no value. Once set, they are never cleared.
        /// </summary>
        internal bool IsItemContainerStyleSet
        {
            get;
            private set;
        }

        internal bool IsItemTemplateSet
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets or sets the template that is used to visualize the items of this data template's items source.
        /// </summary>
        public DataTemplate ItemTemplate
        {
            get
            {
                return itemTemplate;
            }
            set
            {
                this.IsItemTemplateSet = true;
                itemTemplate = value;
            }
        }

        /// <summary>
        /// Gets or sets the Style that is applied to the container element generated for this data template's items source.
        /// </summary>
        public Style ItemContainerStyle
        {
            get
            {
                return itemContainerStyle;
            }
            set
            {
                this.IsItemContainerStyleSet = true;
                itemContainerStyle = value;
            }
        }

        /// <summary>
        /// Gets or sets the object that is the root of the DataTemplate.
        /// </summary>
        public DataTemplate Template
        {
            get
            {
                return (DataTemplate)GetValue(TemplateProperty);
            }
            set
            {
                SetValue(TemplateProperty, value);
            }
        }
    }
}
