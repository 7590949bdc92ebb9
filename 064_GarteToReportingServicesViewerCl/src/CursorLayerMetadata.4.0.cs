/*
 * Empty attribute table builder; MetadataRegistration.AddTables instantiates it and merges its
 * table.
 */
#region Using Directives

using Microsoft.Windows.Design.Metadata;

#endregion

namespace GarteTo.ReportingServices.Viewer.Client.VisualStudio.Design
{
	internal class CursorLayerMetadata : AttributeTableBuilder
	{
	}
}
