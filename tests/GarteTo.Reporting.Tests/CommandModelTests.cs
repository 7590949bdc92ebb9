using GarteTo.Framework.Drawing;
using GarteTo.Framework.Model.CommandsModel;
using GarteTo.Reporting.DOM;
using Xunit;

namespace GarteTo.Reporting.Tests
{
	/// <summary>
	/// The designer records its changes of report controls as 047's commands.
	/// </summary>
	public class CommandModelTests
	{
		[Fact]
		public void AReportControlsPropertyChangesAreUndoneAndRedoneAsOneStep()
		{
			TextBox box = RenderTests.NewTextBox("title", 0, 1000, 100, "\"Title\"");
			box.Text = "Orders";
			Vector oldLocation = box.Location;
			CommandStack stack = new CommandStack();

			// Both property changes go into one composite command, so a single Undo or Redo
			// reverts or repeats both of them together.
			CompositeCommand move = new CompositeCommand();
			// Each property is set first and then recorded with its new value followed by its old
			// value.
			box.Location = new Vector(300, 200);
			move.Commands.Add(new ChangePropertyCommand(box, "Location", box.Location, oldLocation));
			box.Text = "Orders by region";
			move.Commands.Add(new ChangePropertyCommand(box, "Text", box.Text, "Orders"));
			stack.Add(move);
			Assert.True(stack.IsModified);

			stack.Undo();
			Assert.Equal(oldLocation, box.Location);
			Assert.Equal("Orders", box.Text);
			// Undoing back to where the stack started clears IsModified.
			Assert.False(stack.IsModified);

			stack.Redo();
			Assert.Equal(new Vector(300, 200), box.Location);
			Assert.Equal("Orders by region", box.Text);
		}
	}
}
