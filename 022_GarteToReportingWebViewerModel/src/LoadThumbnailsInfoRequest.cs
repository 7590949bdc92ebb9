using System.Runtime.Serialization;
using GarteTo.Reporting.WebViewer.Model.Exceptions;

namespace GarteTo.Reporting.WebViewer.Model
{
    /// <summary>
    /// Model representing a request to load the a list of thumbnails.
    /// </summary>
    [DataContract(Name = "LoadThumbnailsInfoRequest")]
    public class LoadThumbnailsInfoRequest : DocumentIdRequest
    {
        /// <summary>
        /// Gets or sets the size of the generated images.
        /// </summary>
        [DataMember(Name = "ThumbnailSize", IsRequired = true, Order = 0)]
        public ThumbnailSizeModel ThumbnailSize { get; set; }
        public override bool IsValid( out BaseException validationException)
        {
            // Size checks run only after DocumentId passes, so an empty id is reported before a
            // missing size.
            if (base.IsValid(out validationException))
            {
                // Must precede the Height and Width checks below.
                if (ThumbnailSize == null)
                {
                    validationException = ExceptionBuilder.SizeNullError();
                    return false;
                }
                // Both sides must be at least 1. Zero or a negative value in either side fails.
                if (ThumbnailSize.Height < 1 || ThumbnailSize.Width < 1)
                {
                    validationException = ExceptionBuilder.SizePositiveError();
                    return false;
                }
            }
            return validationException == null;
        }
    }
}
