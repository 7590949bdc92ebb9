/*
 * Global static switches that make the text box export use older padding and line-break handling.
 */
namespace GarteTo.Reporting.Xaml.Export
{
	public static class CompatibilitySettings 
	{
		static CompatibilitySettings()
		{
			UseOldPaddingMechnism = false;
		}

		public static bool UseOldPaddingMechnism { get; set; }

		public static bool UseOldLineBreakProcessing { get; set; }
	}
}
