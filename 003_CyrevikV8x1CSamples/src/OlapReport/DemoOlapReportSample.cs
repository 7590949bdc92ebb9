/*
 * Builds an OLAP report from the demo database. It opens a session, queries order lines together
 * with fields of their orders, and unloads the result into a DataTable. That table feeds a
 * DataCube whose layout comes from an embedded resource. The grid is then shown in a wizard and
 * after that in an OK/Cancel dialog.
 */
using System.IO;
using System.Reflection;
using Cyrevik.V8x1C.DOM;
using GarteTo.Olap.Windows.Forms;
using GarteTo.Olap;
using Cyrevik.V8x1C.Samples.Connection;

namespace Cyrevik.V8x1C.Samples.OlapReport
{
    /// <summary>
    /// Пример создания OLAP-отчета из запроса к демо-базе.
    /// </summary>
    public static class DemoOlapReportSample
    {
        /// <summary>
        /// Название примера.
        /// </summary>
        public const string Name = "OLAP отчет на демо-базе";

        /// <summary>
        /// Запустить пример.
        /// </summary>
        public static void Run()
        {


            Session s = ConnectionSample.CreateDemoSession();

            // A null session ends the sample here, and no window is shown.
            if (s == null) return;

            // The left join keeps every order line and adds the fields of its order. The WHERE
            // clause then drops lines whose order has its deletion mark set.
            string queryString =
           @"
ВЫБРАТЬ   
    Представление(ЗаказСоставЗаказа.Номенклатура) КАК Номенклатура,
    ЗаказСоставЗаказа.Количество,
    Представление(Заказ.Контрагент) КАК Контрагент,
    Представление(Заказ.СтатусДокумента) КАК СтатусДокумента,
    Заказ.СуммаДокумента
ИЗ Документ.Заказ.СоставЗаказа КАК ЗаказСоставЗаказа
   ЛЕВОЕ СОЕДИНЕНИЕ Документ.Заказ КАК Заказ 
ПО ЗаказСоставЗаказа.Ссылка = Заказ.Ссылка
ГДЕ НЕ(Заказ.ПометкаУдаления)
";

            Query q = new Query(s,queryString);
            QueryResult r = q.Execute();
            ValueTable vt = r.Unload();
            System.Data.DataTable dt = vt.ToDataTable(true, vt.LoadCache());

            DataCubeGrid grd = new DataCubeGrid();
            grd.Size = new System.Drawing.Size(700, 500);

            DataCube dataCube = new DataCube();
            dataCube.DataSource = dt;

            // The resource name is the assembly name followed by
            // OlapReport.DemoOlapReportSampleLayout.dcl. The using block disposes the stream once
            // the layout has loaded.
            using (Stream ms = Assembly.GetExecutingAssembly().
                GetManifestResourceStream(Assembly.GetExecutingAssembly().GetName().Name + "." +
                "OlapReport.DemoOlapReportSampleLayout.dcl"))
            {
                dataCube.Load(ms);
            }

            // The cube gets both its data source and its layout before the grid uses it and opens
            // the wizard.
            grd.Source = dataCube;
            grd.ShowWizardDialog();
            
            dataCube.RaiseDataCubeChanged();
            
            Utils.ShowOKCancelDialog(Name, grd);

        }



    }
}
