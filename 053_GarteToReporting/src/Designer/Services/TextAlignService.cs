/*
 * Moves the horizontal part of each selected control's TextAlign to left, center or right and
 * keeps the vertical part (top, middle or bottom). For each control, the current value is read
 * through the PropertyAssignerService with an identity callback, mapped to its new value, and
 * written back through that service into one shared composite command. The composite is registered
 * as a single undo step and the view is refreshed only if it holds at least one command.
 */
namespace GarteTo.Reporting.Designer.Services
{
	internal class TextAlignService
	{
		/// <summary>
		/// assignService is used both to read each value and to add the write to the shared
		/// composite.
		/// </summary>
		public void ApplyAlign(ReportDesigner designer, Direction direction, PropertyAssignerService assignService)
		{
			var command = new GarteTo.Framework.Model.CommandsModel.CompositeCommand();

			// The foreach casts every selection item to ReportControl, so the selection must hold
			// only report controls, or the cast throws.
			foreach (Reporting.DOM.ReportControl control in designer.Selection.Selection)
			{
				// The callback returns the value unchanged, so this only reads the current
				// alignment.
				var result = assignService.GetPropertyValue("TextAlign", typeof(System.Drawing.ContentAlignment), 
							delegate(object oldVal) {return oldVal;}, control);

				// A null result means the control yields no TextAlign, and that control is
				// skipped.
				if (result != null)
				{
					// newAlign starts equal to oldAlign, so it stays the same when the direction
					// already matches or the value is not one of the nine cases.
					System.Drawing.ContentAlignment oldAlign = (System.Drawing.ContentAlignment)result, newAlign = oldAlign;

					// The outer case picks the row and the inner switch picks the column: for
					// example, MiddleLeft with right becomes MiddleRight, and TopCenter with
					// center hits no inner case and stays TopCenter.
					switch (oldAlign)
					{
						case System.Drawing.ContentAlignment.TopLeft:
			
							switch (direction)
							{
								case Direction.left: break;
								case Direction.center: newAlign = System.Drawing.ContentAlignment.TopCenter; break;
								case Direction.right: newAlign = System.Drawing.ContentAlignment.TopRight; break;
							}
							break;

						case System.Drawing.ContentAlignment.TopCenter:

							switch (direction)
							{
								case Direction.left: newAlign = System.Drawing.ContentAlignment.TopLeft; break;
								case Direction.right: newAlign = System.Drawing.ContentAlignment.TopRight; break;
							}
							break;

						case System.Drawing.ContentAlignment.TopRight:
			
							switch (direction)
							{
								case Direction.right: break;
								case Direction.left: newAlign = System.Drawing.ContentAlignment.TopLeft; break;
								case Direction.center: newAlign = System.Drawing.ContentAlignment.TopCenter; break;
							}
							break;

						case System.Drawing.ContentAlignment.MiddleLeft:

							switch (direction)
							{
								case Direction.left: break;
								case Direction.center: newAlign = System.Drawing.ContentAlignment.MiddleCenter; break;
								case Direction.right: newAlign = System.Drawing.ContentAlignment.MiddleRight; break;
							}
							break;

						case System.Drawing.ContentAlignment.MiddleCenter:
			
							switch (direction)
							{
								case Direction.left: newAlign = System.Drawing.ContentAlignment.MiddleLeft; break;
								case Direction.right: newAlign = System.Drawing.ContentAlignment.MiddleRight; break;
							}
							break;

						case System.Drawing.ContentAlignment.MiddleRight:
			
							switch (direction)
							{
								case Direction.right: break;
								case Direction.left: newAlign = System.Drawing.ContentAlignment.MiddleLeft; break;
								case Direction.center: newAlign = System.Drawing.ContentAlignment.MiddleCenter; break;
							}
							break;

						case System.Drawing.ContentAlignment.BottomLeft:
			
							switch (direction)
							{
								case Direction.left: break;
								case Direction.center: newAlign = System.Drawing.ContentAlignment.BottomCenter; break;
								case Direction.right: newAlign = System.Drawing.ContentAlignment.BottomRight; break;
							}
							break;

						case System.Drawing.ContentAlignment.BottomCenter:
			
							switch (direction)
							{
								case Direction.left: newAlign = System.Drawing.ContentAlignment.BottomLeft; break;
								case Direction.right: newAlign = System.Drawing.ContentAlignment.BottomRight; break;
							}
							break;
						
						case System.Drawing.ContentAlignment.BottomRight:
			
							switch (direction)
							{
								case Direction.right: break;
								case Direction.left: newAlign = System.Drawing.ContentAlignment.BottomLeft; break;
								case Direction.center: newAlign = System.Drawing.ContentAlignment.BottomCenter; break;
							}
							break;
					}

					// The write callback discards the old value and returns newAlign, and the
					// change is added to command rather than applied as its own undo step.
					assignService.SetPropertyValue("TextAlign", typeof(System.Drawing.ContentAlignment), delegate(object oldO, object newO) { return newO; },
					designer, newAlign, control, command);
				}
			}

			// Nothing is registered and the view is not refreshed when no write added a command.
			if (command.Commands.Count > 0)
			{
				designer.AddCommand(command);

				designer.UpdateView();
			}
		}

		/// <summary>
		/// The three horizontal positions that ApplyAlign can move text to.
		/// </summary>
		public enum Direction
		{
			left, center, right
		}
	}
}
