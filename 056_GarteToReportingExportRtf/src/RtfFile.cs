/*
 * Builds an RTF document from report pages in two phases. Render wraps each Page in an RtfPage,
 * whose constructor traces the page into a table grid; during tracing the filter's callback
 * collects background controls here. Adapters fill the font, colour and bookmark lists through
 * GetFontNameIndex, GetColorIndex and AddBookmark. Save then writes the header: the font table,
 * the colour table and, when background controls were collected, a header shape holding them as
 * one JPEG. After the header come the title and each page's table, with section breaks between
 * pages. Every index handed out must keep matching a list position, because the tables are emitted
 * from those lists in order.
 */
using System;
using System.IO;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;
using System.Windows.Forms;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Export.Rtf.Adapters;
using GarteTo.Reporting.Export.Tracing;
using System.Drawing.Drawing2D;
using GarteTo.Framework.Drawing;

namespace GarteTo.Reporting.Export.Rtf
{
    public class RtfFile
    {
        private RtfExportFilter filter;
        private PageCollection pc;

        public PageCollection PageCollection {
            get { return pc; }
        }
        

        /// <summary>
        /// Duplicates are detected by Name, not by reference, so a different control with a name
        /// already seen is ignored.
        /// </summary>
        internal void SetBackground(ReportControl c)
        {
            if (!backgroundControlNames.Contains(c.Name))
            {
                backgroundControls.Add(c);
                backgroundControlNames.Add(c.Name);
            }
        }

        /// <summary>
        /// Paints all background controls into one bitmap that covers their joint bounding box.
        /// WriteHeader calls this only when the list is non-empty; with no controls, minLeft and
        /// minTop would stay infinite.
        /// </summary>
        private Bitmap GetBackgroundImage()
        {

            var maxBottom = 0d;
            var minLeft = Double.PositiveInfinity;
            var minTop = Double.PositiveInfinity;
            var maxRight = 0d;
            foreach (ReportControl control in backgroundControls)
            {
                minLeft = Math.Min(minLeft, (double)control.Bounds.Left);
                maxRight = Math.Max(maxRight, (double)control.Bounds.Right);
                minTop = Math.Min(minTop, (double) control.Bounds.Top);
                maxBottom = Math.Max(maxBottom, (double) control.Bounds.Bottom);
            }

            // Scale from control bounds to bitmap pixels: a joint box 1000 units wide gives a
            // 320-pixel bitmap, and the int cast truncates.
            const float dpi = 0.32f;

            var width = (int) ((maxRight - minLeft) * dpi);
            var height = (int) ((maxBottom - minTop) * dpi);

            var image = new Bitmap(width, height);

            using (var graphics = Graphics.FromImage(image))
            {
                graphics.PageUnit = GraphicsUnit.Document;
                // Controls are painted from last to first, so controls collected earlier are drawn
                // over those collected later.
                for (int i = backgroundControls.Count-1; i >=0; i--)
                {
                    var c = (ReportControl) backgroundControls[i];
                    // The transform is reset before each offset, so every control is placed
                    // relative to the image origin.
                    graphics.ResetTransform();
                    graphics.TranslateTransform((float)(c.Bounds.Left-minLeft), (float)(c.Bounds.Top-minTop));
                    c.Paint(new PaintArguments(graphics, new VectorRectangle(0d, 0d, 0d, 0d)));
                }
            }
            return image;
        }

        internal RtfExportFilter Filter
        {
            get { return filter; }
        }


        ArrayList fonts = new ArrayList();
        ArrayList colors = new ArrayList();
        Hashtable bookmarks = new Hashtable();

        string title = string.Empty;
        readonly ArrayList backgroundControls = new ArrayList();
        readonly ArrayList backgroundControlNames = new ArrayList();

        float accuracy = 10f;

        public float Accuracy
        {
            get	{ return accuracy; }
            set	{ accuracy = value; }
        }


        int jpegQuality = 75;

        public int JpegQuality
        {
            get { return jpegQuality; }
            set { jpegQuality = value; }
        }
        

        internal Hashtable Bookmarks
        {
            get {return bookmarks;}
        }

        /// <summary>
        /// Each bookmark name is stored once, as both key and value.
        /// </summary>
        internal void AddBookmark(string bookmark)
        {
            if (!bookmarks.Contains(bookmark))
                bookmarks.Add(bookmark, bookmark);
        }

        /// <summary>
        /// Adds the colour on its first request and returns its position in the list that
        /// WriteColorTable emits, so a repeat request returns the same index. Lookup uses Color
        /// equality, under which a named colour and an unnamed colour with the same ARGB are
        /// different entries.
        /// </summary>
        internal int GetColorIndex(Color color)
        {
            if (!colors.Contains(color))
                colors.Add(color);
            return colors.IndexOf(color);
        }

        /// <summary>
        /// Adds the font name on its first request and returns its zero-based list position.
        /// WriteFontTable numbers the same list from 1, so list position n is written as font
        /// number n+1.
        /// </summary>
        internal int GetFontNameIndex(string fontName)
        {
            if (!fonts.Contains(fontName))
                fonts.Add(fontName);
            return fonts.IndexOf(fontName);
        }

        readonly ArrayList pages = new ArrayList();
        public string Title
        {
            get {return title;}
            set {title = value;}
        }

        /// <summary>
        /// An IOException while creating or writing the file is shown in a message box and not
        /// rethrown, so the caller sees the export as finished; other exceptions propagate.
        /// </summary>
        public void Save(string fileName)
        {
            try
            {
                using (var fileStream = new FileStream(fileName, FileMode.Create))
                {
                    Save(fileStream);
                    fileStream.Close();
                }
            }
            catch (IOException ex)
            {
                MessageBox.Show(ex.Message, ex.GetType().ToString());
            }
        }

        /// <summary>
        /// ASCII is enough because ConvertString escapes every character from 128 up. The writer is
        /// flushed but not disposed, so the caller's stream stays open.
        /// </summary>
        public void Save(Stream stream)
        {
            var writer = new StreamWriter(stream, Encoding.ASCII);
            InternalWrite(writer);
        }
        
        public void Render(PageCollection pages)
        {
            Render(pages, null);
        }



        /// <summary>
        /// pc must be set before the pages are built: each RtfPage traces in its constructor, and
        /// the filter's callback reads PageCollection to decide whether a control is on the first
        /// page. Only the background lists are cleared here; fonts, colours and bookmarks carry
        /// over between Render calls on the same instance.
        /// </summary>
        public void Render(PageCollection pages, TableTracer.RenderControlCallback callback)
        {
            backgroundControls.Clear();
            backgroundControlNames.Clear();
            pc = pages;
            this.pages.Clear();
            foreach (Page page in pages)
            {
                var rtfPage = new RtfPage(this, page, callback, accuracy);
                this.pages.Add(rtfPage);
            }
        }
        
        public RtfFile(string title, RtfExportFilter filter)
        {
            this.title = title;
            this.filter = filter;
        }

        public RtfFile(RtfExportFilter filter): this("", filter)
        {
        }


        /// <summary>
        /// The outer braces enclose the whole RTF group. Flush is needed because the writer is
        /// never disposed.
        /// </summary>
        private void InternalWrite(StreamWriter writer)
        {
            writer.Write('{');
            WriteHeader(writer);
            WriteDocument(writer);
            writer.Write('}');
            writer.Flush();
        }

        /// <summary>
        /// Writes the combined background bitmap as a picture shape in the page header, centred on
        /// the middle of the first page. With no pages, or a null first page, the fixed centre
        /// 5953, 8419 is used.
        /// </summary>
        private void WriteSubstrate(StreamWriter writer)
        {
            using (var bitmap = GetBackgroundImage())
            {

                var posRelH = 5953;
                var posRelV = 8419;
                if (PageCollection.Count > 0)
                {
                    var first = PageCollection[0];
                    if (first != null)
                    {
                        var rectangle = first.Bounds;
                        // Example: a page width of 1240 gives Round(1240) = 10*ceil(595.2) = 5960,
                        // so the horizontal centre is 2980.
                        posRelH = (int)Round((float)rectangle.Width) / 2;
                        posRelV = (int)Round((float)first.Bounds.Height) / 2;    
                    }
                    
                }
                

               
                // Half-extents of the shape. A 320-pixel-wide bitmap gives Round(320) = 1540 and
                // 3*1540/2 = 2310, so the shape spans from 2310 left to 2310 right of the centre.
                var w = 3 * (int) Round(bitmap.Width) / 2;
                var h = 3 * (int) Round(bitmap.Height) / 2;
                
                
                writer.WriteLine("{\\header");
                writer.WriteLine("{\\shp");
                writer.WriteLine("{\\*\\shpinst");
                writer.Write(@"\shpleft" + (posRelH - w).ToString());
                writer.Write(@"\shptop" + (posRelV - h).ToString());
                writer.Write(@"\shpright" + (posRelH + w).ToString());
                writer.Write(@"\shpbottom" + (posRelV + h).ToString());
                writer.WriteLine(@"\shpwr3");

                // The bitmap is embedded as a JPEG blip through RtfAdapter.GetRtfBitmap at the
                // configured JpegQuality.
                writer.WriteLine("{\\sp{\\sn pib}{\\sv {\\pict\\jpegblip");
                writer.Write(RtfAdapter.GetRtfBitmap(bitmap, JpegQuality));
                writer.Write("}}}");
                writer.Write("{\\sp{\\sn fLine}{\\sv 0}}");
                writer.Write("{\\sp{\\sn posrelh}{\\sv 0}}");
                writer.Write("{\\sp{\\sn posrelv}{\\sv 0}}");
                writer.WriteLine("}}}");
            }
        }

        /// <summary>
        /// Fonts are numbered from 1 in the order they were first requested, and their names are
        /// escaped through RtfAdapter.ConvertString.
        /// </summary>
        private void WriteFontTable(StreamWriter writer)
        {
            writer.Write(@"{\fonttbl");
            int i = 0;
            foreach (string font in fonts)
            {
                i++;
                writer.Write(@"{\f" + i.ToString() + " " + RtfAdapter.ConvertString(font) + ";}");
            }
            writer.Write("}");
        }

        /// <summary>
        /// Colours are written in registration order with no empty first entry, so an index from
        /// GetColorIndex is that colour's position in this table.
        /// </summary>
        private void WriteColorTable(StreamWriter writer)
        {
            writer.Write(@"{\colortbl");
            foreach (Color color in colors)
            {
                writer.Write(@"\red" + color.R.ToString() + @"\green" + color.G.ToString() + @"\blue" + color.B.ToString() + ";");   
            }
            writer.Write("}");
        }

        private void WriteHeader(StreamWriter writer)
        {
            writer.Write(@"\rtf1\ansi\deff0");
            WriteFontTable(writer);
            WriteColorTable(writer);
            // The background shape is written only when RenderControl marked at least one control,
            // which also keeps GetBackgroundImage from seeing an empty list.
            if (backgroundControls.Count != 0)
            {
                WriteSubstrate(writer);
            }
        }

        /// <summary>
        /// Scales by 24/5 and rounds up to a multiple of 10. For example, 100 gives 480, and 101
        /// gives 10*ceil(48.48) = 490. Page sizes, cell edges and row heights all pass through it.
        /// </summary>
        internal static double Round(double x)
        {
            return 10 * Math.Ceiling(x * 24d / 5d / 10);
        }

        /// <summary>
        /// A section break with a page break comes before every page except the first, so each
        /// report page starts a new RTF page.
        /// </summary>
        private void WriteDocFmt(StreamWriter writer)
        {
            int pageNo = 0;
            foreach (RtfPage page in pages)
            {
                if (pageNo != 0) writer.Write(@"\pard\f1\fs8\sbkpage\sect ");
                page.RtfWrite(writer);
                pageNo++;
            }
        }

        public static string ConvertString(string text)
        {
            var builder = new StringBuilder();
            foreach (char c in text)
            {
                switch (c)
                {
                    case '\\':
                        builder.Append(@"\\");
                        break;
                
                    case '\n':
                        builder.Append(@"\line ");
                        break;
                    
                    case '\t':
                        builder.Append(" ");
                        break;

                    case '{':
                        builder.Append(@"\{");
                        break;
                    
                    case '}':
                        builder.Append(@"\}");
                        break;                    
                
                    default:
                        if (c >= 128)
                        {
                            builder.Append(@"\u" + Convert.ToString((int) (short) c) + "  ");
                        }
                        else
                        {
                            builder.Append(c);
                        }
                        break;

                }
            }

            return builder.ToString();
        }

        private void WriteInfo(StreamWriter writer)
        {
            writer.Write(@"{\title " + ConvertString(Title) + "}");
        }
        
        private void WriteDocument(StreamWriter writer)
        {
            WriteInfo(writer);
            WriteDocFmt(writer);
        }
    }
}
