/*
 * Supplies design-time metadata to the WPF designer framework without putting attributes on the
 * control classes themselves. Register adds one attribute table to MetadataStore. CustomAttributes
 * builds that table lazily through CustomMetadataBuilder, whose constructor queues per-type
 * callbacks. Both static fields are shared by every MetadataRegistration instance, so the table is
 * built and registered once per process, whichever instance calls Register.
 */
using System;
using Microsoft.Windows.Design.Metadata;
using Microsoft.Windows.Design;
using GarteTo.ReportingServices.Viewer.Client;

namespace GarteTo.ReportingServices.Viewer.Client.VisualStudio.Design
{
    public class MetadataRegistration: IRegisterMetadata
    {
        /// <summary>
        /// Static, so a second instance's Register call skips adding the same table again.
        /// </summary>
        static bool _initialized;
        static AttributeTable _customAttributes;

        public void Register()
        {
            if (!_initialized)
            {
                // Reading CustomAttributes here triggers building the table on first use.
                MetadataStore.AddAttributeTable(CustomAttributes);
                _initialized = true;
            }
        }

        public static AttributeTable CustomAttributes
        {
            get
            {
                // Built on first access only; later reads return the same AttributeTable instance.
                if (_customAttributes == null)
                {
                    _customAttributes = new CustomMetadataBuilder().CreateTable();
                }
                return _customAttributes;
            }
        }
    }

    internal class CustomMetadataBuilder : AttributeTableBuilder
    {
        public CustomMetadataBuilder()
        {
            // ToolboxBrowsableAttribute(false) hides these internal building-block controls from
            // the designer toolbox. Only ReportViewer, at the end of the list, is left visible,
            // and it receives a description instead.
            AddTypeAttributes(typeof(Cursor), new ToolboxBrowsableAttribute(false));
            AddTypeAttributes(typeof(CursorLayer), new ToolboxBrowsableAttribute(false));
            AddTypeAttributes(typeof(DateTimeParameterControl), new ToolboxBrowsableAttribute(false));
            AddTypeAttributes(typeof(DocumentPresenter), new ToolboxBrowsableAttribute(false));
            AddTypeAttributes(typeof(ErrorMessagePresenter), new ToolboxBrowsableAttribute(false));
            AddTypeAttributes(typeof(ExportListControl), new ToolboxBrowsableAttribute(false));
            AddTypeAttributes(typeof(LoadingPagePresenter), new ToolboxBrowsableAttribute(false));
            AddTypeAttributes(typeof(MultiValidValueParameterControl), new ToolboxBrowsableAttribute(false));
            AddTypeAttributes(typeof(MultiValueParameterControl), new ToolboxBrowsableAttribute(false));
            AddTypeAttributes(typeof(NoReportPresenter), new ToolboxBrowsableAttribute(false));
            AddTypeAttributes(typeof(PagePresenter), new ToolboxBrowsableAttribute(false));
            AddTypeAttributes(typeof(ParametersPanel), new ToolboxBrowsableAttribute(false));
            AddTypeAttributes(typeof(Progress), new ToolboxBrowsableAttribute(false));
            AddTypeAttributes(typeof(Select), new ToolboxBrowsableAttribute(false));
            AddTypeAttributes(typeof(StringParameterControl), new ToolboxBrowsableAttribute(false));
            AddTypeAttributes(typeof(ToggleToolButton), new ToolboxBrowsableAttribute(false));
            AddTypeAttributes(typeof(ToolButton), new ToolboxBrowsableAttribute(false));
            AddTypeAttributes(typeof(ToolSlider), new ToolboxBrowsableAttribute(false));
            AddTypeAttributes(typeof(CredentialParameterControl), new ToolboxBrowsableAttribute(false));
            AddTypeAttributes(typeof(Separator), new ToolboxBrowsableAttribute(false));
            AddTypeAttributes(typeof(SingleValidValueParameterControl), new ToolboxBrowsableAttribute(false));
            AddTypeAttributes(typeof(BooleanParameterControl), new ToolboxBrowsableAttribute(false));
            AddTypeAttributes(typeof(ToolBalloon), new ToolboxBrowsableAttribute(false));
            AddTypeAttributes(typeof(ReportViewer), new System.ComponentModel.DescriptionAttribute("Fabrikam ReportViewer control."));
        }

        /// <summary>
        /// AddCallback stores the delegate rather than applying attributes immediately. The
        /// captured attribs array is added when the table is created and the designer asks for this
        /// type's metadata.
        /// </summary>
        void AddTypeAttributes(Type type, params Attribute[] attribs)
        {
            AddCallback(type, delegate (AttributeCallbackBuilder builder)
            {
                builder.AddCustomAttributes(attribs);
            });
        }

        /// <summary>
        /// Same deferred pattern as AddTypeAttributes, but the attributes target the member named
        /// memberName on the type rather than the type itself.
        /// </summary>
        void AddMemberAttributes(Type type, string memberName, params Attribute[] attribs)
        {
            AddCallback(type, delegate (AttributeCallbackBuilder builder)
            {
                builder.AddCustomAttributes(memberName, attribs);
            });
        }
    }
}
