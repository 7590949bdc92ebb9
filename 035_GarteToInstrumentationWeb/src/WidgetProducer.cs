/*
 * Renders an Instrument as an inline JPEG image in the page. When the page runs outside the
 * designer, the control takes over the whole response: it applies "Element.Property" query-string
 * values to the instrument's elements by reflection, writes the instrument as a raster image, XML,
 * SVG or Flash, and ends the response. The instrument is persisted through InstrumentData, an
 * encoded form of its XML serialization, and is created on first access if absent. The constructor
 * validates the license and caches it in one static shared by all instances; a missing, trial or
 * expired license stamps "Trial" over raster output.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Reflection;
using GarteTo.Instrumentation.Model;
using GarteTo.Instrumentation.Renderers;
using GarteTo.Instrumentation.Web.Design;
using GarteTo.Framework;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Serialization;
using GarteTo.Framework.Licensing;
using GarteTo.Framework.Utilities;

namespace GarteTo.Instrumentation.Web
{
    /// <summary>
    /// LicenseManager.Validate finds the provider through the LicenseProvider attribute, and the
    /// Designer attribute attaches the editing verb.
    /// </summary>
    [Designer(typeof(WidgetProducerDesigner)), ToolboxData("<{0}:WidgetProducer runat=server></{0}:WidgetProducer>"),
    LicenseOption("IMK.Web"),
    LicenseProvider(typeof(InstrumentationWebLicenseProvider)), System.Drawing.ToolboxBitmap(typeof(WidgetProducer))]
    public class WidgetProducer : WebControl
    {
        /// <summary>
        /// Null means validation has not succeeded yet, either because it never ran or because it
        /// threw a LicenseException.
        /// </summary>
        static GarteToLicense license = null;
        static object syncLicense = new object();
        System.Windows.Forms.Timer timer;
        private Instrument instrument;

        public WidgetProducer()
        {
            ValidateLicense();
        }

        #region License management
        /// <summary>
        /// This is a double-checked lock. The first instance to find no license validates through
        /// LicenseManager. An instance that finds a cached license, including one set by another
        /// thread between the outer check and the lock, re-checks it through GarteToLicenseProvider
        /// instead. If Validate throws, license stays null, so the next construction tries again.
        /// </summary>
        void ValidateLicense(Type type)
        {
            bool licenseIsCached = true;
            if (license == null)
            {
                lock (syncLicense)
                {
                    if (license == null)
                    {
                        try
                        {
                            licenseIsCached = false;
                            license = (GarteToLicense) LicenseManager.Validate(type, this);
                        }
                        catch (LicenseException)
                        {
                        }
                    }
                }
            }
            if (licenseIsCached)
                GarteToLicenseProvider.ValidateLicense(license, typeof (WidgetProducer));
        }

        /// <summary>
        /// Checks license when control is initialized.
        /// </summary>
        void ValidateLicense()
        {
            // License exceptions are swallowed so construction never fails for licensing reasons;
            // the outcome shows only through IsTrialLicence.
            try
            {
                ValidateLicense(typeof (WidgetProducer));
            }
            catch (LicenseException)
            {
            }
        }

        /// <summary>
        /// Gets whether the license is missing, trial or expired.
        /// </summary>
        [ExcludeDocumentation,
        Browsable(false)]
        internal bool IsTrialLicence
        {
            // A null license counts as trial, so a failed validation still renders, but stamped.
            get { return license == null || license.IsTrial || license.IsExpire(typeof (WidgetProducer)); }
        }

        /// <summary>
        /// Gets an empty license key; assigned values are ignored.
        /// </summary>
        [DefaultValue(""),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        Browsable(false)]
        public string StringRegKey
        {
            // Designer serialization writes an empty key every time, and assignments are
            // discarded.
            get { return string.Empty; }
            set { }
        }

        void SetRegKey(string newRegKey)
        {
            // Acts only in the designer, and only when the key is not already valid for the
            // current license.
            if (Site != null && Site.DesignMode && !LicensingUtilities.ValidRegKey(license, newRegKey))
            {
                license = LicensingUtilities.CheckRegKey(license, newRegKey);
                // The one-second timer reports the change later, from the designer's message loop,
                // instead of during this call.
                timer = new System.Windows.Forms.Timer();
                timer.Interval = 1000;
                timer.Tick += new EventHandler(timer_Tick);
                timer.Enabled = true;
            }
        }

        void timer_Tick(object sender, EventArgs e)
        {
            // The timer is disabled first so it fires only once per key change.
            timer.Enabled = false;
            if (Site != null && Site.DesignMode)
            {
                System.ComponentModel.Design.IComponentChangeService
                    svc =
                        (System.ComponentModel.Design.IComponentChangeService) Site.GetService(
                                                                                    typeof (
                                                                                        System.ComponentModel.Design.
                                                                                        IComponentChangeService));
                // The old and new values are both the empty StringRegKey; the call only marks the
                // component modified.
                if (svc != null)
                    svc.OnComponentChanged(this, TypeDescriptor.GetProperties(this)["StringRegKey"], StringRegKey,
                                           StringRegKey);
            }
        }
        #endregion

        [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public Instrument Instrument
        {
            get
            {
                // The instrument is created on demand, so this getter never returns null.
                if (instrument == null)
                    instrument = new Instrument();
                return instrument;
            }
            set
            {
                // Assigning null clears the field, and the next get builds a fresh instrument.
                if (instrument != value)
                {
                    instrument = value;
                }
            }
        }

        [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        DefaultValue(""),
        ExcludeDocumentation
        ]
        public string InstrumentData
        {
            get
            {
                string data = SerializeInstrument();
                if (data.Length > 0)
                {
                    // Only non-empty text is encoded, so an empty serialization persists as the ""
                    // default and is omitted from markup.
                    data = EncodingUtilities.EncodeString(data);
                }
                return data;
            }
            set
            {
                // Clearing leaves instrument null, and the Instrument getter later supplies a new
                // empty one.
                if (value == null || value == string.Empty)
                {
                    instrument = null;
                    return;
                }

                // A leading '{' marks encoded text; any other text is read as plain XML, which
                // lets the designer assign raw serialization. The hard cast throws if the XML
                // holds another type.
                if (value[0] == '{')
                    value = EncodingUtilities.DecodeString(value);

                instrument = (Instrument) XSerializationManager.Read(new System.IO.StringReader(value));
            }
        }

        [ExcludeDocumentation]
        public string SerializeInstrument()
        {
            // Because the getter creates an instrument when none exists, this branch runs even for
            // a control that was never given one.
            if (Instrument != null)
            {
                StringWriter sw = new StringWriter();
                XSerializationManager.Write(Instrument, sw);
                return sw.GetStringBuilder().ToString();
            }
            return string.Empty;
        }

        private void SaveInstrumentImage(Stream stream, string format, byte quality)
        {
            System.Drawing.Image image = Instrument.CreateImage(96);

            // The label is drawn centered: for a 200x100 image it is centered at (100, 50), in
            // half-transparent magenta (alpha 128).
            if (IsTrialLicence)
            {
                using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(image))
                {
                    using(System.Drawing.StringFormat format2 = new System.Drawing.StringFormat())
                    {
                        format2.Alignment = System.Drawing.StringAlignment.Center;
                        format2.LineAlignment = System.Drawing.StringAlignment.Center;
                        using(System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(128, System.Drawing.Color.Magenta)))
                        {
                            g.DrawString("Trial", new System.Drawing.Font("Arial", 25), brush, image.Width / 2, image.Height / 2, format2);
                        }
                    }
                }
            }

            // An unlisted format writes nothing. For example, "tiff" leaves the stream empty, and
            // Page_Init then sends an empty body typed "image/tiff".
            switch (format)
            {
                case "jpeg":
                    {
                        System.Drawing.Imaging.ImageCodecInfo info = GetEncoderInfo("image/jpeg");

                        // Quality is passed as a long, the value type the Quality encoder
                        // parameter takes.
                        System.Drawing.Imaging.EncoderParameter param =
                            new System.Drawing.Imaging.EncoderParameter(
                                System.Drawing.Imaging.Encoder.Quality, (long)quality);

                        System.Drawing.Imaging.EncoderParameters p =
                            new System.Drawing.Imaging.EncoderParameters(1);
                        p.Param[0] = param;

                        image.Save(stream, info, p);
                    }
                    break;
                case "gif":
                    {
                        image.Save(stream, System.Drawing.Imaging.ImageFormat.Gif);
                    }
                    break;
                case "bmp":
                    {
                        image.Save(stream, System.Drawing.Imaging.ImageFormat.Bmp);
                    }
                    break;
                case "png":
                    {
                        image.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                    }
                    break;
            }
        }

        /// <summary>
        /// Returns the first installed encoder whose MIME type matches exactly, or null if none
        /// matches.
        /// </summary>
        private System.Drawing.Imaging.ImageCodecInfo GetEncoderInfo(String mimeType)
        {
            int j;
            System.Drawing.Imaging.ImageCodecInfo[] encoders =
                System.Drawing.Imaging.ImageCodecInfo.GetImageEncoders();
            for (j = 0; j < encoders.Length; ++j)
            {
                if (encoders[j].MimeType == mimeType)
                    return encoders[j];
            }
            return null;
        }

        bool IsDesignMode
        {
            get { return this.Site != null && this.Site.DesignMode; }
        }

        #region RenderContents
        /// <summary>
        /// The image bytes are embedded in the src attribute as a base64 data URI, so the browser
        /// needs no second request. The attribute must be added before RenderBeginTag, because
        /// queued attributes attach to the next tag rendered.
        /// </summary>
        protected override void RenderContents(HtmlTextWriter writer)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                SaveInstrumentImage(stream, "jpeg", 75);
                writer.AddAttribute(HtmlTextWriterAttribute.Src, "data:image/jpeg;base64," + Convert.ToBase64String(stream.ToArray()));
            }
            writer.RenderBeginTag(HtmlTextWriterTag.Img);
            writer.RenderEndTag();
        }
        #endregion

        #region OnInit
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // In the designer the control only renders inline; at runtime it also hooks Page.Init
            // to replace the page's response.
            if (!IsDesignMode)
                Page.Init += new EventHandler(Page_Init);
        }

        private void Page_Init(object sender, EventArgs e)
        {
            string format = "jpeg";
            byte quality = 75;

            // For example, "?Needle1.Value=42&format=png" sets property Value of the element named
            // Needle1 to "42" cast to that property's type, and then outputs PNG. Unknown
            // elements, properties or casts that yield null are skipped silently.
            foreach (string key in Page.Request.QueryString.AllKeys)
            {
                string[] parameters = key.Split('.');
                string value = Page.Request.QueryString[key];

                // Keys with one part, or with three or more parts, go to the option switch on
                // their first segment, so "a.b.c" is matched as "a".
                if (parameters.Length == 2)
                {
                    Element element = Instrument.GetByName(parameters[0]);
                    if (element != null)
                    {
                        PropertyInfo pi = element.GetType().GetProperty(parameters[1]);
                        if (pi != null)
                        {
                            Type type = pi.PropertyType;
                            object val = TypeUtilities.CastType(value, type);
                            if (val != null)
                            {
                                pi.SetValue(element, val, new object[0]);
                            }
                        }
                    }
                }
                else
                {
                    switch (parameters[0].ToLower())
                    {
                        case "format":
                            {
                                format = value.ToLower();
                            }
                            break;

                        case "quality":
                            {
                                // byte.Parse throws for non-numeric text or values above 255.
                                quality = byte.Parse(value);
                            }
                            break;
                    }
                }
            }

            Page.Response.Buffer = true;
            // Clearing the buffered content and headers ensures the response carries only the
            // generated body.
            Page.Response.ClearContent();
            Page.Response.ClearHeaders();

            using (MemoryStream stream = new MemoryStream())
            {
                if (format == "xml")
                {
                    // Disposing the writer flushes it and closes the MemoryStream, but ToArray
                    // still works on a closed MemoryStream.
                    using (StreamWriter sw = new StreamWriter(stream))
                    {
                        sw.Write(SerializeInstrument());
                    }
                    Page.Response.ContentType = "application/xml";
                }
                else if (format == "svg")
                {
                    Instrument.SaveAsImage(stream, PictureFormat.Svg);
                    Page.Response.ContentType = "image/svg+xml";
                }
                else if (format == "flash")
                {
                    Instrument.SaveAsImage(stream, PictureFormat.Flash);
                    Page.Response.ContentType = "application/x-shockwave-flash";
                }
                else
                {
                    SaveInstrumentImage(stream, format, quality);
                    // The content type follows the requested name, for example "image/png".
                    Page.Response.ContentType = "image/" + format;
                }
                Page.Response.BinaryWrite(stream.ToArray());

                // Ending the response stops page processing, so the page's own markup is never
                // sent.
                Page.Response.End();
            }
        }
        #endregion
    }
}
