/*
 * Holds PDF export settings, with defaults set in the constructor, and turns them into the query
 * fragment of an export request. Some setters change other state: an explicit image resolution or
 * quality turns off keeping the original images, and setting a password marks it to be sent. The
 * security level is translated between the names none, low and high and the SecurityLevel enum,
 * and it decides whether the permission flags and passwords reach the request at all.
 */
namespace GarteTo.Reporting.WebViewer.Client.Export
{
    public class PdfExportOptions : ExportOptions
    {
        private const int _defaultImageQuality = 100;
        private const int _defaultImageResolution = 96;

        /// <summary>
        /// Set to true only by SetUserPassword and never reset; it decides whether the user
        /// password is sent as dop.
        /// </summary>
        bool _isUserPasswordRequired;
        bool _embedFonts;
        bool _compress;
        bool _keepOriginalImageResolutionAndQuality;
        int _imageResolution;
        bool _embedPrivateCharacters;
        int _imageQuality;
        /// <summary>
        /// Stays true until SetChangePermissionsPassword is called; while true, cpp is sent empty
        /// even when security is on.
        /// </summary>
        bool _generateChangePermissionsPasswordAutomatically = true;
        SecurityLevel _securityLevel;
        bool _allowPrinting;
        bool _allowCommenting;
        bool _allowChangingDocument;
        bool _allowCopyingContent;
        string _userPassword;
        string _changePermissionsPassword;
        bool _reuseImage;

        public PdfExportOptions()
        {
            _embedFonts = true;
            _compress = true;
            _pagesRange = "";
            // Original images are kept by default, so ko is sent as 1 while cr=96 and iq=75 still
            // go out with their defaults.
            _keepOriginalImageResolutionAndQuality = true;
            _imageResolution = _defaultImageResolution;
            _embedPrivateCharacters = true;
            _imageQuality = 75;
            // Security is off by default, so a new instance sends all four permission flags as 0
            // and both passwords empty.
            _securityLevel = SecurityLevel.None;
            _allowPrinting = false;
            _allowCommenting = false;
            _allowCopyingContent = false;
            _allowChangingDocument = false;
            _reuseImage = true;
        }

        public bool GetEmbedFonts()
        {
            return _embedFonts;
        }

        public void SetEmbedFonts(bool embedFontsValue)
        {
            _embedFonts = embedFontsValue;
        }

        public bool GetCompress()
        {
            return _compress;
        }

        public void SetCompress(bool compressValue)
        {
            _compress = compressValue;
        }

        public bool GetKeepOriginalImageResolutionAndQuality()
        {
            return _keepOriginalImageResolutionAndQuality;
        }

        public void SetKeepOriginalImageResolutionAndQuality(bool keepOriginalImageResolutionAndQualityValue)
        {
            _keepOriginalImageResolutionAndQuality = keepOriginalImageResolutionAndQualityValue;
        }

        public int GetImageResolution()
        {
            return _imageResolution;
        }

        public void SetImageResolution(int imageResolutionValue)
        {
            _imageResolution = imageResolutionValue;
            // Clears the keep-original flag, so ko is sent as 0. The order of calls matters:
            // calling SetKeepOriginalImageResolutionAndQuality(true) after this restores it, but
            // calling it before has no lasting effect.
            _keepOriginalImageResolutionAndQuality = false;
        }

        public bool GetEmbedPrivateCharacters()
        {
            return _embedPrivateCharacters;
        }

        public void SetEmbedPrivateCharacters(bool embedPrivateCharactersValue)
        {
            _embedPrivateCharacters = embedPrivateCharactersValue;
        }

        public int GetImageQuality()
        {
            return _imageQuality;
        }

        public void SetImageQuality(int imageQualityValue)
        {
            _imageQuality = imageQualityValue;
            // Has the same effect on ko as SetImageResolution.
            _keepOriginalImageResolutionAndQuality = false;
        }

        public string GetSecurityLevel()
        {
            // Maps None to "none", Low40RC4 to "low" and any other level to "high".
            return _securityLevel == SecurityLevel.None ? "none" : _securityLevel == SecurityLevel.Low40RC4 ? "low" : "high";
        }

        public void SetSecurityLevel(string securityLevelValue)
        {
            switch (securityLevelValue)
            {
                case "low":
                    _securityLevel = SecurityLevel.Low40RC4;
                    break;
                case "high":
                    _securityLevel = SecurityLevel.High128RC4;
                    break;
                // Any other string, null included, resets the level to None.
                default:
                    _securityLevel = SecurityLevel.None;
                    break;
            }
        }

        public bool GetAllowPrinting()
        {
            return _allowPrinting;
        }

        public void SetAllowPrinting(bool allowPrintingValue)
        {
            _allowPrinting = allowPrintingValue;
        }

        public bool GetAllowCommenting()
        {
            return _allowCommenting;
        }

        public void SetAllowCommenting(bool allowCommentingValue)
        {
            _allowCommenting = allowCommentingValue;
        }

        public bool GetAllowChangingDocument()
        {
            return _allowChangingDocument;
        }

        public void SetAllowChangingDocument(bool allowChangingDocumentValue)
        {
            _allowChangingDocument = allowChangingDocumentValue;
        }

        public bool GetAllowCopyingContent()
        {
            return _allowCopyingContent;
        }

        public void SetAllowCopyingContent(bool allowCopyingContentValue)
        {
            _allowCopyingContent = allowCopyingContentValue;
        }

        public string GetUserPassword()
        {
            return _userPassword;
        }

        public void SetUserPassword(string userPasswordValue)
        {
            _userPassword = userPasswordValue;
            // Marks the user password to be sent; once security is on, a null value goes out as an
            // empty string.
            _isUserPasswordRequired = true;
        }

        public string GetChangePermissionsPassword()
        {
            return _changePermissionsPassword;
        }

        public void SetChangePermissionsPassword(string changePermissionsPasswordValue)
        {
            _changePermissionsPassword = changePermissionsPasswordValue;
            // Turns off automatic generation, so once security is on cpp carries this password,
            // URI-escaped.
            _generateChangePermissionsPasswordAutomatically = false;
        }

        public bool GetReuseImage()
        {
            return _reuseImage;
        }

        public void SetReuseImage(bool reuseImageValue)
        {
            _reuseImage = reuseImageValue;
        }

        public override string GetPagesRange()
        {
            return base.GetPagesRange();
        }

        public override void SetPagesRange(string pagesRangeValue)
        {
            base.SetPagesRange(pagesRangeValue);
        }

        /// <summary>
        /// The passwords are URI-escaped so that characters such as &amp; or = stay inside their
        /// value; for example, SetSecurityLevel("low") with SetUserPassword("a&amp;b") gives
        /// "dop=a%26b", and cpp stays empty unless SetChangePermissionsPassword was called.
        /// </summary>
        public override string GetRequestParameters()
        {
            // Permission flags become 0 and both passwords empty when security is None, whatever
            // was set. nlh carries the level's name, which the server reads as its SecurityLevel.
            return string.Format("pr={0}&ko={1}&cr={2}&iq={3}&co={4}&ef={5}&nlh={6}&apri={7}&acom={8}&acha={9}&acop={10}&dop={11}&cpp={12}&ri={13}",
                _pagesRange,
                OneOrZero(_keepOriginalImageResolutionAndQuality),
                _imageResolution,
                _imageQuality,
                OneOrZero(_compress),
                OneOrZero(_embedFonts),
                _securityLevel,
                OneOrZero(_allowPrinting && _securityLevel != SecurityLevel.None),
                OneOrZero(_allowCommenting && _securityLevel != SecurityLevel.None),
                OneOrZero(_allowChangingDocument && _securityLevel != SecurityLevel.None),
                OneOrZero(_allowCopyingContent && _securityLevel != SecurityLevel.None),
                _securityLevel != SecurityLevel.None && _isUserPasswordRequired ? System.Uri.EscapeDataString(_userPassword ?? string.Empty) : string.Empty,
                _securityLevel != SecurityLevel.None && !_generateChangePermissionsPasswordAutomatically ? System.Uri.EscapeDataString(_changePermissionsPassword ?? string.Empty) : string.Empty,
                OneOrZero(_reuseImage));

        }

        /// <summary>
        /// Writes a flag as 1 or 0 for the query string.
        /// </summary>
        private int OneOrZero(bool value)
        {
            return value ? 1 : 0;
        }
    }
}
