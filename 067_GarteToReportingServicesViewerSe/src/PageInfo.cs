using System;
using System.Runtime.Serialization;
using GarteTo.Framework.Serialization;

namespace GarteTo.ReportingServices.Viewer.Core
{
    /// <summary>
    /// Has both DataContract and Serializable markings, so the type can go through either
    /// serializer. Renaming a property changes the member name on the wire.
    /// </summary>
    [DataContract]
    [Serializable]
    public class PageInfo
    {
        #region Public Properties

        [DataMember]
        [XSerializable]
        public string DocumentId { get; set; }

        [DataMember]
        [XSerializable]
        public int PageNumber { get; set; }

        [DataMember]
        [XSerializable]
        public byte[] CompresedXamlPage { get; set; }

        /// <summary>
        /// The page's XAML, once DecompressXaml has unpacked it; it does not travel.
        /// </summary>
        public string UncompressedXamlPage { get; set; }

        #endregion Public Properties

        /// <summary>
        /// Unpacks CompresedXamlPage into UncompressedXamlPage.
        /// </summary>
        public void DecompressXaml()
        {
            UncompressedXamlPage = Packaging.UnpackErrorPackage(new System.IO.MemoryStream(CompresedXamlPage));
        }
    }
}
