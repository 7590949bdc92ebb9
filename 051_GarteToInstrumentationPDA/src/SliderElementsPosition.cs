/*
 * Where slider elements go: none, one side, both, or inside.
 */
namespace GarteTo.InstrumentationPDA {
	public enum SliderElementsPosition {
		None = 0, 
		TopLeft = 1,
		BottomRight = 2, 
		Both = 3,
		Internal = 4
	}
}
