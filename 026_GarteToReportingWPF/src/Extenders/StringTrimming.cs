/*
 * Lists the ways text can be cut when it does not fit: by character, by word, or with an ellipsis.
 */
namespace GarteTo.Reporting.WPF.Extenders
{
    public enum StringTrimming
    {
        None,
        Character,
        Word,
        EllipsisCharacter,
        EllipsisWord,
        EllipsisPath
    }
}
