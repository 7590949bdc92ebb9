using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Export.Attribute;
using GarteTo.Reporting.Export.Csv.Adapters;
using GarteTo.Reporting.Export.Tracing;

namespace GarteTo.Reporting.Export.Csv
{
    /// <summary>
    /// Экспортирует страницы отчета в CSV: каждая страница раскладывается в таблицу
    /// (<see cref="TableTracer"/>), каждый ряд таблицы становится строкой файла, каждая колонка - полем.
    /// </summary>
    [ToolboxBitmap(typeof(CsvExportFilter))]
    public class CsvExportFilter : ExportFilter
    {
        private const string CsvMimeType = "text/csv";
        private static Hashtable AdaptersTypes = new Hashtable();

        private string separator = ",";
        private bool isAlign = true;
        private float accuracy = 10f;
        private Encoding encoding = Encoding.UTF8;

        /// <summary>
        /// Registers the factory and the built-in adapters once per process.
        /// </summary>
        static CsvExportFilter()
        {
            ExportFilters.Add(CsvExportFilterFactory.Factory);
            RegisterAdapter(typeof(GarteTo.Reporting.DOM.TextBox), typeof(TextBoxCsvAdapter));
            RegisterAdapter(typeof(AdvancedText), typeof(AdvancedTextCsvAdapter));
        }

        public CsvExportFilter() {}

        public CsvExportFilter(IContainer container)
        {
            container.Add(this);
        }

        public override string MimeType
        {
            get { return CsvMimeType; }
        }

        /// <summary>
        /// Gets or sets the text between the fields of a line.
        /// </summary>
        [DefaultValue(","), ExportOption("Separator"), Category("Filter Options")]
        public string Separator
        {
            get { return separator; }
            set { separator = value; }
        }

        /// <summary>
        /// Gets or sets whether the fields are padded with spaces to the width of their column,
        /// placed as the controls align their text.
        /// </summary>
        [DefaultValue(true), ExportOption("IsAlign"), Category("Filter Options")]
        public bool IsAlign
        {
            get { return isAlign; }
            set { isAlign = value; }
        }

        /// <summary>
        /// Layout tolerance in report units: control edges closer than this share a column or row.
        /// </summary>
        [DefaultValue(10f), ExportOption("Accuracy"), Category("Filter Options")]
        public float Accuracy
        {
            get { return accuracy; }
            set { accuracy = value; }
        }

        /// <summary>
        /// Gets or sets the encoding of the text written.
        /// </summary>
        [Browsable(false)]
        public Encoding Encoding
        {
            get { return encoding; }
            set { encoding = value; }
        }

        public override ExportFilterFactory GetFactory()
        {
            return CsvExportFilterFactory.Factory;
        }

        /// <summary>
        /// Registering a control type a second time replaces its adapter type.
        /// </summary>
        public static void RegisterAdapter(Type controlType, Type adapterType)
        {
            AdaptersTypes[controlType] = adapterType;
        }

        /// <summary>
        /// Walks up the base types, so the most derived registered type wins; null when none is
        /// registered.
        /// </summary>
        public static CsvAdapter FindAdapter(Type type)
        {
            while (type != null && type != typeof(object))
            {
                if (AdaptersTypes.ContainsKey(type))
                    return (CsvAdapter) Activator.CreateInstance((Type) AdaptersTypes[type]);
                type = type.BaseType;
            }
            return null;
        }

        protected override void ExportDocument(Document document, Stream stream)
        {
            StreamWriter writer = new StreamWriter(stream, encoding);
            foreach (Page page in SelectPages(document.Pages))
                WritePage(writer, page);
            writer.Flush();
        }

        /// <summary>
        /// Writes the rows of the page that hold a control. A control spanning several columns
        /// or rows gives its text to its first field only.
        /// </summary>
        private void WritePage(StreamWriter writer, Page page)
        {
            TableTracer tracer = new TableTracer();
            tracer.Accuracy = accuracy;
            tracer.ClearTable();
            tracer.Trace(page);

            int columns = tracer.X.Count - 1;
            ArrayList lines = new ArrayList();
            for (int row = 0; row < tracer.Y.Count - 1; row++)
            {
                string[] fields = new string[columns];
                ContentAlignment[] alignments = new ContentAlignment[columns];
                bool hasControl = false;
                for (int i = 0; i < tracer.CountXCells(row); i++)
                {
                    Cell cell = tracer.GetCell(i, row);
                    if (cell.Control == null)
                        continue;
                    hasControl = true;
                    CsvAdapter adapter = FindAdapter(cell.Control.GetType());
                    if (cell.Rendered || adapter == null)
                        continue;
                    cell.Rendered = true;
                    int column = tracer.X.GetClosestIndex(cell.Bounds.Left);
                    fields[column] = adapter.GetText(cell.Control);
                    alignments[column] = adapter.GetAlignment(cell.Control);
                }
                if (hasControl)
                    lines.Add(new object[] {fields, alignments});
            }

            int[] widths = new int[columns];
            if (isAlign)
                foreach (object[] line in lines)
                    for (int c = 0; c < columns; c++)
                        widths[c] = Math.Max(widths[c], Quote(((string[]) line[0])[c]).Length);

            foreach (object[] line in lines)
            {
                string[] fields = (string[]) line[0];
                ContentAlignment[] alignments = (ContentAlignment[]) line[1];
                StringBuilder text = new StringBuilder();
                for (int c = 0; c < columns; c++)
                {
                    if (c > 0)
                        text.Append(separator);
                    text.Append(Align(Quote(fields[c]), widths[c], alignments[c]));
                }
                writer.WriteLine(text.ToString());
            }
        }

        /// <summary>
        /// Quotes a field that holds the separator, a quote or a line break, doubling its quotes.
        /// </summary>
        private string Quote(string text)
        {
            if (text == null)
                return string.Empty;
            if ((separator.Length > 0 && text.IndexOf(separator) >= 0) || text.IndexOfAny(new char[] {'"', '\r', '\n'}) >= 0)
                return "\"" + text.Replace("\"", "\"\"") + "\"";
            return text;
        }

        private static string Align(string text, int width, ContentAlignment alignment)
        {
            int free = width - text.Length;
            if (free <= 0)
                return text;
            switch (alignment)
            {
                case ContentAlignment.TopRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.BottomRight:
                    return text.PadLeft(width);
                case ContentAlignment.TopCenter:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.BottomCenter:
                    return new string(' ', free / 2) + text + new string(' ', free - free / 2);
                default:
                    return text.PadRight(width);
            }
        }
    }
}
