/*
 * Supplies the design-time attribute table that hides the viewer's client controls from the
 * designer toolbox. Reading the AttributeTable property calls CreateMetadataTable. That method
 * first uses AddTables to find every subclass of AttributeTableBuilder in the executing assembly,
 * create an instance and merge the table it produces. It then registers one callback per control
 * type that attaches ToolboxBrowsableAttribute(false). The result is built fresh on each property
 * read, and no state is shared between calls.
 */
#region Using Directives

using System;
using Microsoft.Windows.Design.Metadata;
using System.Reflection;

#endregion

namespace GarteTo.ReportingServices.Viewer.Client.VisualStudio.Design
{
	/// <summary>
	/// Implements IProvideAttributeTable so the designer host can ask it for metadata; the class
	/// has no fields, so every instance behaves the same.
	/// </summary>
	public class MetadataRegistration : IProvideAttributeTable
	{
		/// <summary>
		/// Builds a new table on every call: merged builder tables first, then the toolbox-hiding
		/// callbacks, and finally the builder is turned into an AttributeTable.
		/// </summary>
		private AttributeTable CreateMetadataTable()
		{
			AttributeTableBuilder builder = new AttributeTableBuilder();
			// Merges tables from builders such as CursorMetadata and CursorLayerMetadata; since
			// those are empty, they add no attributes.
			AddTables(builder);
			// Each callback adds ToolboxBrowsableAttribute(false) to one control type so it does
			// not appear in the toolbox. The delegate body runs when the designer requests that
			// type's attributes, not here. To hide another control, add a block of the same shape
			// naming its type.
			builder.AddCallback(typeof(GarteTo.ReportingServices.Viewer.Client.Cursor), delegate(AttributeCallbackBuilder builderSpecific)
{
   builderSpecific.AddCustomAttributes(new System.Attribute[] { new Microsoft.Windows.Design.ToolboxBrowsableAttribute(false) });
});

builder.AddCallback(typeof(GarteTo.ReportingServices.Viewer.Client.CursorLayer), delegate(AttributeCallbackBuilder builderSpecific)
{
   builderSpecific.AddCustomAttributes(new System.Attribute[] { new Microsoft.Windows.Design.ToolboxBrowsableAttribute(false) });
});

builder.AddCallback(typeof(GarteTo.ReportingServices.Viewer.Client.DateTimeParameterControl), delegate(AttributeCallbackBuilder builderSpecific)
{
   builderSpecific.AddCustomAttributes(new System.Attribute[] { new Microsoft.Windows.Design.ToolboxBrowsableAttribute(false) });
});

builder.AddCallback(typeof(GarteTo.ReportingServices.Viewer.Client.DocumentPresenter), delegate(AttributeCallbackBuilder builderSpecific)
{
   builderSpecific.AddCustomAttributes(new System.Attribute[] { new Microsoft.Windows.Design.ToolboxBrowsableAttribute(false) });
});

builder.AddCallback(typeof(GarteTo.ReportingServices.Viewer.Client.ErrorMessagePresenter), delegate(AttributeCallbackBuilder builderSpecific)
{
   builderSpecific.AddCustomAttributes(new System.Attribute[] { new Microsoft.Windows.Design.ToolboxBrowsableAttribute(false) });
});

builder.AddCallback(typeof(GarteTo.ReportingServices.Viewer.Client.ExportListControl), delegate(AttributeCallbackBuilder builderSpecific)
{
   builderSpecific.AddCustomAttributes(new System.Attribute[] { new Microsoft.Windows.Design.ToolboxBrowsableAttribute(false) });
});

builder.AddCallback(typeof(GarteTo.ReportingServices.Viewer.Client.LoadingPagePresenter), delegate(AttributeCallbackBuilder builderSpecific)
{
   builderSpecific.AddCustomAttributes(new System.Attribute[] { new Microsoft.Windows.Design.ToolboxBrowsableAttribute(false) });
});

builder.AddCallback(typeof(GarteTo.ReportingServices.Viewer.Client.MultiValidValueParameterControl), delegate(AttributeCallbackBuilder builderSpecific)
{
   builderSpecific.AddCustomAttributes(new System.Attribute[] { new Microsoft.Windows.Design.ToolboxBrowsableAttribute(false) });
});

builder.AddCallback(typeof(GarteTo.ReportingServices.Viewer.Client.MultiValueParameterControl), delegate(AttributeCallbackBuilder builderSpecific)
{
   builderSpecific.AddCustomAttributes(new System.Attribute[] { new Microsoft.Windows.Design.ToolboxBrowsableAttribute(false) });
});

builder.AddCallback(typeof(GarteTo.ReportingServices.Viewer.Client.NoReportPresenter), delegate(AttributeCallbackBuilder builderSpecific)
{
   builderSpecific.AddCustomAttributes(new System.Attribute[] { new Microsoft.Windows.Design.ToolboxBrowsableAttribute(false) });
});

builder.AddCallback(typeof(GarteTo.ReportingServices.Viewer.Client.PagePresenter), delegate(AttributeCallbackBuilder builderSpecific)
{
   builderSpecific.AddCustomAttributes(new System.Attribute[] { new Microsoft.Windows.Design.ToolboxBrowsableAttribute(false) });
});

builder.AddCallback(typeof(GarteTo.ReportingServices.Viewer.Client.ParametersPanel), delegate(AttributeCallbackBuilder builderSpecific)
{
   builderSpecific.AddCustomAttributes(new System.Attribute[] { new Microsoft.Windows.Design.ToolboxBrowsableAttribute(false) });
});

builder.AddCallback(typeof(GarteTo.ReportingServices.Viewer.Client.Progress), delegate(AttributeCallbackBuilder builderSpecific)
{
   builderSpecific.AddCustomAttributes(new System.Attribute[] { new Microsoft.Windows.Design.ToolboxBrowsableAttribute(false) });
});

builder.AddCallback(typeof(GarteTo.ReportingServices.Viewer.Client.Select), delegate(AttributeCallbackBuilder builderSpecific)
{
   builderSpecific.AddCustomAttributes(new System.Attribute[] { new Microsoft.Windows.Design.ToolboxBrowsableAttribute(false) });
});

builder.AddCallback(typeof(GarteTo.ReportingServices.Viewer.Client.StringParameterControl), delegate(AttributeCallbackBuilder builderSpecific)
{
   builderSpecific.AddCustomAttributes(new System.Attribute[] { new Microsoft.Windows.Design.ToolboxBrowsableAttribute(false) });
});

builder.AddCallback(typeof(GarteTo.ReportingServices.Viewer.Client.ToggleToolButton), delegate(AttributeCallbackBuilder builderSpecific)
{
   builderSpecific.AddCustomAttributes(new System.Attribute[] { new Microsoft.Windows.Design.ToolboxBrowsableAttribute(false) });
});

builder.AddCallback(typeof(GarteTo.ReportingServices.Viewer.Client.ToolButton), delegate(AttributeCallbackBuilder builderSpecific)
{
   builderSpecific.AddCustomAttributes(new System.Attribute[] { new Microsoft.Windows.Design.ToolboxBrowsableAttribute(false) });
});

builder.AddCallback(typeof(GarteTo.ReportingServices.Viewer.Client.ToolSlider), delegate(AttributeCallbackBuilder builderSpecific)
{
   builderSpecific.AddCustomAttributes(new System.Attribute[] { new Microsoft.Windows.Design.ToolboxBrowsableAttribute(false) });
});

// The entries below follow the same pattern. The list is not sorted, so check for an existing
// entry before adding a type.
builder.AddCallback(typeof(GarteTo.ReportingServices.Viewer.Client.CredentialParameterControl), delegate(AttributeCallbackBuilder builderSpecific)
{
   builderSpecific.AddCustomAttributes(new System.Attribute[] { new Microsoft.Windows.Design.ToolboxBrowsableAttribute(false) });
});

builder.AddCallback(typeof(GarteTo.ReportingServices.Viewer.Client.Separator), delegate(AttributeCallbackBuilder builderSpecific)
{
   builderSpecific.AddCustomAttributes(new System.Attribute[] { new Microsoft.Windows.Design.ToolboxBrowsableAttribute(false) });
});

builder.AddCallback(typeof(GarteTo.ReportingServices.Viewer.Client.SingleValidValueParameterControl), delegate(AttributeCallbackBuilder builderSpecific)
{
   builderSpecific.AddCustomAttributes(new System.Attribute[] { new Microsoft.Windows.Design.ToolboxBrowsableAttribute(false) });
});

builder.AddCallback(typeof(GarteTo.ReportingServices.Viewer.Client.BooleanParameterControl), delegate(AttributeCallbackBuilder builderSpecific)
{
   builderSpecific.AddCustomAttributes(new System.Attribute[] { new Microsoft.Windows.Design.ToolboxBrowsableAttribute(false) });
});

builder.AddCallback(typeof(GarteTo.ReportingServices.Viewer.Client.ToolBalloon), delegate(AttributeCallbackBuilder builderSpecific)
{
   builderSpecific.AddCustomAttributes(new System.Attribute[] { new Microsoft.Windows.Design.ToolboxBrowsableAttribute(false) });
});

			// CreateTable turns the collected tables and callbacks into the table that the
			// AttributeTable getter returns.
			return builder.CreateTable();
		}

		/// <summary>
		/// Finds builders by reflection instead of from a fixed list, so a new
		/// AttributeTableBuilder subclass in this assembly is picked up without editing this class.
		/// </summary>
		private static void AddTables(AttributeTableBuilder builder)
		{
			// GetExecutingAssembly is the assembly containing this code, so only builders compiled
			// alongside it are scanned.
			Assembly asm = System.Reflection.Assembly.GetExecutingAssembly();

			// IsSubclassOf excludes AttributeTableBuilder itself, and it excludes
			// MetadataRegistration, which only implements the interface, so the scan never
			// re-enters this class.
			foreach (Type type in asm.GetTypes())
				if (type.IsSubclassOf(typeof(AttributeTableBuilder)))
				{
					// Any exception from creating a builder or its table is swallowed, for example
					// for an abstract type or one without a public parameterless constructor; that
					// type then adds nothing.
					try
					{
						AttributeTableBuilder tableBuilder = (AttributeTableBuilder)Activator.CreateInstance(type);
						// AddTable merges this builder's attributes into the outer builder; this
						// happens before any callback is registered.
						builder.AddTable(tableBuilder.CreateTable());
					}
					catch (Exception)
					{ }
				}
		}

		/// <summary>
		/// Not cached: every read rebuilds and re-scans, so two reads give two separate tables.
		/// </summary>
		public AttributeTable AttributeTable
		{
			get
			{
				return CreateMetadataTable();
			}
		}
	}
}
