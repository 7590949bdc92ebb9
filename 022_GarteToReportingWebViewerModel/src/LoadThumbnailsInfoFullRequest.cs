/*
 * Validates a request that loads document info together with page thumbnails. The shared
 * FullRequest checks run first, then the thumbnail request, its size and both dimensions are
 * checked in that order, and each failure sets its own exception.
 */
using System.Runtime.Serialization;
using GarteTo.Reporting.WebViewer.Model.Exceptions;

namespace GarteTo.Reporting.WebViewer.Model
{
    /// <summary>
    /// Model representing a request to load the a list of thumbnails.
    /// </summary>
    [DataContract(Name = "LoadThumbnailsInfoFullRequest")]
    public class LoadThumbnailsInfoFullRequest : FullRequest
    {
        /// <summary>
        /// Model representing a request to load the a list of thumbnails.
        /// </summary>
        [DataMember(Name = "ThumbnailsInfoRequest", IsRequired = true, Order = 1)]
        public LoadThumbnailsInfoRequest ThumbnailsInfoRequest { get; set; }

        public override bool IsValid(out BaseException validationException)
        {
            if (base.IsValid(out validationException))
            {
                if (ThumbnailsInfoRequest == null)
                {
                    validationException = ExceptionBuilder.EmptyRequest();
                    return false;
                }

                // The size must be tested for null before its dimensions are read below, or that
                // read would throw.
                if (ThumbnailsInfoRequest.ThumbnailSize == null)
                {
                    validationException = ExceptionBuilder.SizeNullError();
                    return false;
                }

                // A 100 by 0 size fails here, since one dimension below 1 is enough.
                if (ThumbnailsInfoRequest.ThumbnailSize.Height < 1 ||
                    ThumbnailsInfoRequest.ThumbnailSize.Width < 1)
                {
                    validationException = ExceptionBuilder.SizePositiveError();
                    return false;
                }
            }

            // Reached only when base validation failed, so its exception makes this false.
            return validationException == null;
        }
    }
}
