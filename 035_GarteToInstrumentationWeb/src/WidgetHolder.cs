/*
 * An ASP.NET control that shows an instrument picture made by a producer URL, as an img tag, an
 * SVG object or a Flash object, with the format, JPEG quality and each parameter sent in the query
 * string. With postback on, a client script posts the image click offset back as "x:y".
 * RaisePostBackEvent then asks the same producer for the instrument as XML, reads it, converts the
 * pixel offset to internal units, finds the element at that point and raises InstrumentClick.
 * Parameters live in view state and survive round trips; the other settings are plain fields that
 * are not kept in view state.
 */
using System;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.ComponentModel;
using System.Net;
using System.Drawing.Design;
using GarteTo.Instrumentation.Model;
using GarteTo.Instrumentation.Renderers.Gdi;
using GarteTo.Instrumentation.Web.Design;
using GarteTo.Framework.Serialization;
using System.IO;
using GarteTo.Framework.Drawing;
using System.Drawing;
using GarteTo.Instrumentation.Renderers;
using GarteTo.Framework.Utilities;

namespace GarteTo.Instrumentation.Web
{
    [
    ToolboxData("<{0}:WidgetHolder runat=server></{0}:WidgetHolder>"),
    DefaultProperty("Text"),
    ToolboxBitmap(typeof(WidgetHolder))
    ]
    public class WidgetHolder : WebControl, IPostBackEventHandler
    {
        private PictureFormat pictureFormat;
        /// <summary>
        /// Matches the DefaultValue attribute below, and is sent as the quality argument whatever
        /// the format.
        /// </summary>
        private byte jpegQuality = 75;
        private string producerUrl = string.Empty;
        private bool enablePostBack = true;
        private string navigateUrl = string.Empty;

        public WidgetHolder()
        {
        }

        [DefaultValue(default(PictureFormat))]
        [Category("Instrument")]
        public PictureFormat PictureFormat
        {
            get { return pictureFormat; }
            set { pictureFormat = value; }
        }

        [DefaultValue((byte) 75)]
        [Category("Instrument")]
        public byte JpegQuality
        {
            get { return jpegQuality; }
            set { jpegQuality = value; }
        }

        [DefaultValue("")]
        [Category("Instrument")]
        public string ProducerUrl
        {
            get { return producerUrl; }
            set { producerUrl = value; }
        }

        [Browsable(false)]
        public ParameterCollection Parameters
        {
            get
            {
                // Created on first read and stored in ViewState, so later reads return the same
                // instance and what callers add is kept across postbacks.
                ParameterCollection result = ViewState["parameters"] as ParameterCollection;

                if (result == null)
                {
                    result = new ParameterCollection();
                    ViewState["parameters"] = result;
                }

                return result;
            }
        }

        [Category("Instrument")]
        [DefaultValue(true)]
        public bool EnablePostBack
        {
            get { return enablePostBack; }
            set { enablePostBack = value; }
        }

        [Category("Navigation")]
        [DefaultValue("")]
        public string NavigateUrl
        {
            get { return navigateUrl; }
            set { navigateUrl = value; }
        }

        /// <summary>
        /// Only the values are URL-encoded, not element or property names. For example, ProducerUrl
        /// "~/p.ashx", format "Png", JpegQuality 75 and one parameter needle/Value/"3 4" give the
        /// resolved path plus "?format=Png&amp;quality=75&amp;needle.Value=3+4".
        /// </summary>
        private string GetFullProducerUrl(string format)
        {
            string result = ResolveUrl(ProducerUrl);

            int i = 0;
            // The format is the PictureFormat name when rendering, or "xml" when a postback needs
            // the instrument itself.
            result += "?format=" + format + "&quality=" + JpegQuality.ToString();
            foreach (WidgetParameter wp in Parameters)
            {
                i++;
                result += "&" + wp.ElementName + "." + wp.PropertyName + "=" + HttpUtility.UrlEncode(wp.Value);
            }


            return result;
        }

        #region RenderContents

        protected override void RenderContents(HtmlTextWriter writer)
        {
            // When NavigateUrl is set, the whole output sits inside an anchor, which is closed
            // after the picture.
            if (!String.IsNullOrEmpty(navigateUrl))
            {
                writer.Write(string.Format("<a href=\"{0}\">", ResolveClientUrl(navigateUrl)));
            }

            // The script is written for every format, but only the img branch wires it up. It
            // takes the click offset relative to the image: offsetX/offsetY in IE, otherwise the
            // page coordinates minus the image's offsetLeft/offsetTop. It then posts back "x:y" to
            // this control.
            if (EnablePostBack)
                writer.Write(@"<script type='text/javascript'>
    function clickHandler(target, targetImg, _event)
    {
        var isOpera, isIE, isNav, isFox, isOther = false;
        if (navigator.userAgent.indexOf('Opera')!=-1) 
        {
            isOpera = true;
        }
        else if (navigator.userAgent.indexOf('Firefox')!=-1) 
        {
            isFox = true;
        }
        else if (navigator.appName == 'Microsoft Internet Explorer') 
        {
            isIE = true;
        }
        else if (navigator.appName == 'Netscape') 
        {
            isNav = true;
        }
        else
        {
            isOther = true;
        }
        
        var OffsetX, OffsetY;
       	if (isIE)
	    {
	        OffsetX = _event.offsetX;
	        OffsetY = _event.offsetY;
	    }
	    else
	    {
	        OffsetX = _event.pageX - document.getElementById(targetImg).offsetLeft;
	        OffsetY = _event.pageY - document.getElementById(targetImg).offsetTop;
	    }
	    __doPostBack(target, OffsetX + ':' + OffsetY);
    }
    </script>");

            // The SVG and Flash objects get no click handler, so clicks on them never post back.
            if (pictureFormat == PictureFormat.Svg)
            {
                StringBuilder svg = new StringBuilder("<object ");
                svg.Append("codebase='http://www.adobe.com/svg/viewer/install/' data='");
                svg.Append(GetFullProducerUrl(pictureFormat.ToString()));
                svg.Append("' width='100%' height='100%' type='image/svg+xml'></object>");
                writer.Write(svg.ToString());
            }

            else if (pictureFormat == PictureFormat.Flash)
            {
                StringBuilder flash = new StringBuilder("<object classid=clsid:D27CDB6E-AE6D-11cf-96B8-444553540000 ");
                flash.Append(
                    "codebase='http://download.macromedia.com/pub/shockwave/cabs/flash/swflash.cab#version=6,0,0,0' width='100%' height='100%'>");
                flash.Append("<param name='movie' value='");
                flash.Append(GetFullProducerUrl(pictureFormat.ToString()));
                flash.Append("' /></object>");
                writer.Write(flash.ToString());
            }

            else
            {
                // UniqueID in the id keeps ids distinct when a page holds several controls, and
                // clickHandler finds the image by this id.
                string imgId = "widgetHolderImg" + UniqueID;

                if (EnablePostBack)
                {
                    // The call makes the page emit its __doPostBack function, which clickHandler
                    // needs; the returned reference is not used.
                    Page.ClientScript.GetPostBackEventReference(this, "");
                    writer.AddAttribute(HtmlTextWriterAttribute.Onclick,
                        "clickHandler('" + UniqueID + "', '" + imgId +
                        "', event)");
                }

                // Attributes added before RenderBeginTag go onto that img tag.
                writer.AddAttribute(HtmlTextWriterAttribute.Src, GetFullProducerUrl(pictureFormat.ToString()));
                writer.AddAttribute(HtmlTextWriterAttribute.Id, imgId);
                writer.AddAttribute(HtmlTextWriterAttribute.Border, "none");
                writer.RenderBeginTag(HtmlTextWriterTag.Img);
                writer.RenderEndTag();
            }

            if (!String.IsNullOrEmpty(navigateUrl))
            {
                writer.Write("</a>");
            }
        }
        #endregion RenderContents

        void IPostBackEventHandler.RaisePostBackEvent(string eventArgument)
        {
            // The instrument shown: the picture's URL, with its parameters, asked for as XML.
            Uri currentUrl = new Uri(Page.Request.Url.GetLeftPart(UriPartial.Authority) + Page.Request.FilePath);
            Uri producerAbsoluteUrl = new Uri(currentUrl, GetFullProducerUrl("xml"));
            string producerUrl = producerAbsoluteUrl.AbsoluteUri;

            WebRequest wr = WebRequest.Create(producerUrl);
            Instrument inst;
            using (WebResponse resp = wr.GetResponse())
            using (System.IO.StreamReader sr = new System.IO.StreamReader(resp.GetResponseStream()))
                inst = (Instrument) XSerializationManager.Read(sr);

            // The argument is expected as "x:y" from clickHandler; if a part does not parse,
            // TryParse leaves that coordinate at 0.
            string[] offsetStr = eventArgument.Split(':');
            int x = 0, y = 0;
            int.TryParse(offsetStr[0], out x);
            int.TryParse(offsetStr[1], out y);

            // The event reports these converted coordinates, cut to int, not the original pixels.
            Vector vector =
                new Vector(x, y).ConvertUnits(GarteTo.Framework.Drawing.Unit.Pixel, GarteTo.Framework.Drawing.Unit.InternalUnit);

            // The as-cast gives null when nothing is hit or the hit object is not an Element, so
            // handlers may get a null element.
            Element element = inst.GetElementAt(vector) as Element;

            OnInstrumentClick(new InstrumentClickEventArgs((int)vector.X, (int)vector.Y, element));
        }

        protected virtual void OnInstrumentClick(InstrumentClickEventArgs args)
        {
            // The null check skips raising the event when there are no subscribers.
            if (InstrumentClick != null)
                InstrumentClick(this, args);
        }

        public event InstrumentClickEventHandler InstrumentClick;
    }
}
