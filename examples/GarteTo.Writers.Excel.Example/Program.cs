using System;
using System.Drawing;
using System.IO;
using GarteTo.Framework.Drawing;
using GarteTo.Writers.Excel;

namespace GarteTo.Writers.Excel.Example
{
    /// <summary>
    /// Writes a small price list into an .xls file: a merged bold title, a filled and framed
    /// header row, text and number cells, column widths, page margins and a link with a tooltip.
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            // Without an argument the file goes to PriceList.xls in the working directory.
            string fileName = args.Length > 0 ? args[0] : "PriceList.xls";
            Border frame = new Border(new BorderLine(LineStyle.Solid, Color.Black, 1));

            // Null border and a transparent fill leave the title unframed. Only the header row
            // gets a coloured fill.
            CellStyle title = new CellStyle(new FontDescriptor("Arial", 14, FontStyleMode.On, FontStyleMode.Off, FontStyleMode.Off),
                ContentAlignment.MiddleCenter, null, 0, Color.Transparent, Color.DarkBlue, GarteTo.Framework.Drawing.Margins.Empty);
            CellStyle header = new CellStyle(new FontDescriptor("Arial", 10, FontStyleMode.On, FontStyleMode.Off, FontStyleMode.Off),
                ContentAlignment.MiddleCenter, frame, 0, Color.FromArgb(0xDD, 0xEE, 0xFF), Color.Black, GarteTo.Framework.Drawing.Margins.Empty);
            CellStyle text = new CellStyle(new FontDescriptor("Arial", 10),
                ContentAlignment.MiddleLeft, frame, 0, Color.White, Color.Black, GarteTo.Framework.Drawing.Margins.Empty);
            CellStyle price = new CellStyle(new FontDescriptor("Arial", 10),
                ContentAlignment.MiddleRight, frame, 0, Color.White, Color.Black, GarteTo.Framework.Drawing.Margins.Empty);
            // Numbers show two decimals: 0.5 as 0.50, 1.1 as 1.10.
            price.TextFormat = "0.00";

            ExcelSheet sheet = new ExcelSheet("Prices");
            // Spans one row and three columns, matching the three header columns below.
            sheet.WriteCell(1, 1, 1, 3, "Price list", title);
            sheet.WriteCell(2, 1, 1, 1, "Item", header);
            sheet.WriteCell(2, 2, 1, 1, "Count", header);
            sheet.WriteCell(2, 3, 1, 1, "Price", header);
            string[] items = { "Pencil", "Notebook", "Ruler" };
            double[] counts = { 12, 3, 5 };
            double[] prices = { 0.5, 2.25, 1.1 };
            for (int i = 0; i < items.Length; i++)
            {
                sheet.WriteCell(3 + i, 1, 1, 1, items[i], text);
                // Counts share the price style, so 12 shows as 12.00.
                sheet.WriteCell(3 + i, 2, 1, 1, counts[i], price);
                sheet.WriteCell(3 + i, 3, 1, 1, prices[i], price);
            }
            // Link and tooltip cover the same range as the merged title.
            sheet.WriteHyperlink(1, 1, 1, 3, "http://127.0.0.1/prices");
            sheet.WriteTooltip(1, 1, 1, 3, "Prices as of today");
            // Column 2 keeps the default width.
            sheet.SetColumnWidth(1, 24);
            sheet.SetColumnWidth(3, 12);
            sheet.Margins = new GarteTo.Framework.Drawing.Margins(0.5, 0.5, 0.4, 0.4);

            // FileMode.Create overwrites an existing file.
            using (FileStream stream = new FileStream(fileName, FileMode.Create))
            {
                sheet.Save(stream);
            }
            Console.WriteLine("Written " + fileName);
        }
    }
}
