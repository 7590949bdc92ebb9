/*
 * Six trimming modes, from none to three ellipsis variants.
 */
namespace GarteTo.Reporting.Silverlight.Client.Extenders {
	public enum StringTrimming {
		None,
		Character,
		Word,
		EllipsisCharacter,
		EllipsisWord,
		EllipsisPath
	}
}
