using System.Collections;

namespace GarteTo.Framework.Drawing
{
	/// <summary>
	/// The colors of a gradient fill.
	/// </summary>
	public class GradientColorCollection : CollectionBase
	{
		/// <summary>
		/// Gets or sets the color at the index.
		/// </summary>
		public GradientColor this[int index]
		{
			get { return (GradientColor)List[index]; }
			set { List[index] = value; }
		}

		/// <summary>
		/// Adds a color to the end of the collection.
		/// </summary>
		/// <returns>The index of the added color.</returns>
		public int Add(GradientColor color)
		{
			return List.Add(color);
		}

		/// <summary>
		/// Inserts a color at the index.
		/// </summary>
		public void Insert(int index, GradientColor color)
		{
			List.Insert(index, color);
		}

		/// <summary>
		/// Removes the color from the collection.
		/// </summary>
		public void Remove(GradientColor color)
		{
			List.Remove(color);
		}

		/// <summary>
		/// Returns the index of the color, or -1.
		/// </summary>
		public int IndexOf(GradientColor color)
		{
			return List.IndexOf(color);
		}

		/// <exclude/>
		protected override void OnValidate(object value)
		{
			if (!(value is GradientColor))
				throw ExceptionBuilder.InvalidTypeObjectPlaceInCollection(typeof(GradientColor));
		}
	}
}
