/*
 * Describes one text search step and its outcome: what was searched for and in which direction,
 * the page range and control index, and the rectangle of the found text in page coordinates.
 */
using System.Runtime.Serialization;

namespace GarteTo.ReportingServices.Viewer.Core
{
    [DataContract]
    public class SearchResult
    {
        #region Public Properties

        [DataMember]
        public SearchTypeEnum SearchType { get; set; }

        [DataMember]
        public SearchDirectionEnum Direction { get; set; }

        [DataMember]
        public string FindText { get; set; }

        [DataMember]
        public int PageIndex { get; set; }

        [DataMember]
        public int EndPageIndex { get; set; }

        [DataMember]
        public int ControlIndex { get; set; }

        //Coordinates in page

        [DataMember]
        public double X { get; set; }

        [DataMember]
        public double Y { get; set; }

        [DataMember]
        public double Width { get; set; }

        [DataMember]
        public double Height { get; set; }

        /// <summary>
        /// When this member is missing from the data, deserialization leaves it false, so the
        /// result reads as not found.
        /// </summary>
        [DataMember]
        public bool TextFound { get; set; }

        [DataMember]
        public bool FromBegining { get; set; }

        #endregion Public Properties
    }
}
