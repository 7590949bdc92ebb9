using GarteTo.Reporting.DOM;
using System.Drawing.Design;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Text;
using GarteTo.Writers.Excel;

namespace GarteTo.Reporting.Export.Excel.Adapters
{
   /// <summary>
   /// Base for adapters that place one report control into a block of sheet cells starting at row
   /// and col and spanning height by width.
   /// </summary>
   public abstract class ExcelAdapter
    {
       /// <summary>
       /// Вывод контрола в  Excal 
       /// </summary>
       /// <param name="sheet">лист Excal</param>
       /// <param name="row">ряд</param>
       /// <param name="col">колонка</param>
       /// <param name="height">высота</param>
       /// <param name="width">ширина</param>
       /// <param name="control">контол, который будет выводиться</param>
       public abstract void Render(ExcelSheet sheet, int row, int col,
           int height, int width, ReportControl control);
    }
}
