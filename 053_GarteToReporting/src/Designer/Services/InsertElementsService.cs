/*
 * Adds a new page, pastes the clipboard onto it, and records both steps as a single undoable
 * composite command. If the paste adds nothing, the whole operation is undone.
 */
using System.Collections.Generic;
using GarteTo.Reporting.DOM;
using GarteTo.Framework.Model.CommandsModel;

namespace GarteTo.Reporting.Designer.Services
{
	internal class InsertElementsService
	{
		public void InsertElementsIntoNewPage(ReportDesigner designer)
		{
			List<Command> commands = new List<Command>();
			ReportControlCollection controlCollection = new ReportControlCollection();


			Page newPage = new Page();
			// The name uses the page count before the add, so a document with 2 pages gets
			// "page2".
			newPage.Name = "page" + designer.Document.Pages.Count.ToString();
			designer.Document.Pages.Add(newPage);
			// Count - 1 is the index of the page just appended.
			commands.Add(new AddCommand(newPage, designer.Document.Pages, designer.Document.Pages.Count - 1));

			commands.Add(new ChangePropertyCommand(designer, "PageNumber", 
				designer.Document.Pages.Count - 1, designer.PageNumber));

//now commands 2 terms

			int count = commands.Count;
			designer.PasteFromClipboard(newPage, -1, commands);
			// This is the number of commands the paste appended; zero means nothing was pasted.
			count = commands.Count - count;
			if (count > 0)
			{
				designer.PageNumber = designer.Document.Pages.Count - 1;

				designer.AddCompositeCommand(commands);
				designer.LayoutBands();
				designer.UpdateView();
			}
			else//nothing! revert all operation
			{
					// The page add and page switch are registered and then undone, which removes
					// the empty page again.
					designer.AddCompositeCommand(commands);
					designer.Undo();//undo;-)

					commands.Clear();
			}
		}
	}
}
