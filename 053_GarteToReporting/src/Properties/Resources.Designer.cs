namespace GarteTo.Reporting.Properties {
    using System;
    
    
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и т.д.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("GarteTo.Reporting.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static global::System.Drawing.Bitmap aboutRSS {
            get {
                object obj = ResourceManager.GetObject("aboutRSS", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ActualSize {
            get {
                object obj = ResourceManager.GetObject("ActualSize", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap AddPage {
            get {
                object obj = ResourceManager.GetObject("AddPage", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap AdvancedTextLarge {
            get {
                object obj = ResourceManager.GetObject("AdvancedTextLarge", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap AdvancedTextMedium {
            get {
                object obj = ResourceManager.GetObject("AdvancedTextMedium", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap AdvancedTextSmall {
            get {
                object obj = ResourceManager.GetObject("AdvancedTextSmall", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap AlignContentBottomCenter16 {
            get {
                object obj = ResourceManager.GetObject("AlignContentBottomCenter16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap AlignContentBottomLeft16 {
            get {
                object obj = ResourceManager.GetObject("AlignContentBottomLeft16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap AlignContentBottomRight16 {
            get {
                object obj = ResourceManager.GetObject("AlignContentBottomRight16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap AlignContentMiddleCenter16 {
            get {
                object obj = ResourceManager.GetObject("AlignContentMiddleCenter16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap AlignContentMiddleLeft16 {
            get {
                object obj = ResourceManager.GetObject("AlignContentMiddleLeft16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap AlignContentMiddleRight16 {
            get {
                object obj = ResourceManager.GetObject("AlignContentMiddleRight16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap AlignContentTopCenter16 {
            get {
                object obj = ResourceManager.GetObject("AlignContentTopCenter16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap AlignContentTopLeft16 {
            get {
                object obj = ResourceManager.GetObject("AlignContentTopLeft16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap AlignContentTopRight16 {
            get {
                object obj = ResourceManager.GetObject("AlignContentTopRight16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap AlignObject {
            get {
                object obj = ResourceManager.GetObject("AlignObject", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Angle016 {
            get {
                object obj = ResourceManager.GetObject("Angle016", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Angle18016 {
            get {
                object obj = ResourceManager.GetObject("Angle18016", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Angle27016 {
            get {
                object obj = ResourceManager.GetObject("Angle27016", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Angle9016 {
            get {
                object obj = ResourceManager.GetObject("Angle9016", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap backFill {
            get {
                object obj = ResourceManager.GetObject("backFill", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap BandContainerLarge {
            get {
                object obj = ResourceManager.GetObject("BandContainerLarge", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap BandContainerMedium {
            get {
                object obj = ResourceManager.GetObject("BandContainerMedium", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap BandContainerSmall {
            get {
                object obj = ResourceManager.GetObject("BandContainerSmall", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap BarCodeLarge {
            get {
                object obj = ResourceManager.GetObject("BarCodeLarge", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap BarCodeMedium {
            get {
                object obj = ResourceManager.GetObject("BarCodeMedium", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap BarCodeSmall {
            get {
                object obj = ResourceManager.GetObject("BarCodeSmall", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Bindings {
            get {
                object obj = ResourceManager.GetObject("Bindings", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap blank {
            get {
                object obj = ResourceManager.GetObject("blank", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap BMPExportForDropDown {
            get {
                object obj = ResourceManager.GetObject("BMPExportForDropDown", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap bold {
            get {
                object obj = ResourceManager.GetObject("bold", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Border {
            get {
                object obj = ResourceManager.GetObject("Border", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap BorderAll16 {
            get {
                object obj = ResourceManager.GetObject("BorderAll16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap BorderFill16 {
            get {
                object obj = ResourceManager.GetObject("BorderFill16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap BorderMargins16 {
            get {
                object obj = ResourceManager.GetObject("BorderMargins16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap bottomAlign {
            get {
                object obj = ResourceManager.GetObject("bottomAlign", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap br {
            get {
                object obj = ResourceManager.GetObject("br", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap BringToFront {
            get {
                object obj = ResourceManager.GetObject("BringToFront", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap centeralign {
            get {
                object obj = ResourceManager.GetObject("centeralign", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ChartControlLarge {
            get {
                object obj = ResourceManager.GetObject("ChartControlLarge", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ChartControlMedium {
            get {
                object obj = ResourceManager.GetObject("ChartControlMedium", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ChartControlSmall {
            get {
                object obj = ResourceManager.GetObject("ChartControlSmall", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap CheckScript {
            get {
                object obj = ResourceManager.GetObject("CheckScript", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Clean16 {
            get {
                object obj = ResourceManager.GetObject("Clean16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ClipboardCopy16 {
            get {
                object obj = ResourceManager.GetObject("ClipboardCopy16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ClipboardCut16 {
            get {
                object obj = ResourceManager.GetObject("ClipboardCut16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ClipboardDelete16 {
            get {
                object obj = ResourceManager.GetObject("ClipboardDelete16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ClipboardPaste16 {
            get {
                object obj = ResourceManager.GetObject("ClipboardPaste16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap color {
            get {
                object obj = ResourceManager.GetObject("color", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Content {
            get {
                object obj = ResourceManager.GetObject("Content", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ContentLarge {
            get {
                object obj = ResourceManager.GetObject("ContentLarge", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ContentMedium {
            get {
                object obj = ResourceManager.GetObject("ContentMedium", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ContentSmall {
            get {
                object obj = ResourceManager.GetObject("ContentSmall", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ContinuedPageMode {
            get {
                object obj = ResourceManager.GetObject("ContinuedPageMode", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Copy {
            get {
                object obj = ResourceManager.GetObject("Copy", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Copyfrommaster {
            get {
                object obj = ResourceManager.GetObject("Copyfrommaster", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap CrossBandLarge {
            get {
                object obj = ResourceManager.GetObject("CrossBandLarge", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap CrossBandMedium {
            get {
                object obj = ResourceManager.GetObject("CrossBandMedium", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap CrossBandSmall {
            get {
                object obj = ResourceManager.GetObject("CrossBandSmall", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap CsvExportForDropDown {
            get {
                object obj = ResourceManager.GetObject("CsvExportForDropDown", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Cut {
            get {
                object obj = ResourceManager.GetObject("Cut", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DataBandLarge {
            get {
                object obj = ResourceManager.GetObject("DataBandLarge", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DataBandMedium {
            get {
                object obj = ResourceManager.GetObject("DataBandMedium", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DataBandSmall {
            get {
                object obj = ResourceManager.GetObject("DataBandSmall", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DataSources {
            get {
                object obj = ResourceManager.GetObject("DataSources", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DEAD {
            get {
                object obj = ResourceManager.GetObject("DEAD", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Delete {
            get {
                object obj = ResourceManager.GetObject("Delete", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DeletePage {
            get {
                object obj = ResourceManager.GetObject("DeletePage", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DetailLarge {
            get {
                object obj = ResourceManager.GetObject("DetailLarge", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DetailMedium {
            get {
                object obj = ResourceManager.GetObject("DetailMedium", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DetailSmall {
            get {
                object obj = ResourceManager.GetObject("DetailSmall", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Distribute_Horizontally16 {
            get {
                object obj = ResourceManager.GetObject("Distribute_Horizontally16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DistributeVertically16 {
            get {
                object obj = ResourceManager.GetObject("DistributeVertically16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DocumentProperties {
            get {
                object obj = ResourceManager.GetObject("DocumentProperties", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap down {
            get {
                object obj = ResourceManager.GetObject("down", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DynamicZoom {
            get {
                object obj = ResourceManager.GetObject("DynamicZoom", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Edit16 {
            get {
                object obj = ResourceManager.GetObject("Edit16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap EditReport {
            get {
                object obj = ResourceManager.GetObject("EditReport", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap element_AdvancedText {
            get {
                object obj = ResourceManager.GetObject("element_AdvancedText", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap element_BarCode {
            get {
                object obj = ResourceManager.GetObject("element_BarCode", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap element_ChartControl {
            get {
                object obj = ResourceManager.GetObject("element_ChartControl", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap element_Picture {
            get {
                object obj = ResourceManager.GetObject("element_Picture", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap element_RTF {
            get {
                object obj = ResourceManager.GetObject("element_RTF", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap element_Shape {
            get {
                object obj = ResourceManager.GetObject("element_Shape", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap element_TextBox {
            get {
                object obj = ResourceManager.GetObject("element_TextBox", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap element_Widget {
            get {
                object obj = ResourceManager.GetObject("element_Widget", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap element_WindowsControl {
            get {
                object obj = ResourceManager.GetObject("element_WindowsControl", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap element_ZipCode {
            get {
                object obj = ResourceManager.GetObject("element_ZipCode", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap EmfExportForDropDown {
            get {
                object obj = ResourceManager.GetObject("EmfExportForDropDown", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ExcelExportForDropDown {
            get {
                object obj = ResourceManager.GetObject("ExcelExportForDropDown", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ExcelXmlExportForDropDown {
            get {
                object obj = ResourceManager.GetObject("ExcelXmlExportForDropDown", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Export {
            get {
                object obj = ResourceManager.GetObject("Export", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap fill_conical {
            get {
                object obj = ResourceManager.GetObject("fill_conical", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap fill_empty {
            get {
                object obj = ResourceManager.GetObject("fill_empty", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap fill_hatch {
            get {
                object obj = ResourceManager.GetObject("fill_hatch", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap fill_lineargradient {
            get {
                object obj = ResourceManager.GetObject("fill_lineargradient", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap fill_multigradient {
            get {
                object obj = ResourceManager.GetObject("fill_multigradient", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap fill_solid {
            get {
                object obj = ResourceManager.GetObject("fill_solid", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap fill_spherical {
            get {
                object obj = ResourceManager.GetObject("fill_spherical", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Find {
            get {
                object obj = ResourceManager.GetObject("Find", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap FitContainerBounds16 {
            get {
                object obj = ResourceManager.GetObject("FitContainerBounds16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap FitContainerBounds32 {
            get {
                object obj = ResourceManager.GetObject("FitContainerBounds32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap FitToPageWidth {
            get {
                object obj = ResourceManager.GetObject("FitToPageWidth", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap FitWholePage {
            get {
                object obj = ResourceManager.GetObject("FitWholePage", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap font {
            get {
                object obj = ResourceManager.GetObject("font", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap FontTextColor16 {
            get {
                object obj = ResourceManager.GetObject("FontTextColor16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap FooterLarge {
            get {
                object obj = ResourceManager.GetObject("FooterLarge", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap FooterMedium {
            get {
                object obj = ResourceManager.GetObject("FooterMedium", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap FooterSmall {
            get {
                object obj = ResourceManager.GetObject("FooterSmall", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap GIFExportForDropDown {
            get {
                object obj = ResourceManager.GetObject("GIFExportForDropDown", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap GotoFirstPage {
            get {
                object obj = ResourceManager.GetObject("GotoFirstPage", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap GotoLastPage {
            get {
                object obj = ResourceManager.GetObject("GotoLastPage", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap GotoNextPage {
            get {
                object obj = ResourceManager.GetObject("GotoNextPage", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap GotoPreviewsPage {
            get {
                object obj = ResourceManager.GetObject("GotoPreviewsPage", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap GroupBandLarge {
            get {
                object obj = ResourceManager.GetObject("GroupBandLarge", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap GroupBandMedium {
            get {
                object obj = ResourceManager.GetObject("GroupBandMedium", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap GroupBandSmall {
            get {
                object obj = ResourceManager.GetObject("GroupBandSmall", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap GroupFooterLarge {
            get {
                object obj = ResourceManager.GetObject("GroupFooterLarge", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap GroupFooterMedium {
            get {
                object obj = ResourceManager.GetObject("GroupFooterMedium", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap GroupFooterSmall {
            get {
                object obj = ResourceManager.GetObject("GroupFooterSmall", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap GroupHeaderLarge {
            get {
                object obj = ResourceManager.GetObject("GroupHeaderLarge", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap GroupHeaderMedium {
            get {
                object obj = ResourceManager.GetObject("GroupHeaderMedium", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap GroupHeaderSmall {
            get {
                object obj = ResourceManager.GetObject("GroupHeaderSmall", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap HeaderLarge {
            get {
                object obj = ResourceManager.GetObject("HeaderLarge", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap HeaderMedium {
            get {
                object obj = ResourceManager.GetObject("HeaderMedium", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap HeaderSmall {
            get {
                object obj = ResourceManager.GetObject("HeaderSmall", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap HTMLExportForDropDown {
            get {
                object obj = ResourceManager.GetObject("HTMLExportForDropDown", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap italic {
            get {
                object obj = ResourceManager.GetObject("italic", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap JPGExportForDropDown {
            get {
                object obj = ResourceManager.GetObject("JPGExportForDropDown", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap justifyalign {
            get {
                object obj = ResourceManager.GetObject("justifyalign", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap LayoutAlign16 {
            get {
                object obj = ResourceManager.GetObject("LayoutAlign16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap LayoutAlignBottom16 {
            get {
                object obj = ResourceManager.GetObject("LayoutAlignBottom16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap LayoutAlignCenter16 {
            get {
                object obj = ResourceManager.GetObject("LayoutAlignCenter16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap LayoutAlignLeft16 {
            get {
                object obj = ResourceManager.GetObject("LayoutAlignLeft16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap LayoutAlignMiddle16 {
            get {
                object obj = ResourceManager.GetObject("LayoutAlignMiddle16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap LayoutAlignRight16 {
            get {
                object obj = ResourceManager.GetObject("LayoutAlignRight16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap LayoutAlignTop16 {
            get {
                object obj = ResourceManager.GetObject("LayoutAlignTop16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap LayoutBands {
            get {
                object obj = ResourceManager.GetObject("LayoutBands", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap LayoutBringToFront16 {
            get {
                object obj = ResourceManager.GetObject("LayoutBringToFront16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap LayoutMoveBack16 {
            get {
                object obj = ResourceManager.GetObject("LayoutMoveBack16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap LayoutMoveForward16 {
            get {
                object obj = ResourceManager.GetObject("LayoutMoveForward16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap LayoutSendToBack16 {
            get {
                object obj = ResourceManager.GetObject("LayoutSendToBack16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap LayoutSizeSameHeight16 {
            get {
                object obj = ResourceManager.GetObject("LayoutSizeSameHeight16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap LayoutSizeSameSize16 {
            get {
                object obj = ResourceManager.GetObject("LayoutSizeSameSize16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap LayoutSizeSameWidth16 {
            get {
                object obj = ResourceManager.GetObject("LayoutSizeSameWidth16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap left {
            get {
                object obj = ResourceManager.GetObject("left", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap leftalign {
            get {
                object obj = ResourceManager.GetObject("leftalign", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap marginsEditor {
            get {
                object obj = ResourceManager.GetObject("marginsEditor", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap midleAlign {
            get {
                object obj = ResourceManager.GetObject("midleAlign", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap MoveBackward {
            get {
                object obj = ResourceManager.GetObject("MoveBackward", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap MoveForward {
            get {
                object obj = ResourceManager.GetObject("MoveForward", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap MoveToBack {
            get {
                object obj = ResourceManager.GetObject("MoveToBack", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap MoveToForward {
            get {
                object obj = ResourceManager.GetObject("MoveToForward", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap New {
            get {
                object obj = ResourceManager.GetObject("New", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ObjectBounds {
            get {
                object obj = ResourceManager.GetObject("ObjectBounds", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Open {
            get {
                object obj = ResourceManager.GetObject("Open", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Open1 {
            get {
                object obj = ResourceManager.GetObject("Open1", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap PageFooterLarge {
            get {
                object obj = ResourceManager.GetObject("PageFooterLarge", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap PageFooterMedium {
            get {
                object obj = ResourceManager.GetObject("PageFooterMedium", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap PageFooterSmall {
            get {
                object obj = ResourceManager.GetObject("PageFooterSmall", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap PageHeaderLarge {
            get {
                object obj = ResourceManager.GetObject("PageHeaderLarge", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap PageHeaderMedium {
            get {
                object obj = ResourceManager.GetObject("PageHeaderMedium", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap PageHeaderSmall {
            get {
                object obj = ResourceManager.GetObject("PageHeaderSmall", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap PageOverlayLarge {
            get {
                object obj = ResourceManager.GetObject("PageOverlayLarge", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap PageOverlayMedium {
            get {
                object obj = ResourceManager.GetObject("PageOverlayMedium", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap PageOverlaySmall {
            get {
                object obj = ResourceManager.GetObject("PageOverlaySmall", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap PageProperties {
            get {
                object obj = ResourceManager.GetObject("PageProperties", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap PanTool {
            get {
                object obj = ResourceManager.GetObject("PanTool", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Paste {
            get {
                object obj = ResourceManager.GetObject("Paste", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap PdfExportForDropDown {
            get {
                object obj = ResourceManager.GetObject("PdfExportForDropDown", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap PictureLarge {
            get {
                object obj = ResourceManager.GetObject("PictureLarge", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap PictureMedium {
            get {
                object obj = ResourceManager.GetObject("PictureMedium", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap PictureSmall {
            get {
                object obj = ResourceManager.GetObject("PictureSmall", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap PivotTableLarge {
            get {
                object obj = ResourceManager.GetObject("PivotTableLarge", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap PivotTableMedium {
            get {
                object obj = ResourceManager.GetObject("PivotTableMedium", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap PivotTableSmall {
            get {
                object obj = ResourceManager.GetObject("PivotTableSmall", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap plus {
            get {
                object obj = ResourceManager.GetObject("plus", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap PNGExportForDropDown {
            get {
                object obj = ResourceManager.GetObject("PNGExportForDropDown", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap PreviewReport {
            get {
                object obj = ResourceManager.GetObject("PreviewReport", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Print {
            get {
                object obj = ResourceManager.GetObject("Print", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Redo {
            get {
                object obj = ResourceManager.GetObject("Redo", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Refresh {
            get {
                object obj = ResourceManager.GetObject("Refresh", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap RegionZoom {
            get {
                object obj = ResourceManager.GetObject("RegionZoom", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap RichTextLarge {
            get {
                object obj = ResourceManager.GetObject("RichTextLarge", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap RichTextMedium {
            get {
                object obj = ResourceManager.GetObject("RichTextMedium", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap RichTextSmall {
            get {
                object obj = ResourceManager.GetObject("RichTextSmall", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap right {
            get {
                object obj = ResourceManager.GetObject("right", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap rightalign {
            get {
                object obj = ResourceManager.GetObject("rightalign", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap rss_template {
            get {
                object obj = ResourceManager.GetObject("rss_template", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap RtfExportForDropDown {
            get {
                object obj = ResourceManager.GetObject("RtfExportForDropDown", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Save {
            get {
                object obj = ResourceManager.GetObject("Save", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ScriptEditor {
            get {
                object obj = ResourceManager.GetObject("ScriptEditor", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap SelectTool {
            get {
                object obj = ResourceManager.GetObject("SelectTool", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap SendToBack {
            get {
                object obj = ResourceManager.GetObject("SendToBack", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap shape_arrow_bottom16 {
            get {
                object obj = ResourceManager.GetObject("shape_arrow_bottom16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap shape_arrow_left16 {
            get {
                object obj = ResourceManager.GetObject("shape_arrow_left16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap shape_arrow_right16 {
            get {
                object obj = ResourceManager.GetObject("shape_arrow_right16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap shape_arrow_top16 {
            get {
                object obj = ResourceManager.GetObject("shape_arrow_top16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap shape_cirkle16 {
            get {
                object obj = ResourceManager.GetObject("shape_cirkle16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap shape_cross16 {
            get {
                object obj = ResourceManager.GetObject("shape_cross16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap shape_diamond16 {
            get {
                object obj = ResourceManager.GetObject("shape_diamond16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap shape_left_line16 {
            get {
                object obj = ResourceManager.GetObject("shape_left_line16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap shape_parallelogram16 {
            get {
                object obj = ResourceManager.GetObject("shape_parallelogram16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap shape_pentagon16 {
            get {
                object obj = ResourceManager.GetObject("shape_pentagon16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap shape_right_line16 {
            get {
                object obj = ResourceManager.GetObject("shape_right_line16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap shape_rounded_square16 {
            get {
                object obj = ResourceManager.GetObject("shape_rounded_square16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap shape_square16 {
            get {
                object obj = ResourceManager.GetObject("shape_square16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap shape_star16 {
            get {
                object obj = ResourceManager.GetObject("shape_star16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap shape_triangle16 {
            get {
                object obj = ResourceManager.GetObject("shape_triangle16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ShapeLarge {
            get {
                object obj = ResourceManager.GetObject("ShapeLarge", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ShapeMedium {
            get {
                object obj = ResourceManager.GetObject("ShapeMedium", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ShapeSmall {
            get {
                object obj = ResourceManager.GetObject("ShapeSmall", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ShowContent {
            get {
                object obj = ResourceManager.GetObject("ShowContent", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ShowGrid {
            get {
                object obj = ResourceManager.GetObject("ShowGrid", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ShowHideRulers {
            get {
                object obj = ResourceManager.GetObject("ShowHideRulers", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ShowRulers {
            get {
                object obj = ResourceManager.GetObject("ShowRulers", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap SideBySideLarge {
            get {
                object obj = ResourceManager.GetObject("SideBySideLarge", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap SideBySideMedium {
            get {
                object obj = ResourceManager.GetObject("SideBySideMedium", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap SideBySideSmall {
            get {
                object obj = ResourceManager.GetObject("SideBySideSmall", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap SinglePageMode {
            get {
                object obj = ResourceManager.GetObject("SinglePageMode", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap SnapToGrid {
            get {
                object obj = ResourceManager.GetObject("SnapToGrid", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string String {
            get {
                return ResourceManager.GetString("String", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Bitmap style {
            get {
                object obj = ResourceManager.GetObject("style", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap StyleEditor16 {
            get {
                object obj = ResourceManager.GetObject("StyleEditor16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap StyleGallery16 {
            get {
                object obj = ResourceManager.GetObject("StyleGallery16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap SubReportLarge {
            get {
                object obj = ResourceManager.GetObject("SubReportLarge", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap SubReportMedium {
            get {
                object obj = ResourceManager.GetObject("SubReportMedium", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap SubReportSmall {
            get {
                object obj = ResourceManager.GetObject("SubReportSmall", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap substract {
            get {
                object obj = ResourceManager.GetObject("substract", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap TextBoxLarge {
            get {
                object obj = ResourceManager.GetObject("TextBoxLarge", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap TextBoxMedium {
            get {
                object obj = ResourceManager.GetObject("TextBoxMedium", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap TextBoxSmall {
            get {
                object obj = ResourceManager.GetObject("TextBoxSmall", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap textFill {
            get {
                object obj = ResourceManager.GetObject("textFill", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap textFormat {
            get {
                object obj = ResourceManager.GetObject("textFormat", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap TIFFExportForDropDown {
            get {
                object obj = ResourceManager.GetObject("TIFFExportForDropDown", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap topAlign {
            get {
                object obj = ResourceManager.GetObject("topAlign", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap TxtExportForDropDown {
            get {
                object obj = ResourceManager.GetObject("TxtExportForDropDown", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap underline {
            get {
                object obj = ResourceManager.GetObject("underline", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Undo {
            get {
                object obj = ResourceManager.GetObject("Undo", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap up {
            get {
                object obj = ResourceManager.GetObject("up", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap useStyle {
            get {
                object obj = ResourceManager.GetObject("useStyle", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string VB {
            get {
                return ResourceManager.GetString("VB", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Bitmap whitespace {
            get {
                object obj = ResourceManager.GetObject("whitespace", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap WidgetLarge {
            get {
                object obj = ResourceManager.GetObject("WidgetLarge", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap WidgetMedium {
            get {
                object obj = ResourceManager.GetObject("WidgetMedium", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap WidgetSmall {
            get {
                object obj = ResourceManager.GetObject("WidgetSmall", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap WindowsDatasSource16 {
            get {
                object obj = ResourceManager.GetObject("WindowsDatasSource16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap WindowsProperties16 {
            get {
                object obj = ResourceManager.GetObject("WindowsProperties16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap WinFormsControlLarge {
            get {
                object obj = ResourceManager.GetObject("WinFormsControlLarge", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap WinFormsControlMedium {
            get {
                object obj = ResourceManager.GetObject("WinFormsControlMedium", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap WinFormsControlSmall {
            get {
                object obj = ResourceManager.GetObject("WinFormsControlSmall", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap XlsxExportForDropDown {
            get {
                object obj = ResourceManager.GetObject("XlsxExportForDropDown", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap XpsExportForDropDown {
            get {
                object obj = ResourceManager.GetObject("XpsExportForDropDown", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ZipCodeLarge {
            get {
                object obj = ResourceManager.GetObject("ZipCodeLarge", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ZipCodeMedium {
            get {
                object obj = ResourceManager.GetObject("ZipCodeMedium", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ZipCodeSmall {
            get {
                object obj = ResourceManager.GetObject("ZipCodeSmall", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ZoomIn {
            get {
                object obj = ResourceManager.GetObject("ZoomIn", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ZoomOut {
            get {
                object obj = ResourceManager.GetObject("ZoomOut", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
    }
}
