/*
 * Mouse modes: Pan, which is the default value, and four zoom variants.
 */
namespace GarteTo.Reporting.View
{
    public enum MouseMode
	{
		Pan,
		ZoomIn,
		ZoomOut,
		DynamicZoom,
		WindowZoom
	}
}
