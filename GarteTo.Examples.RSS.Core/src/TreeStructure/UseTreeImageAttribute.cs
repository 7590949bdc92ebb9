using System;

namespace GarteTo.Examples.RSS.Core.TreeStructure
{
	/// <summary>
	/// Names the image the catalogue shows beside the sample control it marks.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class UseTreeImageAttribute : Attribute
	{
		private TreeImages image;

		public UseTreeImageAttribute(TreeImages image)
		{
			this.image = image;
		}

		public TreeImages Image
		{
			get { return image; }
		}

	}
}
