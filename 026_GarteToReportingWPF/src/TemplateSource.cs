/*
 * Keeps a report template's location in Source and works out lazily whether it is inline XML text,
 * a WPF application resource or a file path. LoadDocument and SaveDocument branch on that kind,
 * and LoadReport and SaveReport add XML serialization of a Document around them. Setting Source
 * resets the kind to Unknown, so the next load, save or IsReadonly check detects it again. Inline
 * XML is replaced in place on save, files are overwritten and resources refuse to be saved.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using GarteTo.Reporting.DOM;
using GarteTo.Framework.Serialization;
using System.Windows;
using System.Windows.Resources;


namespace GarteTo.Reporting.WPF
{
	public abstract class TemplateSource
	{
	    /// <summary>
	    /// Unknown means detection is still pending; EnsureHolderTypeIsDetected fills it in on
	    /// first use after Source changes.
	    /// </summary>
	    private TemplateHolder _templateHolderType;
        /// <summary>
        /// Matched case-sensitively anywhere in Source, not only at the start.
        /// </summary>
        private readonly string _xmlIndicator = "<?xml";
        private string _source = "";

	    public TemplateSource()
	    {
	    }

        public string Source
        {
            get  { return _source; }
            set
            {
                _source = value;
                _templateHolderType = TemplateHolder.Unknown;
            }
        }

        public bool IsReadonly
        {
            get
            {
                EnsureHolderTypeIsDetected();
                // Resource templates report read-only, and SupportsSaving returns the inverse of
                // this value.
                return _templateHolderType == TemplateHolder.Unknown || _templateHolderType == TemplateHolder.Resource;
            }
        }

        private void DetectTemplateHolderType()
        {
            _templateHolderType = TemplateHolder.Unknown;

            // Order matters: any text containing the XML marker counts as inline before resource
            // lookup is tried. For example, "Reports/Main.xml" is a Resource if the application
            // resolves it, and otherwise a File.
            if (Source.Contains(_xmlIndicator))
                _templateHolderType = TemplateHolder.InlineXML;
            else if(IsResource(Source))
                _templateHolderType = TemplateHolder.Resource;
            else
                _templateHolderType = TemplateHolder.File;
        }

        private bool IsResource(string resourceAddress)
        {
            try
            {
                Uri uri;
                // Strings that parse only as absolute URIs, such as drive-rooted paths, fail here
                // and are classed as File.
                if (!Uri.TryCreate(resourceAddress, UriKind.Relative, out uri))
                {
                    return false;
                }

                // A resource that cannot be found can show up as null or as an IOException; both
                // are treated as not a resource.
                StreamResourceInfo res = Application.GetResourceStream(uri);
                if(res != null)
                    return true;
            }
            catch (ArgumentException)
            {
                return false;
            }
            catch (IOException)
            {
                return false;
            }

            return false;
        }

        private void SaveAsFile(string document)
        {
            // Writes UTF-16 with a byte-order mark, which File.ReadAllText in LoadAsFile detects
            // when reading back.
            File.WriteAllText(Source, document, Encoding.Unicode);
        }

        private void SaveAsResource(string document)
        {
            throw new InvalidOperationException("Resource report is readonly");
        }

        private void SaveAsXml(string document)
        {
            // Goes through the property, so the kind resets to Unknown and is detected again from
            // the new text.
            Source = document;
        }

        private void EnsureHolderTypeIsDetected()
        {
            if(_templateHolderType == TemplateHolder.Unknown)
                DetectTemplateHolderType();
        }


        private string LoadAsXml()
        {
            return Source;
        }

        private string LoadAsResource()
        {
            string url = Source;
            // Detection has already shown that Source forms a relative URI that resolves to a
            // resource.
            Uri uri = new Uri(url, UriKind.Relative);
            StreamResourceInfo res = Application.GetResourceStream(uri);
            return new StreamReader(res.Stream).ReadToEnd();
        }

        private string LoadAsFile()
        {
            // A file deleted after detection raises InvalidOperationException rather than a
            // file-not-found error.
            if (File.Exists(Source))
            {
                return File.ReadAllText(Source);
            }

            throw new InvalidOperationException("Cannot load template");
        }

		public void SaveDocument(string document)
        {
            EnsureHolderTypeIsDetected();
            
            switch (_templateHolderType)
            {
                case TemplateHolder.InlineXML:
                    SaveAsXml(document);
                    break;
                case TemplateHolder.Resource:
                    SaveAsResource(document);
                    break;
                case TemplateHolder.File:
                    SaveAsFile(document);
                    break;
                default:
                    throw new InvalidOperationException("Cannot load template");
            }
        }

		public string LoadDocument()
        {
            EnsureHolderTypeIsDetected();
            
            switch(_templateHolderType)
            {
                case TemplateHolder.InlineXML:
                    return LoadAsXml();
                case TemplateHolder.Resource:
                    return LoadAsResource();
                case TemplateHolder.File:
                    return LoadAsFile();
                default:
                    throw new InvalidOperationException("Cannot load template");
            }
        }

        public bool SupportsSaving
        {
            get { return !IsReadonly; }
        }

        public void SaveReport(Document document)
        {
            // Changes the caller's document, giving it a fresh GUID on every save.
            document.DocumentGuid = Guid.NewGuid();
            using (StringWriter writer = new StringWriter())
            {
                XSerializationManager.Write(document, writer);

                SaveDocument(writer.GetStringBuilder().ToString());
            }
        }

        public Document LoadReport()
        {
            using (StringReader reader = new StringReader(LoadDocument()))
            {
                // Throws InvalidCastException if the deserialized root object is not a Document.
                GarteTo.Reporting.DOM.Document document = (Document)XSerializationManager.Read(reader);

                return document;
            }
        }
    }
}
