/*
 * Wraps an integer resolution in a mutable object whose ToString yields just that number, e.g.
 * "96".
 */
namespace GarteTo.Reporting.WPF.Export
{
	internal class ImageResolutionValue
	{
		public ImageResolutionValue(int value)
		{
            ResolutionValue = value;
		}

        public override string ToString()
        {
            return ResolutionValue.ToString();
        }

        public int ResolutionValue { get; set; } 
	}
}
