/*
 * Print rotation and scaling modes; ScaleToFitMode.Auto combines both fit flags.
 */
namespace GarteTo.Reporting.Silverlight.Client.Printing {
	public enum AutoRotateMode {
		NoRotate,
		AlwaysRotate,
		Auto = 3
	}
	public enum ScaleToFitMode {
		None,
		ShrinkToFit,
		ExpandToFit,
		Auto = ShrinkToFit | ExpandToFit
	}
}
