/*
 * Turns a barcode element of the imported report into a BarCode report component. Prepare creates
 * the BarCode and hides its label. It then lets the base class add the BarCode to the container
 * and register the shared handlers, and adds handlers for Text, DataField and BarStyle. During
 * processing, Text sets a fixed code, DataField binds the Code property to a data field, and
 * BarStyle picks the symbology from a numeric code. All of these handlers write to the single
 * barCode instance that GetControl returns, not to the component argument they receive.
 */
using GarteTo.Framework.Drawing;
using GarteTo.Reporting.DOM;

namespace GarteTo.Reporting.Import.ActiveReports.DOMImporter
{
    internal class BarcodeImporter: VisualControlImporter
    {
        /// <summary>
        /// Created anew in each Prepare call and returned by GetControl; every handler here writes
        /// to this instance.
        /// </summary>
        private BarCode barCode;

        public BarcodeImporter(ContainerControl container, Importer importer)
            : base(container, importer)
        {
        }

        public override void Prepare()
        {
            // Must come before base.Prepare, because the base adds whatever GetControl returns to
            // the container's Controls.
            barCode = new BarCode();
            // Imported barcodes start with the label hidden; none of the handlers here turns it
            // back on.
            barCode.ShowLabel = false;
            base.Prepare();
            attributeHandlers.Add("Text", new AttributeHandler(TextHandler));
            attributeHandlers.Add("DataField", new AttributeHandler(DataFieldHandler));
            attributeHandlers.Add("BarStyle", new AttributeHandler(BarStyleHandler));
        }

        public override ReportComponent GetControl()
        {
            return barCode;
        }
        
        /// <summary>
        /// Maps the numeric style code to a BarCodeType. 3 gives Code39, 4 interleaved 2 of 5, 5
        /// and 8 Code128B, 7 PostNet, 9 Code128C and 10 Code39Extended. 12 to 14 give the UPC
        /// variants, 15 and 16 Code93 and its extended form, 18 MSI, 19 Codabar and 27 QRCode. 0 to
        /// 2, 6, 11, 17 and 20 to 26 all map to Code128A. A value outside 0 to 27, or one written
        /// differently such as "03", matches no case and leaves CodeType at whatever the new
        /// BarCode had.
        /// </summary>
        private void BarStyleHandler(string name, string value, ReportComponent component)
        {
            switch (value)
            {
                case "0":
                    {
                        barCode.CodeType = BarCodeType.Code128A;
                        break;
                    }
                case "1":
                    {
                        barCode.CodeType = BarCodeType.Code128A;
                        break;
                    }
                case "2":
                    {
                        barCode.CodeType = BarCodeType.Code128A;
                        break;
                    }
                case "3":
                    {
                        barCode.CodeType = BarCodeType.Code39;
                        break;
                    }
                case "4":
                    {
                        barCode.CodeType = BarCodeType.Code_2_5_interleaved;
                        break;
                    }
                case "5":
                    {
                        barCode.CodeType = BarCodeType.Code128B;
                        break;
                    }
                case "6":
                    {
                        barCode.CodeType = BarCodeType.Code128A;
                        break;
                    }
                case "7":
                    {
                        barCode.CodeType = BarCodeType.CodePostNet;
                        break;
                    }
                case "8":
                    {
                        barCode.CodeType = BarCodeType.Code128B;
                        break;
                    }
                case "9":
                    {
                        barCode.CodeType = BarCodeType.Code128C;
                        break;
                    }
                case "10":
                    {
                        barCode.CodeType = BarCodeType.Code39Extended;
                        break;
                    }
                case "11":
                    {
                        barCode.CodeType = BarCodeType.Code128A;
                        break;
                    }
                case "12":
                    {
                        barCode.CodeType = BarCodeType.CodeUPC_A;
                        break;
                    }
                case "13":
                    {
                        barCode.CodeType = BarCodeType.CodeUPC_E0;
                        break;
                    }
                case "14":
                    {
                        barCode.CodeType = BarCodeType.CodeUPC_E1;
                        break;
                    }
                case "15":
                    {
                        barCode.CodeType = BarCodeType.Code93;
                        break;
                    }
                case "16":
                    {
                        barCode.CodeType = BarCodeType.Code93Extended;
                        break;
                    }
                case "17":
                    {
                        barCode.CodeType = BarCodeType.Code128A;
                        break;
                    }
                case "18":
                    {
                        barCode.CodeType = BarCodeType.CodeMSI;
                        break;
                    }
                case "19":
                    {
                        barCode.CodeType = BarCodeType.CodeCodabar;
                        break;
                    }
                case "20":
                    {
                        barCode.CodeType = BarCodeType.Code128A;
                        break;
                    }
                case "21":
                    {
                        barCode.CodeType = BarCodeType.Code128A;
                        break;
                    }
                case "22":
                    {
                        barCode.CodeType = BarCodeType.Code128A;
                        break;
                    }
                case "23":
                    {
                        barCode.CodeType = BarCodeType.Code128A;
                        break;
                    }
                case "24":
                    {
                        barCode.CodeType = BarCodeType.Code128A;
                        break;
                    }
                case "25":
                    {
                        barCode.CodeType = BarCodeType.Code128A;
                        break;
                    }
                case "26":
                    {
                        barCode.CodeType = BarCodeType.Code128A;
                        break;
                    }
                case "27":
                    {
                        barCode.CodeType = BarCodeType.QRCode;
                        break;
                    }
            }

        }

        private void TextHandler(string name, string value, ReportComponent component)
        {
            // A fixed code string taken straight from the attribute; a DataField binding on the
            // same element targets this same Code property.
            barCode.Code = value;
        }

        private void DataFieldHandler(string name, string value, ReportComponent component)
        {
            // Adds a binding of the Code property to the field named by the attribute value, built
            // by the base class's CreateDataBinding.
            barCode.DataBindings.Add(CreateDataBinding("Code", value));
        }
    }
}
