/*
 * Search settings: direction, text, a starting SearchResult and a from-beginning flag. As a struct
 * it is copied on assignment, so changing a copy leaves the original alone. The default value has
 * null FindText and StartLocation and FromBegining false.
 */
namespace GarteTo.WinRT.Viewer.Model
{
    public struct FindOptions
    {
        #region public SearchDirectionEnum Direction { get; set;}

        public SearchDirectionEnum Direction
        {
            get;
            set;
        }

        #endregion

        #region public string FindText { get; set;}

        public string FindText
        {
            get;
            set;
        }

        #endregion

        #region public SearchResult StartLocation { get; set;}

        public SearchResult StartLocation
        {
            get;
            set;
        }

        #endregion

        #region public bool FromBegining { get; set; }

        public bool FromBegining
        {
            get;
            set;
        }

        #endregion
    }
}
