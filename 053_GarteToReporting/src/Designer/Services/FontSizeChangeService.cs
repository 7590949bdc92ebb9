using System;

namespace GarteTo.Reporting.Designer.Services
{
	using GarteTo.Framework.Drawing;
	using GarteTo.Framework.Model.CommandsModel;
	using GarteTo.Reporting.DOM;

	/// <summary>
	/// Represents a service for font size change operation.
	/// </summary>
	internal class FontSizeChangeService
	{
		/// <summary>
		/// Represents a type of the font change.
		/// </summary>
		public enum FontChangeType
		{
			/// <summary>
			/// Changes a font size by one unit.
			/// </summary>
			ChangeByOneUnit,

			//Uses a standart font table
			UseStandartTable,
		}

		/// <summary>
		/// Defines possible font change directions.
		/// </summary>
		public enum Direction
		{
			/// <summary>
			/// Increases a font size.
			/// </summary>
			Increase,
			
			/// <summary>
			/// Decreases a front size.
			/// </summary>
			Decrease
		}

		/// <summary>
		/// Sizes must stay in ascending order, because stepping moves one index up or down.
		/// </summary>
		private int[] fontTable = 
			new int[16]{8, 9, 10, 11, 12, 14, 16, 18, 20, 22, 24, 26, 28, 36, 48, 72};

		/// <summary>
		/// Returns the first index on a tie, since only a strictly smaller distance replaces it;
		/// returns -1 for an empty array.
		/// </summary>
		private int FindNearestArrayElementIndex(int[] arr, double element)
		{
			int index = -1;
			double distance = double.MaxValue;
			for (int i = 0; i < arr.Length; ++i)
				if (Math.Abs(arr[i] - element) < distance)
				{
					index = i;
					distance = Math.Abs(arr[i] - element);
				}

			return index;
		}
		
		private double NextFont(FontChangeType changeType, Direction direction, double size)
		{
			switch (changeType)
			{
				// Plain step with no lower bound, so 1 decreased gives 0 and further steps go
				// negative.
				case FontChangeType.ChangeByOneUnit:
					if (direction == Direction.Increase)
						size++;
					else
						size--;
					break;
				case FontChangeType.UseStandartTable:
				{
					// The size snaps to the nearest table entry before stepping, so 13.5 stepped
					// up becomes 16, not 14.5.
					int index = this.FindNearestArrayElementIndex(this.fontTable, size);
					if (direction == Direction.Decrease)
					{
						// At the smallest entry the size stays at 8 instead of running past the
						// table.
						if (index > 0)
							index--;
						size = this.fontTable[index];
					}
					else
					{
						// At the largest entry the size stays at 72.
						if (index + 1 < this.fontTable.Length)
							index++;
						size = this.fontTable[index];
					}
					break;
				}
			}
			return size;
		}

		private static ReportDesigner.GetOldValueMethod
			getOldValueMethod =
			delegate (object old)
			{
				// The stored value must be a FontDescriptor, or the cast throws.
				return ((FontDescriptor)old).Size;
			};

		private static ReportDesigner.GetNewValueMethod
			getNewValueMethod =
			delegate (object oldO, object newO)
			{
				FontDescriptor oldDescriptor = (FontDescriptor)oldO;
				// A copy is changed so the old descriptor stays intact for undo.
				FontDescriptor newDescriptor = new FontDescriptor(oldDescriptor);
				newDescriptor.Size = Convert.ToDouble(newO);
				return newDescriptor;
			};

		/// <summary>
		/// Applies a font change to the selected controls.
		/// </summary>
		/// <param name="designer">Report designer.</param>
		/// <param name="changeType">Defines a way how to font will be changed.</param>
		/// <param name="direction">Defines a way how all controls fonts will be changed.</param>
		public void ApplyFontSizeChange(
			ReportDesigner designer,
			FontChangeType changeType,
			Direction direction,
			PropertyAssignerService assignerService)
		{
			designer.GetSelectionMergablePropertyValue(
				11,
				"Font",
				typeof(FontDescriptor),
				"Size",
				typeof(double));

			// All changes go into one composite so a single undo restores every selected control.
			CompositeCommand compositeCommand = new CompositeCommand();

			foreach (ReportControl ctrl in designer.Selection.Selection)
			{
				object propertyValue = assignerService.GetPropertyValue("Font", typeof(FontDescriptor), getOldValueMethod, ctrl);
				// Controls whose font value comes back null are skipped.
				if (propertyValue != null)
				{
					double newSize = Convert.ToDouble(propertyValue);

					newSize = this.NextFont(changeType, direction, newSize);

					assignerService.SetPropertyValue("Font", typeof(FontDescriptor), getNewValueMethod, designer, newSize, ctrl, compositeCommand);
				}
			}

			// Nothing is added to history or redrawn when no control changed.
			if (compositeCommand.Commands.Count > 0)
			{
				designer.AddCommand(compositeCommand);
				designer.UpdateView();
			}
		}
	}
}
