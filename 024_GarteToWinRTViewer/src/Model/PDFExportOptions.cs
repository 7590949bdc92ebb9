using System;
using System.Collections.Generic;
using Windows.Storage;
using GarteTo.WinRT.Viewer.Utils;

namespace GarteTo.WinRT.Viewer.Model
{
    ///<summary>
    /// Options for PDF document export
    ///</summary>
    public class PDFExportOptions : ExportOptions
    {
  
        private bool _embedFonts;
        private bool _compress;
        private bool _keepOriginalImageResolutionAndQuality;
        private int _imageResolution;
        private bool _embedPrivateCharacters;
        private int _imageQuality;
        private SecurityLevel _securityLevel;
        private bool _allowPrinting;
        private bool _allowCommenting;
        private bool _allowChangingDocument;
        private bool _allowCopyingContent;
        private string _userPassword;
        private string _changePermissionsPassword;
        private bool _reuseImage;
        private bool _isUserPasswordUsed;
        /// <summary>
        /// Starts as true, so by default GetOptionsDictionary clears ChangePermissionsPassword to
        /// an empty string.
        /// </summary>
        private bool _isAutomaticGenerationUsed = true;

        /// <summary>
        /// Initializes a new instance of the PDFExportOptions class.
        /// </summary>
        public PDFExportOptions()
        {
            EmbedFonts = true;
            Compress = true;
            PageRange = "";
            KeepOriginalImageResolutionAndQuality = true;
            ImageResolution = 96;
            EmbedPrivateCharacters = true;
            ImageQuality = 100;
            SecurityLevel = SecurityLevel.None;
            AllowPrinting = false;
            AllowCommenting = false;
            AllowCopyingContent = false;
            AllowChangingDocument = false;
            ReuseImage = true;
            OpenAfter = false;
            // ChangePermissionsPassword is not set here and stays null until it is assigned or
            // cleared by GetOptionsDictionary.
            UserPassword = string.Empty; 
        }

        ///<summary>
        /// Indicates whether to embedd all fonts to generated PDF file
        ///</summary>
        public bool EmbedFonts
        {
            get { return true;} //EmbedFonts option always true. 
            set { _embedFonts = value; }
        }
        
        ///<summary>
        /// Indicates whether to compress generated PDF file
        ///</summary>
        public bool Compress
        {
            get { return _compress; }
            set { _compress = value; }
        }

        ///<summary>
        /// Indicates whether to keepOriginalImageResolutionAndQuality
        ///</summary>
        public bool KeepOriginalImageResolutionAndQuality
        {
            get { return _keepOriginalImageResolutionAndQuality; }
            set { _keepOriginalImageResolutionAndQuality = value; }
        }

        ///<summary>
        /// Image resolution
        ///</summary>
        public int ImageResolution
        {
            get { return _imageResolution; }
            set { _imageResolution = value; }
        }

        ///<summary>
        /// Indicates whether to embedPrivateCharacters
        ///</summary>
        public bool EmbedPrivateCharacters
        {
            get { return _embedPrivateCharacters; }
            set { _embedPrivateCharacters = value; }
        }

        ///<summary>
        /// image quality
        ///</summary>
        public int ImageQuality
        {
            get { return _imageQuality; }
            set { _imageQuality = value; }
        }

        ///<summary>
        /// Security level
        ///</summary>
        public SecurityLevel SecurityLevel
        {
            get { return _securityLevel; }
            set { _securityLevel = value; }
        }

        ///<summary>
        /// Indicates whether to allow printing
        ///</summary>
        public bool AllowPrinting
        {
            get { return _allowPrinting; }
            set { _allowPrinting = value; }
        }

        ///<summary>
        /// Indicates whether to allow commenting
        ///</summary>
        public bool AllowCommenting
        {
            get { return _allowCommenting; }
            set { _allowCommenting = value; }
        }

        ///<summary>
        /// Indicates whether to allow changing document
        ///</summary>
        public bool AllowChangingDocument
        {
            get { return _allowChangingDocument; }
            set { _allowChangingDocument = value; }
        }

        ///<summary>
        /// Indicates whether to allow copying content
        ///</summary>
        public bool AllowCopyingContent
        {
            get { return _allowCopyingContent; }
            set { _allowCopyingContent = value; }
        }

        /// <summary>
        /// Password for access
        /// </summary>
        public string UserPassword
        {
            get { return _userPassword; }
            set { _userPassword = value; }
        }

        ///<summary>
        /// Password for changing permissions
        ///</summary>
        public string ChangePermissionsPassword
        {
            get { return _changePermissionsPassword; }
            set { _changePermissionsPassword = value; }
        }

        /// <summary>
        /// Specifies whether to reuse images in result document
        /// </summary>
        public bool ReuseImage
        {
            get { return _reuseImage; }
            set { _reuseImage = value; }
        }

        /// <summary>
        /// Specifies whether to user password is used
        /// </summary>
        public bool IsUserPasswordUsed
        {
            get { return _isUserPasswordUsed; }
            set { _isUserPasswordUsed = value; }
        }

        /// <summary>
        /// Specifies whether to automatic generation is used
        /// </summary>
        public bool IsAutomaticGenerationUsed
        {
            get { return _isAutomaticGenerationUsed; }
            set { _isAutomaticGenerationUsed = value; }
        }

        /// <summary>
        /// Returns dictionary with parameters and their new values.
        /// </summary>
        /// <returns>Returns dictionary with parameters and their new values.</returns>
        public override Dictionary<string, object> GetOptionsDictionary()
        {
            // The base entries go in first. Dictionary.Add throws ArgumentException if the base
            // dictionary already holds any of the keys added below.
            var dictionary = base.GetOptionsDictionary();
            dictionary.Add("Compress", Compress);
            // The EmbedFonts getter returns true whatever was assigned, so this entry is always
            // true.
            dictionary.Add("EmbedFonts", EmbedFonts);
            dictionary.Add("EmbedPrivateCharacters", EmbedPrivateCharacters);
            // ImageResolution and ImageQuality are passed unchanged. Nothing here checks their
            // range.
            dictionary.Add("ImageResolution", ImageResolution);
            dictionary.Add("ImageQuality", ImageQuality);
            dictionary.Add("KeepOriginalImageResolutionAndQuality", KeepOriginalImageResolutionAndQuality);
            // The enum is sent as its underlying integer value, not its name.
            dictionary.Add("SecurityLevel", Convert.ToInt32(SecurityLevel));
            dictionary.Add("PermissionPrint", AllowPrinting);
            dictionary.Add("PermissionRemark", AllowCommenting);
            dictionary.Add("PermissionChange", AllowChangingDocument);
            dictionary.Add("PermissionCopyContent", AllowCopyingContent);

            // This clears the UserPassword property itself, not only the value sent. After one
            // call the password is lost, and turning IsUserPasswordUsed back on later needs the
            // password to be set again.
            if (IsUserPasswordUsed == false)
            {
                UserPassword = string.Empty;
            }
            dictionary.Add("Password", UserPassword);

            // Same as above for ChangePermissionsPassword. Because IsAutomaticGenerationUsed
            // defaults to true, the value sent is empty unless that flag was set to false.
            if (IsAutomaticGenerationUsed == true)
            {
                ChangePermissionsPassword = string.Empty;
            }
            dictionary.Add("PasswordForChange", ChangePermissionsPassword);
            
            dictionary.Add("ImageReusing", ReuseImage);
            return dictionary;
        }
    }
}
