using System.Runtime.Serialization;
// ReSharper disable InconsistentNaming
// ReSharper disable MemberCanBePrivate.Global

namespace GarteTo.Reporting.WebViewer.Model
{
    /// <summary>
    /// Model representing an item found on the page.
    /// </summary>
	[DataContract(Name = "FoundItemModel")]
	public class FoundItemModel
	{
        /// <summary>
        /// It gets unique Id of a document element.
        /// </summary>
        [DataMember(Name = "ElementsUniqueId", IsRequired = false, Order = 2)]
        public string ElementsUniqueId { get; set; }

        /// <summary>
        /// It gets the element position 'X'
        /// </summary>
        [DataMember(Name = "PositionX", IsRequired = true, Order = 3)]
        public int PositionX { get; set; }

        /// <summary>
        /// It gets the element position 'Y'
        /// </summary>
        [DataMember(Name = "PositionY", IsRequired = true, Order = 4)]
        public int PositionY { get; set; }

        /// <summary>
        /// It gets the element width.
        /// </summary>
        [DataMember(Name = "Width", IsRequired = true, Order = 5)]
        public int Width { get; set; }

        /// <summary>
        /// It gets the element height.
        /// </summary>
        [DataMember(Name = "Height", IsRequired = true, Order = 6)]
        public int Height { get; set; }        
	}
}
