/*
 * Holds one search request: the text, its direction and whether to start from the beginning.
 */
namespace GarteTo.Reporting.WPF.Model
{
    class SearchOptions
    {
        public SearchOptions()
        {
        }

        public string Text { get; set; }

        public SearchDirection Direction { get; set; }

        public bool FromBeginning { get; set; }
    }
}
