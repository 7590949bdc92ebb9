using System;
using GarteTo.Framework.Model.CommandsModel;
using Xunit;

namespace GarteTo.Framework.Model.Tests
{
	public class CommandTests
	{
		public class Target
		{
			private string name = "a";
			public string Name
			{
				get { return name; }
				set { name = value; }
			}
		}

		[Fact]
		public void PropertyChangeIsUndoneAndRedone()
		{
			Target target = new Target();
			CommandStack stack = new CommandStack();
			// The property is changed first; the command records the new value and then the old
			// one.
			target.Name = "b";
			stack.Add(new ChangePropertyCommand(target, "Name", "b", "a"));

			stack.Undo();
			Assert.Equal("a", target.Name);
			Assert.False(stack.CanUndo());
			stack.Redo();
			Assert.Equal("b", target.Name);
			Assert.False(stack.CanRedo());
			Assert.Throws<InvalidOperationException>(() => stack.Redo());
		}

		[Fact]
		public void GroupUndoesInReverseOrderAndNewCommandDropsRedo()
		{
			Target target = new Target();
			CommandStack stack = new CommandStack();
			// Save marks the unmodified point, and undoing back to it clears IsModified.
			stack.Save();
			CompositeCommand group = new CompositeCommand();
			target.Name = "b";
			group.Commands.Add(new ChangePropertyCommand(target, "Name", "b", "a"));
			target.Name = "c";
			group.Commands.Add(new ChangePropertyCommand(target, "Name", "c", "b"));
			stack.Add(group);
			Assert.True(stack.IsModified);

			// The group is undone in reverse order, c back to b and then b back to a, ending at
			// "a".
			stack.Undo();
			Assert.Equal("a", target.Name);
			Assert.False(stack.IsModified);

			target.Name = "d";
			stack.Add(new ChangePropertyCommand(target, "Name", "d", "a"));
			Assert.False(stack.CanRedo());
			stack.Undo();
			Assert.Equal("a", target.Name);
			// The undone group was dropped from redo by the new command, so nothing is left to
			// undo.
			Assert.Throws<InvalidOperationException>(() => stack.Undo());
		}

		[Fact]
		public void MovedItemReturnsToItsPlaceOnUndo()
		{
			System.Collections.ArrayList list = new System.Collections.ArrayList(new string[] { "a", "b", "c" });
			// The list is moved first, then the move is recorded; Undo reverses it by removing at
			// 2 and inserting at 0.
			list.Remove("a");
			list.Insert(2, "a");
			CompositeCommand move = new CompositeCommand();
			move.Commands.Add(new DeleteCommand("a", list, 0));
			move.Commands.Add(new AddCommand("a", list, 2));

			move.Undo();
			Assert.Equal(new object[] { "a", "b", "c" }, list.ToArray());
			move.Redo();
			Assert.Equal(new object[] { "b", "c", "a" }, list.ToArray());
		}
	}
}
