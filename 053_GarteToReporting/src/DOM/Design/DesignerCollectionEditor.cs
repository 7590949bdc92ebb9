/*
 * Swaps an edited list into the original collection and records every removal and addition as one
 * composite command for the report designer service.
 */
namespace GarteTo.Reporting.DOM.Design
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using GarteTo.Reporting.Designer;
	using GarteTo.Framework.Model.CommandsModel;
	using System.Windows.Forms;
	public class DesignerCollectionEditor : GarteTo.Framework.Windows.Forms.Design.CollectionEditor
	{
		public override void OnCollectionChanged(ITypeDescriptorContext context, IServiceProvider provider, IList originalCollection, IList newCollection)
		{
			CompositeCommand command = new CompositeCommand();
			// The count is cached first because each removal shrinks the list.
			int clearCount = originalCollection.Count;
			for ( int i = 0; i < clearCount; i++ ) 
			{
				// Always index 0, since each removal shifts the remaining items down.
				command.Commands.Add(new DeleteCommand(originalCollection[0], originalCollection, 0));
				originalCollection.RemoveAt(0);
			}
			for ( int i = 0; i < newCollection.Count; i++ ) 
			{
				originalCollection.Add(newCollection[i]);
                // The list was emptied above, so i is the item's position in it.
                command.Commands.Add(new AddCommand(newCollection[i], originalCollection, i));
			}
			IReportDesignerService service = (IReportDesignerService)provider.GetService(typeof(IReportDesignerService));
			// Without the service, the changes still apply but no command is recorded.
			if ( service != null )
			{
				service.AddCommand(command);
			}
		}
	}
}
