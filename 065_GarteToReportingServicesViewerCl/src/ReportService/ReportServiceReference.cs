namespace GarteTo.ReportingServices.Viewer.Client.ReportService {
    using System.Runtime.Serialization;
    using System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ExceptionDetailBase", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.ReportingServices.Sh" +
        "ared.Exceptions")]
    [System.SerializableAttribute()]
    public partial class ExceptionDetailBase : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {

        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MessageField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StackTraceField;

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Message {
            get {
                return this.MessageField;
            }
            set {
                if ((object.ReferenceEquals(this.MessageField, value) != true)) {
                    this.MessageField = value;
                    this.RaisePropertyChanged("Message");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string StackTrace {
            get {
                return this.StackTraceField;
            }
            set {
                if ((object.ReferenceEquals(this.StackTraceField, value) != true)) {
                    this.StackTraceField = value;
                    this.RaisePropertyChanged("StackTrace");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
namespace GarteTo.ReportingServices.Viewer.Client.ReportService {
    using System.Runtime.Serialization;
    using System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SearchResult", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.ReportingServices.Sh" +
        "ared.Types")]
    [System.SerializableAttribute()]
    public partial class SearchResult : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {

        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int CurrentPageNumberField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ErrorMessageField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PageCountField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ResultFoundField;

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int CurrentPageNumber {
            get {
                return this.CurrentPageNumberField;
            }
            set {
                if ((this.CurrentPageNumberField.Equals(value) != true)) {
                    this.CurrentPageNumberField = value;
                    this.RaisePropertyChanged("CurrentPageNumber");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string ErrorMessage {
            get {
                return this.ErrorMessageField;
            }
            set {
                if ((object.ReferenceEquals(this.ErrorMessageField, value) != true)) {
                    this.ErrorMessageField = value;
                    this.RaisePropertyChanged("ErrorMessage");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PageCount {
            get {
                return this.PageCountField;
            }
            set {
                if ((this.PageCountField.Equals(value) != true)) {
                    this.PageCountField = value;
                    this.RaisePropertyChanged("PageCount");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ResultFound {
            get {
                return this.ResultFoundField;
            }
            set {
                if ((this.ResultFoundField.Equals(value) != true)) {
                    this.ResultFoundField = value;
                    this.RaisePropertyChanged("ResultFound");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
namespace GarteTo.ReportingServices.Viewer.Client.ReportService {
    using System.Runtime.Serialization;
    using System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DocumentInfo", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.ReportingServices.Vi" +
        "ewer.Types")]
    [System.SerializableAttribute()]
    public partial class DocumentInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {

        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private GarteTo.ReportingServices.Viewer.Client.ReportService.HeaberFooterInfo FooterField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private GarteTo.ReportingServices.Viewer.Client.ReportService.HeaberFooterInfo HeaderField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ID_HACKField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime LastReadField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PagesCountField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool PagesCounterIsReadyField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool PagesCounterIsUpdatingField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private float VerticalGriderHeightField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private float VerticalGriderWidthField;

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public GarteTo.ReportingServices.Viewer.Client.ReportService.HeaberFooterInfo Footer {
            get {
                return this.FooterField;
            }
            set {
                if ((object.ReferenceEquals(this.FooterField, value) != true)) {
                    this.FooterField = value;
                    this.RaisePropertyChanged("Footer");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public GarteTo.ReportingServices.Viewer.Client.ReportService.HeaberFooterInfo Header {
            get {
                return this.HeaderField;
            }
            set {
                if ((object.ReferenceEquals(this.HeaderField, value) != true)) {
                    this.HeaderField = value;
                    this.RaisePropertyChanged("Header");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string ID_HACK {
            get {
                return this.ID_HACKField;
            }
            set {
                if ((object.ReferenceEquals(this.ID_HACKField, value) != true)) {
                    this.ID_HACKField = value;
                    this.RaisePropertyChanged("ID_HACK");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime LastRead {
            get {
                return this.LastReadField;
            }
            set {
                if ((this.LastReadField.Equals(value) != true)) {
                    this.LastReadField = value;
                    this.RaisePropertyChanged("LastRead");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PagesCount {
            get {
                return this.PagesCountField;
            }
            set {
                if ((this.PagesCountField.Equals(value) != true)) {
                    this.PagesCountField = value;
                    this.RaisePropertyChanged("PagesCount");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PagesCounterIsReady {
            get {
                return this.PagesCounterIsReadyField;
            }
            set {
                if ((this.PagesCounterIsReadyField.Equals(value) != true)) {
                    this.PagesCounterIsReadyField = value;
                    this.RaisePropertyChanged("PagesCounterIsReady");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PagesCounterIsUpdating {
            get {
                return this.PagesCounterIsUpdatingField;
            }
            set {
                if ((this.PagesCounterIsUpdatingField.Equals(value) != true)) {
                    this.PagesCounterIsUpdatingField = value;
                    this.RaisePropertyChanged("PagesCounterIsUpdating");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public float VerticalGriderHeight {
            get {
                return this.VerticalGriderHeightField;
            }
            set {
                if ((this.VerticalGriderHeightField.Equals(value) != true)) {
                    this.VerticalGriderHeightField = value;
                    this.RaisePropertyChanged("VerticalGriderHeight");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public float VerticalGriderWidth {
            get {
                return this.VerticalGriderWidthField;
            }
            set {
                if ((this.VerticalGriderWidthField.Equals(value) != true)) {
                    this.VerticalGriderWidthField = value;
                    this.RaisePropertyChanged("VerticalGriderWidth");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
namespace GarteTo.ReportingServices.Viewer.Client.ReportService {
    using System.Runtime.Serialization;
    using System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PageInfo", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.ReportingServices.Vi" +
        "ewer.Types")]
    [System.SerializableAttribute()]
    public partial class PageInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {

        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private GarteTo.ReportingServices.Viewer.Client.ReportService.HeaberFooterInfo FooterField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private GarteTo.ReportingServices.Viewer.Client.ReportService.MapInfo HtmlMapField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string HyperlinksField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ID_HACKField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NonSVGTextField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PageIndexField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime RenderedField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private GarteTo.ReportingServices.Viewer.Client.ReportService.HeaberFooterInfo TitleField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UnexportableTextField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private float VerticalSeparatorHeightField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private float VerticalSeparatorWidthField;

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public GarteTo.ReportingServices.Viewer.Client.ReportService.HeaberFooterInfo Footer {
            get {
                return this.FooterField;
            }
            set {
                if ((object.ReferenceEquals(this.FooterField, value) != true)) {
                    this.FooterField = value;
                    this.RaisePropertyChanged("Footer");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public GarteTo.ReportingServices.Viewer.Client.ReportService.MapInfo HtmlMap {
            get {
                return this.HtmlMapField;
            }
            set {
                if ((object.ReferenceEquals(this.HtmlMapField, value) != true)) {
                    this.HtmlMapField = value;
                    this.RaisePropertyChanged("HtmlMap");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Hyperlinks {
            get {
                return this.HyperlinksField;
            }
            set {
                if ((object.ReferenceEquals(this.HyperlinksField, value) != true)) {
                    this.HyperlinksField = value;
                    this.RaisePropertyChanged("Hyperlinks");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string ID_HACK {
            get {
                return this.ID_HACKField;
            }
            set {
                if ((object.ReferenceEquals(this.ID_HACKField, value) != true)) {
                    this.ID_HACKField = value;
                    this.RaisePropertyChanged("ID_HACK");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string NonSVGText {
            get {
                return this.NonSVGTextField;
            }
            set {
                if ((object.ReferenceEquals(this.NonSVGTextField, value) != true)) {
                    this.NonSVGTextField = value;
                    this.RaisePropertyChanged("NonSVGText");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PageIndex {
            get {
                return this.PageIndexField;
            }
            set {
                if ((this.PageIndexField.Equals(value) != true)) {
                    this.PageIndexField = value;
                    this.RaisePropertyChanged("PageIndex");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Rendered {
            get {
                return this.RenderedField;
            }
            set {
                if ((this.RenderedField.Equals(value) != true)) {
                    this.RenderedField = value;
                    this.RaisePropertyChanged("Rendered");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public GarteTo.ReportingServices.Viewer.Client.ReportService.HeaberFooterInfo Title {
            get {
                return this.TitleField;
            }
            set {
                if ((object.ReferenceEquals(this.TitleField, value) != true)) {
                    this.TitleField = value;
                    this.RaisePropertyChanged("Title");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string UnexportableText {
            get {
                return this.UnexportableTextField;
            }
            set {
                if ((object.ReferenceEquals(this.UnexportableTextField, value) != true)) {
                    this.UnexportableTextField = value;
                    this.RaisePropertyChanged("UnexportableText");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public float VerticalSeparatorHeight {
            get {
                return this.VerticalSeparatorHeightField;
            }
            set {
                if ((this.VerticalSeparatorHeightField.Equals(value) != true)) {
                    this.VerticalSeparatorHeightField = value;
                    this.RaisePropertyChanged("VerticalSeparatorHeight");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public float VerticalSeparatorWidth {
            get {
                return this.VerticalSeparatorWidthField;
            }
            set {
                if ((this.VerticalSeparatorWidthField.Equals(value) != true)) {
                    this.VerticalSeparatorWidthField = value;
                    this.RaisePropertyChanged("VerticalSeparatorWidth");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
namespace GarteTo.ReportingServices.Viewer.Client.ReportService {
    using System.Runtime.Serialization;
    using System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ThumbnailInfo", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.ReportingServices.Vi" +
        "ewer.Types")]
    [System.SerializableAttribute()]
    public partial class ThumbnailInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {

        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ID_HACKField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PageNumberField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ThumbnailField;

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string ID_HACK {
            get {
                return this.ID_HACKField;
            }
            set {
                if ((object.ReferenceEquals(this.ID_HACKField, value) != true)) {
                    this.ID_HACKField = value;
                    this.RaisePropertyChanged("ID_HACK");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PageNumber {
            get {
                return this.PageNumberField;
            }
            set {
                if ((this.PageNumberField.Equals(value) != true)) {
                    this.PageNumberField = value;
                    this.RaisePropertyChanged("PageNumber");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Thumbnail {
            get {
                return this.ThumbnailField;
            }
            set {
                if ((object.ReferenceEquals(this.ThumbnailField, value) != true)) {
                    this.ThumbnailField = value;
                    this.RaisePropertyChanged("Thumbnail");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
namespace GarteTo.ReportingServices.Viewer.Client.ReportService {
    using System.Runtime.Serialization;
    using System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ReportExecutionInfo", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.ReportingServices.Vi" +
        "ewer.Types")]
    [System.SerializableAttribute()]
    public partial class ReportExecutionInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {

        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<GarteTo.ReportingServices.Viewer.Client.ReportService.ReportDataSourceCredential> CredentialsField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string HistoryIDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsPreviewField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsReportRequiredCredentialsField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<GarteTo.ReportingServices.Viewer.Client.ReportService.ReportParameterValue> ParametersValuesField;

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Collections.ObjectModel.ObservableCollection<GarteTo.ReportingServices.Viewer.Client.ReportService.ReportDataSourceCredential> Credentials {
            get {
                return this.CredentialsField;
            }
            set {
                if ((object.ReferenceEquals(this.CredentialsField, value) != true)) {
                    this.CredentialsField = value;
                    this.RaisePropertyChanged("Credentials");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string HistoryID {
            get {
                return this.HistoryIDField;
            }
            set {
                if ((object.ReferenceEquals(this.HistoryIDField, value) != true)) {
                    this.HistoryIDField = value;
                    this.RaisePropertyChanged("HistoryID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsPreview {
            get {
                return this.IsPreviewField;
            }
            set {
                if ((this.IsPreviewField.Equals(value) != true)) {
                    this.IsPreviewField = value;
                    this.RaisePropertyChanged("IsPreview");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsReportRequiredCredentials {
            get {
                return this.IsReportRequiredCredentialsField;
            }
            set {
                if ((this.IsReportRequiredCredentialsField.Equals(value) != true)) {
                    this.IsReportRequiredCredentialsField = value;
                    this.RaisePropertyChanged("IsReportRequiredCredentials");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Collections.ObjectModel.ObservableCollection<GarteTo.ReportingServices.Viewer.Client.ReportService.ReportParameterValue> ParametersValues {
            get {
                return this.ParametersValuesField;
            }
            set {
                if ((object.ReferenceEquals(this.ParametersValuesField, value) != true)) {
                    this.ParametersValuesField = value;
                    this.RaisePropertyChanged("ParametersValues");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
namespace GarteTo.ReportingServices.Viewer.Client.ReportService {
    using System.Runtime.Serialization;
    using System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="HeaberFooterInfo", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.ReportingServices.Vi" +
        "ewer.Types")]
    [System.SerializableAttribute()]
    public partial class HeaberFooterInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {

        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool DsiplayHeaderField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private float GridHeightField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private float GridWidthField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<GarteTo.ReportingServices.Viewer.Client.ReportService.ReportComponent> ReportComponentsField;

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool DsiplayHeader {
            get {
                return this.DsiplayHeaderField;
            }
            set {
                if ((this.DsiplayHeaderField.Equals(value) != true)) {
                    this.DsiplayHeaderField = value;
                    this.RaisePropertyChanged("DsiplayHeader");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public float GridHeight {
            get {
                return this.GridHeightField;
            }
            set {
                if ((this.GridHeightField.Equals(value) != true)) {
                    this.GridHeightField = value;
                    this.RaisePropertyChanged("GridHeight");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public float GridWidth {
            get {
                return this.GridWidthField;
            }
            set {
                if ((this.GridWidthField.Equals(value) != true)) {
                    this.GridWidthField = value;
                    this.RaisePropertyChanged("GridWidth");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string ID {
            get {
                return this.IDField;
            }
            set {
                if ((object.ReferenceEquals(this.IDField, value) != true)) {
                    this.IDField = value;
                    this.RaisePropertyChanged("ID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Collections.ObjectModel.ObservableCollection<GarteTo.ReportingServices.Viewer.Client.ReportService.ReportComponent> ReportComponents {
            get {
                return this.ReportComponentsField;
            }
            set {
                if ((object.ReferenceEquals(this.ReportComponentsField, value) != true)) {
                    this.ReportComponentsField = value;
                    this.RaisePropertyChanged("ReportComponents");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
namespace GarteTo.ReportingServices.Viewer.Client.ReportService {
    using System.Runtime.Serialization;
    using System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ReportComponent", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.ReportingServices.Vi" +
        "ewer.Types")]
    [System.SerializableAttribute()]
    public partial class ReportComponent : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {

        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ContentField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private float HeightField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private GarteTo.ReportingServices.Viewer.Client.ReportService.ReportComponentTypeEnum TypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<GarteTo.ReportingServices.Viewer.Client.ReportService.MapAreaData> UnexportableContentField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private float WidthField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private float XField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private float YField;

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Content {
            get {
                return this.ContentField;
            }
            set {
                if ((object.ReferenceEquals(this.ContentField, value) != true)) {
                    this.ContentField = value;
                    this.RaisePropertyChanged("Content");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public float Height {
            get {
                return this.HeightField;
            }
            set {
                if ((this.HeightField.Equals(value) != true)) {
                    this.HeightField = value;
                    this.RaisePropertyChanged("Height");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string ID {
            get {
                return this.IDField;
            }
            set {
                if ((object.ReferenceEquals(this.IDField, value) != true)) {
                    this.IDField = value;
                    this.RaisePropertyChanged("ID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public GarteTo.ReportingServices.Viewer.Client.ReportService.ReportComponentTypeEnum Type {
            get {
                return this.TypeField;
            }
            set {
                if ((this.TypeField.Equals(value) != true)) {
                    this.TypeField = value;
                    this.RaisePropertyChanged("Type");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Collections.ObjectModel.ObservableCollection<GarteTo.ReportingServices.Viewer.Client.ReportService.MapAreaData> UnexportableContent {
            get {
                return this.UnexportableContentField;
            }
            set {
                if ((object.ReferenceEquals(this.UnexportableContentField, value) != true)) {
                    this.UnexportableContentField = value;
                    this.RaisePropertyChanged("UnexportableContent");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public float Width {
            get {
                return this.WidthField;
            }
            set {
                if ((this.WidthField.Equals(value) != true)) {
                    this.WidthField = value;
                    this.RaisePropertyChanged("Width");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public float X {
            get {
                return this.XField;
            }
            set {
                if ((this.XField.Equals(value) != true)) {
                    this.XField = value;
                    this.RaisePropertyChanged("X");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public float Y {
            get {
                return this.YField;
            }
            set {
                if ((this.YField.Equals(value) != true)) {
                    this.YField = value;
                    this.RaisePropertyChanged("Y");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
namespace GarteTo.ReportingServices.Viewer.Client.ReportService {
    using System.Runtime.Serialization;
    using System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MapInfo", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.ReportingServices.Vi" +
        "ewer.Types")]
    [System.SerializableAttribute()]
    public partial class MapInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {

        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<GarteTo.ReportingServices.Viewer.Client.ReportService.MapAreaData> ReportAreasField;

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                if ((object.ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Collections.ObjectModel.ObservableCollection<GarteTo.ReportingServices.Viewer.Client.ReportService.MapAreaData> ReportAreas {
            get {
                return this.ReportAreasField;
            }
            set {
                if ((object.ReferenceEquals(this.ReportAreasField, value) != true)) {
                    this.ReportAreasField = value;
                    this.RaisePropertyChanged("ReportAreas");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
namespace GarteTo.ReportingServices.Viewer.Client.ReportService {
    using System.Runtime.Serialization;
    using System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ReportDataSourceCredential", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.ReportingServices.Vi" +
        "ewer.Types")]
    [System.SerializableAttribute()]
    public partial class ReportDataSourceCredential : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {

        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DataSourceNameField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PasswordField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool UseCredentialsField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UserNameField;

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string DataSourceName {
            get {
                return this.DataSourceNameField;
            }
            set {
                if ((object.ReferenceEquals(this.DataSourceNameField, value) != true)) {
                    this.DataSourceNameField = value;
                    this.RaisePropertyChanged("DataSourceName");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Password {
            get {
                return this.PasswordField;
            }
            set {
                if ((object.ReferenceEquals(this.PasswordField, value) != true)) {
                    this.PasswordField = value;
                    this.RaisePropertyChanged("Password");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool UseCredentials {
            get {
                return this.UseCredentialsField;
            }
            set {
                if ((this.UseCredentialsField.Equals(value) != true)) {
                    this.UseCredentialsField = value;
                    this.RaisePropertyChanged("UseCredentials");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string UserName {
            get {
                return this.UserNameField;
            }
            set {
                if ((object.ReferenceEquals(this.UserNameField, value) != true)) {
                    this.UserNameField = value;
                    this.RaisePropertyChanged("UserName");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
namespace GarteTo.ReportingServices.Viewer.Client.ReportService {
    using System.Runtime.Serialization;
    using System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ReportParameterValue", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.ReportingServices.Vi" +
        "ewer.Types")]
    [System.SerializableAttribute()]
    public partial class ReportParameterValue : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {

        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<string> ValueField;

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                if ((object.ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Collections.ObjectModel.ObservableCollection<string> Value {
            get {
                return this.ValueField;
            }
            set {
                if ((object.ReferenceEquals(this.ValueField, value) != true)) {
                    this.ValueField = value;
                    this.RaisePropertyChanged("Value");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
namespace GarteTo.ReportingServices.Viewer.Client.ReportService {
    using System.Runtime.Serialization;
    using System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ExportsEnum", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.ReportingServices.Sh" +
        "ared.Enums")]
    public enum ExportsEnum : int {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        CSV = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Excel = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        MHTML = 2,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        PDF = 3,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        RTF = 4,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        XPS = 5,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Image = 6,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Excel2007 = 7,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        NULL = 8,
    }
}
namespace GarteTo.ReportingServices.Viewer.Client.ReportService {
    using System.Runtime.Serialization;
    using System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DrillThroughInfo", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.ReportingServices.Vi" +
        "ewer.Types")]
    [System.SerializableAttribute()]
    public partial class DrillThroughInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {

        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string HistoryIDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsPreviewField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<GarteTo.ReportingServices.Viewer.Client.ReportService.ReportParameterValue> ParametersValuesField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ReportNameField;

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string HistoryID {
            get {
                return this.HistoryIDField;
            }
            set {
                if ((object.ReferenceEquals(this.HistoryIDField, value) != true)) {
                    this.HistoryIDField = value;
                    this.RaisePropertyChanged("HistoryID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsPreview {
            get {
                return this.IsPreviewField;
            }
            set {
                if ((this.IsPreviewField.Equals(value) != true)) {
                    this.IsPreviewField = value;
                    this.RaisePropertyChanged("IsPreview");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Collections.ObjectModel.ObservableCollection<GarteTo.ReportingServices.Viewer.Client.ReportService.ReportParameterValue> ParametersValues {
            get {
                return this.ParametersValuesField;
            }
            set {
                if ((object.ReferenceEquals(this.ParametersValuesField, value) != true)) {
                    this.ParametersValuesField = value;
                    this.RaisePropertyChanged("ParametersValues");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string ReportName {
            get {
                return this.ReportNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ReportNameField, value) != true)) {
                    this.ReportNameField = value;
                    this.RaisePropertyChanged("ReportName");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
namespace GarteTo.ReportingServices.Viewer.Client.ReportService {
    using System.Runtime.Serialization;
    using System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ExportFilter", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.ReportingServices.Vi" +
        "ewer.Types")]
    [System.SerializableAttribute()]
    public partial class ExportFilter : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {

        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DescriptionField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<string> ExtensionsField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FilterNameField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TemplateOptionsField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ThumbnailField;

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.DescriptionField, value) != true)) {
                    this.DescriptionField = value;
                    this.RaisePropertyChanged("Description");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Collections.ObjectModel.ObservableCollection<string> Extensions {
            get {
                return this.ExtensionsField;
            }
            set {
                if ((object.ReferenceEquals(this.ExtensionsField, value) != true)) {
                    this.ExtensionsField = value;
                    this.RaisePropertyChanged("Extensions");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string FilterName {
            get {
                return this.FilterNameField;
            }
            set {
                if ((object.ReferenceEquals(this.FilterNameField, value) != true)) {
                    this.FilterNameField = value;
                    this.RaisePropertyChanged("FilterName");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string ID {
            get {
                return this.IDField;
            }
            set {
                if ((object.ReferenceEquals(this.IDField, value) != true)) {
                    this.IDField = value;
                    this.RaisePropertyChanged("ID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string TemplateOptions {
            get {
                return this.TemplateOptionsField;
            }
            set {
                if ((object.ReferenceEquals(this.TemplateOptionsField, value) != true)) {
                    this.TemplateOptionsField = value;
                    this.RaisePropertyChanged("TemplateOptions");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Thumbnail {
            get {
                return this.ThumbnailField;
            }
            set {
                if ((object.ReferenceEquals(this.ThumbnailField, value) != true)) {
                    this.ThumbnailField = value;
                    this.RaisePropertyChanged("Thumbnail");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
namespace GarteTo.ReportingServices.Viewer.Client.ReportService {
    using System.Runtime.Serialization;
    using System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ParameterTypeEnum", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.ReportingServices.Sh" +
        "ared.Enums")]
    public enum ParameterTypeEnum : int {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Boolean = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DateTime = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Float = 2,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Integer = 3,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        String = 4,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Null = 5,
    }
}
namespace GarteTo.ReportingServices.Viewer.Client.ReportService {
    using System.Runtime.Serialization;
    using System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SortDirectionEnum", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.ReportingServices.Sh" +
        "ared.Enums")]
    public enum SortDirectionEnum : int {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Ascending = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Descending = 1,
    }
}
namespace GarteTo.ReportingServices.Viewer.Client.ReportService {
    using System.Runtime.Serialization;
    using System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ThumbnailSize", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.ReportingServices.Sh" +
        "ared.Types")]
    [System.SerializableAttribute()]
    public partial class ThumbnailSize : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {

        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int WidthField;

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Width {
            get {
                return this.WidthField;
            }
            set {
                if ((this.WidthField.Equals(value) != true)) {
                    this.WidthField = value;
                    this.RaisePropertyChanged("Width");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
namespace GarteTo.ReportingServices.Viewer.Client.ReportService {
    using System.Runtime.Serialization;
    using System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FindOptions", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.ReportingServices.Sh" +
        "ared.Types")]
    [System.SerializableAttribute()]
    public partial class FindOptions : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {

        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool MatchCaseField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool MatchWholeWordField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SearchValueField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool SearchWordsField;

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool MatchCase {
            get {
                return this.MatchCaseField;
            }
            set {
                if ((this.MatchCaseField.Equals(value) != true)) {
                    this.MatchCaseField = value;
                    this.RaisePropertyChanged("MatchCase");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool MatchWholeWord {
            get {
                return this.MatchWholeWordField;
            }
            set {
                if ((this.MatchWholeWordField.Equals(value) != true)) {
                    this.MatchWholeWordField = value;
                    this.RaisePropertyChanged("MatchWholeWord");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string SearchValue {
            get {
                return this.SearchValueField;
            }
            set {
                if ((object.ReferenceEquals(this.SearchValueField, value) != true)) {
                    this.SearchValueField = value;
                    this.RaisePropertyChanged("SearchValue");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool SearchWords {
            get {
                return this.SearchWordsField;
            }
            set {
                if ((this.SearchWordsField.Equals(value) != true)) {
                    this.SearchWordsField = value;
                    this.RaisePropertyChanged("SearchWords");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
namespace GarteTo.ReportingServices.Viewer.Client.ReportService {
    using System.Runtime.Serialization;
    using System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ReportComponentTypeEnum", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.ReportingServices.Vi" +
        "ewer.Types")]
    public enum ReportComponentTypeEnum : int {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Svg = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unexportable = 1,
    }
}
namespace GarteTo.ReportingServices.Viewer.Client.ReportService {
    using System.Runtime.Serialization;
    using System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MapAreaData", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.ReportingServices.Vi" +
        "ewer.Types")]
    [System.SerializableAttribute()]
    public partial class MapAreaData : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {

        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AltField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<GarteTo.ReportingServices.Viewer.Client.ReportService.CoordinatePointData> CoordinatesField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string HrefField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PageNumberField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private GarteTo.ReportingServices.Viewer.Client.ReportService.MapAreaDataShapeEnum ShapeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ToolTipField;

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Alt {
            get {
                return this.AltField;
            }
            set {
                if ((object.ReferenceEquals(this.AltField, value) != true)) {
                    this.AltField = value;
                    this.RaisePropertyChanged("Alt");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Collections.ObjectModel.ObservableCollection<GarteTo.ReportingServices.Viewer.Client.ReportService.CoordinatePointData> Coordinates {
            get {
                return this.CoordinatesField;
            }
            set {
                if ((object.ReferenceEquals(this.CoordinatesField, value) != true)) {
                    this.CoordinatesField = value;
                    this.RaisePropertyChanged("Coordinates");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Href {
            get {
                return this.HrefField;
            }
            set {
                if ((object.ReferenceEquals(this.HrefField, value) != true)) {
                    this.HrefField = value;
                    this.RaisePropertyChanged("Href");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PageNumber {
            get {
                return this.PageNumberField;
            }
            set {
                if ((this.PageNumberField.Equals(value) != true)) {
                    this.PageNumberField = value;
                    this.RaisePropertyChanged("PageNumber");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public GarteTo.ReportingServices.Viewer.Client.ReportService.MapAreaDataShapeEnum Shape {
            get {
                return this.ShapeField;
            }
            set {
                if ((this.ShapeField.Equals(value) != true)) {
                    this.ShapeField = value;
                    this.RaisePropertyChanged("Shape");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string ToolTip {
            get {
                return this.ToolTipField;
            }
            set {
                if ((object.ReferenceEquals(this.ToolTipField, value) != true)) {
                    this.ToolTipField = value;
                    this.RaisePropertyChanged("ToolTip");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
namespace GarteTo.ReportingServices.Viewer.Client.ReportService {
    using System.Runtime.Serialization;
    using System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MapAreaDataShapeEnum", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.ReportingServices.Sh" +
        "ared.Enums")]
    public enum MapAreaDataShapeEnum : int {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Rect = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Circle = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Poly = 2,
    }
}
namespace GarteTo.ReportingServices.Viewer.Client.ReportService {
    using System.Runtime.Serialization;
    using System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CoordinatePointData", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.ReportingServices.Vi" +
        "ewer.Types")]
    [System.SerializableAttribute()]
    public partial class CoordinatePointData : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {

        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private float XField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private float YField;

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public float X {
            get {
                return this.XField;
            }
            set {
                if ((this.XField.Equals(value) != true)) {
                    this.XField = value;
                    this.RaisePropertyChanged("X");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public float Y {
            get {
                return this.YField;
            }
            set {
                if ((this.YField.Equals(value) != true)) {
                    this.YField = value;
                    this.RaisePropertyChanged("Y");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
namespace GarteTo.ReportingServices.Viewer.Client.ReportService {
    using System.Runtime.Serialization;
    using System;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ReportServiceClient : System.ServiceModel.ClientBase<IReportService>, IReportService {

        private BeginOperationDelegate onBeginLoadReportDelegate;

        private EndOperationDelegate onEndLoadReportDelegate;

        private System.Threading.SendOrPostCallback onLoadReportCompletedDelegate;

        private BeginOperationDelegate onBeginLoadDrillthroughTargetDelegate;

        private EndOperationDelegate onEndLoadDrillthroughTargetDelegate;

        private System.Threading.SendOrPostCallback onLoadDrillthroughTargetCompletedDelegate;

        private BeginOperationDelegate onBeginSetDataSourcesCredentialsDelegate;

        private EndOperationDelegate onEndSetDataSourcesCredentialsDelegate;

        private System.Threading.SendOrPostCallback onSetDataSourcesCredentialsCompletedDelegate;

        private BeginOperationDelegate onBeginSetParametersDelegate;

        private EndOperationDelegate onEndSetParametersDelegate;

        private System.Threading.SendOrPostCallback onSetParametersCompletedDelegate;

        private BeginOperationDelegate onBeginListExportsFormatsDelegate;

        private EndOperationDelegate onEndListExportsFormatsDelegate;

        private System.Threading.SendOrPostCallback onListExportsFormatsCompletedDelegate;

        private BeginOperationDelegate onBeginGetDrillThroughInfoDelegate;

        private EndOperationDelegate onEndGetDrillThroughInfoDelegate;

        private System.Threading.SendOrPostCallback onGetDrillThroughInfoCompletedDelegate;

        private BeginOperationDelegate onBeginGetCustomExportFiltersDelegate;

        private EndOperationDelegate onEndGetCustomExportFiltersDelegate;

        private System.Threading.SendOrPostCallback onGetCustomExportFiltersCompletedDelegate;

        private BeginOperationDelegate onBeginGetDocumentInfoDelegate;

        private EndOperationDelegate onEndGetDocumentInfoDelegate;

        private System.Threading.SendOrPostCallback onGetDocumentInfoCompletedDelegate;

        private BeginOperationDelegate onBeginSetDataSourcesCredentialsFullRequestDelegate;

        private EndOperationDelegate onEndSetDataSourcesCredentialsFullRequestDelegate;

        private System.Threading.SendOrPostCallback onSetDataSourcesCredentialsFullRequestCompletedDelegate;

        private BeginOperationDelegate onBeginSetParametersFullRequestDelegate;

        private EndOperationDelegate onEndSetParametersFullRequestDelegate;

        private System.Threading.SendOrPostCallback onSetParametersFullRequestCompletedDelegate;

        private BeginOperationDelegate onBeginRenderWithCultureInfoFullRequestDelegate;

        private EndOperationDelegate onEndRenderWithCultureInfoFullRequestDelegate;

        private System.Threading.SendOrPostCallback onRenderWithCultureInfoFullRequestCompletedDelegate;

        private BeginOperationDelegate onBeginGetDocumentInfoFullRequestDelegate;

        private EndOperationDelegate onEndGetDocumentInfoFullRequestDelegate;

        private System.Threading.SendOrPostCallback onGetDocumentInfoFullRequestCompletedDelegate;

        private BeginOperationDelegate onBeginGetPageInfoFullRequestDelegate;

        private EndOperationDelegate onEndGetPageInfoFullRequestDelegate;

        private System.Threading.SendOrPostCallback onGetPageInfoFullRequestCompletedDelegate;

        private BeginOperationDelegate onBeginLoadDrillthroughTargetFullRequestDelegate;

        private EndOperationDelegate onEndLoadDrillthroughTargetFullRequestDelegate;

        private System.Threading.SendOrPostCallback onLoadDrillthroughTargetFullRequestCompletedDelegate;

        private BeginOperationDelegate onBeginRenderDelegate;

        private EndOperationDelegate onEndRenderDelegate;

        private System.Threading.SendOrPostCallback onRenderCompletedDelegate;

        private BeginOperationDelegate onBeginRenderWithCultureInfoDelegate;

        private EndOperationDelegate onEndRenderWithCultureInfoDelegate;

        private System.Threading.SendOrPostCallback onRenderWithCultureInfoCompletedDelegate;

        private BeginOperationDelegate onBeginGetPageInfoDelegate;

        private EndOperationDelegate onEndGetPageInfoDelegate;

        private System.Threading.SendOrPostCallback onGetPageInfoCompletedDelegate;

        private BeginOperationDelegate onBeginInitDelegate;

        private EndOperationDelegate onEndInitDelegate;

        private System.Threading.SendOrPostCallback onInitCompletedDelegate;

        private BeginOperationDelegate onBeginFindDelegate;

        private EndOperationDelegate onEndFindDelegate;

        private System.Threading.SendOrPostCallback onFindCompletedDelegate;

        private BeginOperationDelegate onBeginSortDelegate;

        private EndOperationDelegate onEndSortDelegate;

        private System.Threading.SendOrPostCallback onSortCompletedDelegate;

        private BeginOperationDelegate onBeginToggleItemDelegate;

        private EndOperationDelegate onEndToggleItemDelegate;

        private System.Threading.SendOrPostCallback onToggleItemCompletedDelegate;

        private BeginOperationDelegate onBeginToggleItemPageNumberDelegate;

        private EndOperationDelegate onEndToggleItemPageNumberDelegate;

        private System.Threading.SendOrPostCallback onToggleItemPageNumberCompletedDelegate;

        private BeginOperationDelegate onBeginGetPageThumbnailDelegate;

        private EndOperationDelegate onEndGetPageThumbnailDelegate;

        private System.Threading.SendOrPostCallback onGetPageThumbnailCompletedDelegate;

        private BeginOperationDelegate onBeginLogonUserDelegate;

        private EndOperationDelegate onEndLogonUserDelegate;

        private System.Threading.SendOrPostCallback onLogonUserCompletedDelegate;

        private BeginOperationDelegate onBeginLogoffDelegate;

        private EndOperationDelegate onEndLogoffDelegate;

        private System.Threading.SendOrPostCallback onLogoffCompletedDelegate;

        private BeginOperationDelegate onBeginOpenDelegate;

        private EndOperationDelegate onEndOpenDelegate;

        private System.Threading.SendOrPostCallback onOpenCompletedDelegate;

        private BeginOperationDelegate onBeginCloseDelegate;

        private EndOperationDelegate onEndCloseDelegate;

        private System.Threading.SendOrPostCallback onCloseCompletedDelegate;

        public ReportServiceClient() {
        }

        public ReportServiceClient(string endpointConfigurationName) :
                base(endpointConfigurationName) {
        }

        public ReportServiceClient(string endpointConfigurationName, string remoteAddress) :
                base(endpointConfigurationName, remoteAddress) {
        }

        public ReportServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) :
                base(endpointConfigurationName, remoteAddress) {
        }

        public ReportServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress) {
        }

        public System.Net.CookieContainer CookieContainer {
            get {
                System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                if ((httpCookieContainerManager != null)) {
                    return httpCookieContainerManager.CookieContainer;
                }
                else {
                    return null;
                }
            }
            set {
                System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                if ((httpCookieContainerManager != null)) {
                    httpCookieContainerManager.CookieContainer = value;
                }
                else {
                    throw new System.InvalidOperationException("Unable to set the CookieContainer. Please make sure the binding contains an HttpC" +
                            "ookieContainerBindingElement.");
                }
            }
        }

        public event System.EventHandler<LoadReportCompletedEventArgs> LoadReportCompleted;

        public event System.EventHandler<LoadDrillthroughTargetCompletedEventArgs> LoadDrillthroughTargetCompleted;

        public event System.EventHandler<SetDataSourcesCredentialsCompletedEventArgs> SetDataSourcesCredentialsCompleted;

        public event System.EventHandler<SetParametersCompletedEventArgs> SetParametersCompleted;

        public event System.EventHandler<ListExportsFormatsCompletedEventArgs> ListExportsFormatsCompleted;

        public event System.EventHandler<GetDrillThroughInfoCompletedEventArgs> GetDrillThroughInfoCompleted;

        public event System.EventHandler<GetCustomExportFiltersCompletedEventArgs> GetCustomExportFiltersCompleted;

        public event System.EventHandler<GetDocumentInfoCompletedEventArgs> GetDocumentInfoCompleted;

        public event System.EventHandler<SetDataSourcesCredentialsFullRequestCompletedEventArgs> SetDataSourcesCredentialsFullRequestCompleted;

        public event System.EventHandler<SetParametersFullRequestCompletedEventArgs> SetParametersFullRequestCompleted;

        public event System.EventHandler<RenderWithCultureInfoFullRequestCompletedEventArgs> RenderWithCultureInfoFullRequestCompleted;

        public event System.EventHandler<GetDocumentInfoFullRequestCompletedEventArgs> GetDocumentInfoFullRequestCompleted;

        public event System.EventHandler<GetPageInfoFullRequestCompletedEventArgs> GetPageInfoFullRequestCompleted;

        public event System.EventHandler<LoadDrillthroughTargetFullRequestCompletedEventArgs> LoadDrillthroughTargetFullRequestCompleted;

        public event System.EventHandler<RenderCompletedEventArgs> RenderCompleted;

        public event System.EventHandler<RenderWithCultureInfoCompletedEventArgs> RenderWithCultureInfoCompleted;

        public event System.EventHandler<GetPageInfoCompletedEventArgs> GetPageInfoCompleted;

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> InitCompleted;

        public event System.EventHandler<FindCompletedEventArgs> FindCompleted;

        public event System.EventHandler<SortCompletedEventArgs> SortCompleted;

        public event System.EventHandler<ToggleItemCompletedEventArgs> ToggleItemCompleted;

        public event System.EventHandler<ToggleItemPageNumberCompletedEventArgs> ToggleItemPageNumberCompleted;

        public event System.EventHandler<GetPageThumbnailCompletedEventArgs> GetPageThumbnailCompleted;

        public event System.EventHandler<LogonUserCompletedEventArgs> LogonUserCompleted;

        public event System.EventHandler<LogoffCompletedEventArgs> LogoffCompleted;

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportService.BeginLoadReport(string report, string historyID, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginLoadReport(report, historyID, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ReportExecutionInfo IReportService.EndLoadReport(out ExceptionDetailBase ReportError, System.IAsyncResult result) {
            return base.Channel.EndLoadReport(out ReportError, result);
        }

        private System.IAsyncResult OnBeginLoadReport(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string report = ((string)(inValues[0]));
            string historyID = ((string)(inValues[1]));
            return ((IReportService)(this)).BeginLoadReport(report, historyID, callback, asyncState);
        }

        private object[] OnEndLoadReport(System.IAsyncResult result) {
            ExceptionDetailBase ReportError = this.GetDefaultValueForInitialization<ExceptionDetailBase>();
            ReportExecutionInfo retVal = ((IReportService)(this)).EndLoadReport(out ReportError, result);
            return new object[] {
                    ReportError,
                    retVal};
        }

        private void OnLoadReportCompleted(object state) {
            if ((this.LoadReportCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.LoadReportCompleted(this, new LoadReportCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void LoadReportAsync(string report, string historyID) {
            this.LoadReportAsync(report, historyID, null);
        }

        public void LoadReportAsync(string report, string historyID, object userState) {
            if ((this.onBeginLoadReportDelegate == null)) {
                this.onBeginLoadReportDelegate = new BeginOperationDelegate(this.OnBeginLoadReport);
            }
            if ((this.onEndLoadReportDelegate == null)) {
                this.onEndLoadReportDelegate = new EndOperationDelegate(this.OnEndLoadReport);
            }
            if ((this.onLoadReportCompletedDelegate == null)) {
                this.onLoadReportCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnLoadReportCompleted);
            }
            base.InvokeAsync(this.onBeginLoadReportDelegate, new object[] {
                        report,
                        historyID}, this.onEndLoadReportDelegate, this.onLoadReportCompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportService.BeginLoadDrillthroughTarget(string id, string DrillthroughID, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginLoadDrillthroughTarget(id, DrillthroughID, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ReportExecutionInfo IReportService.EndLoadDrillthroughTarget(out ExceptionDetailBase ReportError, System.IAsyncResult result) {
            return base.Channel.EndLoadDrillthroughTarget(out ReportError, result);
        }

        private System.IAsyncResult OnBeginLoadDrillthroughTarget(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string id = ((string)(inValues[0]));
            string DrillthroughID = ((string)(inValues[1]));
            return ((IReportService)(this)).BeginLoadDrillthroughTarget(id, DrillthroughID, callback, asyncState);
        }

        private object[] OnEndLoadDrillthroughTarget(System.IAsyncResult result) {
            ExceptionDetailBase ReportError = this.GetDefaultValueForInitialization<ExceptionDetailBase>();
            ReportExecutionInfo retVal = ((IReportService)(this)).EndLoadDrillthroughTarget(out ReportError, result);
            return new object[] {
                    ReportError,
                    retVal};
        }

        private void OnLoadDrillthroughTargetCompleted(object state) {
            if ((this.LoadDrillthroughTargetCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.LoadDrillthroughTargetCompleted(this, new LoadDrillthroughTargetCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void LoadDrillthroughTargetAsync(string id, string DrillthroughID) {
            this.LoadDrillthroughTargetAsync(id, DrillthroughID, null);
        }

        public void LoadDrillthroughTargetAsync(string id, string DrillthroughID, object userState) {
            if ((this.onBeginLoadDrillthroughTargetDelegate == null)) {
                this.onBeginLoadDrillthroughTargetDelegate = new BeginOperationDelegate(this.OnBeginLoadDrillthroughTarget);
            }
            if ((this.onEndLoadDrillthroughTargetDelegate == null)) {
                this.onEndLoadDrillthroughTargetDelegate = new EndOperationDelegate(this.OnEndLoadDrillthroughTarget);
            }
            if ((this.onLoadDrillthroughTargetCompletedDelegate == null)) {
                this.onLoadDrillthroughTargetCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnLoadDrillthroughTargetCompleted);
            }
            base.InvokeAsync(this.onBeginLoadDrillthroughTargetDelegate, new object[] {
                        id,
                        DrillthroughID}, this.onEndLoadDrillthroughTargetDelegate, this.onLoadDrillthroughTargetCompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportService.BeginSetDataSourcesCredentials(string id, System.Collections.ObjectModel.ObservableCollection<ReportDataSourceCredential> credentials, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetDataSourcesCredentials(id, credentials, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ReportExecutionInfo IReportService.EndSetDataSourcesCredentials(out ExceptionDetailBase ReportError, System.IAsyncResult result) {
            return base.Channel.EndSetDataSourcesCredentials(out ReportError, result);
        }

        private System.IAsyncResult OnBeginSetDataSourcesCredentials(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string id = ((string)(inValues[0]));
            System.Collections.ObjectModel.ObservableCollection<ReportDataSourceCredential> credentials = ((System.Collections.ObjectModel.ObservableCollection<ReportDataSourceCredential>)(inValues[1]));
            return ((IReportService)(this)).BeginSetDataSourcesCredentials(id, credentials, callback, asyncState);
        }

        private object[] OnEndSetDataSourcesCredentials(System.IAsyncResult result) {
            ExceptionDetailBase ReportError = this.GetDefaultValueForInitialization<ExceptionDetailBase>();
            ReportExecutionInfo retVal = ((IReportService)(this)).EndSetDataSourcesCredentials(out ReportError, result);
            return new object[] {
                    ReportError,
                    retVal};
        }

        private void OnSetDataSourcesCredentialsCompleted(object state) {
            if ((this.SetDataSourcesCredentialsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SetDataSourcesCredentialsCompleted(this, new SetDataSourcesCredentialsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void SetDataSourcesCredentialsAsync(string id, System.Collections.ObjectModel.ObservableCollection<ReportDataSourceCredential> credentials) {
            this.SetDataSourcesCredentialsAsync(id, credentials, null);
        }

        public void SetDataSourcesCredentialsAsync(string id, System.Collections.ObjectModel.ObservableCollection<ReportDataSourceCredential> credentials, object userState) {
            if ((this.onBeginSetDataSourcesCredentialsDelegate == null)) {
                this.onBeginSetDataSourcesCredentialsDelegate = new BeginOperationDelegate(this.OnBeginSetDataSourcesCredentials);
            }
            if ((this.onEndSetDataSourcesCredentialsDelegate == null)) {
                this.onEndSetDataSourcesCredentialsDelegate = new EndOperationDelegate(this.OnEndSetDataSourcesCredentials);
            }
            if ((this.onSetDataSourcesCredentialsCompletedDelegate == null)) {
                this.onSetDataSourcesCredentialsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetDataSourcesCredentialsCompleted);
            }
            base.InvokeAsync(this.onBeginSetDataSourcesCredentialsDelegate, new object[] {
                        id,
                        credentials}, this.onEndSetDataSourcesCredentialsDelegate, this.onSetDataSourcesCredentialsCompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportService.BeginSetParameters(string id, System.Collections.ObjectModel.ObservableCollection<ReportParameterValue> paramatersValues, string parametersLanguage, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetParameters(id, paramatersValues, parametersLanguage, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ReportExecutionInfo IReportService.EndSetParameters(out ExceptionDetailBase ReportError, System.IAsyncResult result) {
            return base.Channel.EndSetParameters(out ReportError, result);
        }

        private System.IAsyncResult OnBeginSetParameters(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string id = ((string)(inValues[0]));
            System.Collections.ObjectModel.ObservableCollection<ReportParameterValue> paramatersValues = ((System.Collections.ObjectModel.ObservableCollection<ReportParameterValue>)(inValues[1]));
            string parametersLanguage = ((string)(inValues[2]));
            return ((IReportService)(this)).BeginSetParameters(id, paramatersValues, parametersLanguage, callback, asyncState);
        }

        private object[] OnEndSetParameters(System.IAsyncResult result) {
            ExceptionDetailBase ReportError = this.GetDefaultValueForInitialization<ExceptionDetailBase>();
            ReportExecutionInfo retVal = ((IReportService)(this)).EndSetParameters(out ReportError, result);
            return new object[] {
                    ReportError,
                    retVal};
        }

        private void OnSetParametersCompleted(object state) {
            if ((this.SetParametersCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SetParametersCompleted(this, new SetParametersCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void SetParametersAsync(string id, System.Collections.ObjectModel.ObservableCollection<ReportParameterValue> paramatersValues, string parametersLanguage) {
            this.SetParametersAsync(id, paramatersValues, parametersLanguage, null);
        }

        public void SetParametersAsync(string id, System.Collections.ObjectModel.ObservableCollection<ReportParameterValue> paramatersValues, string parametersLanguage, object userState) {
            if ((this.onBeginSetParametersDelegate == null)) {
                this.onBeginSetParametersDelegate = new BeginOperationDelegate(this.OnBeginSetParameters);
            }
            if ((this.onEndSetParametersDelegate == null)) {
                this.onEndSetParametersDelegate = new EndOperationDelegate(this.OnEndSetParameters);
            }
            if ((this.onSetParametersCompletedDelegate == null)) {
                this.onSetParametersCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetParametersCompleted);
            }
            base.InvokeAsync(this.onBeginSetParametersDelegate, new object[] {
                        id,
                        paramatersValues,
                        parametersLanguage}, this.onEndSetParametersDelegate, this.onSetParametersCompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportService.BeginListExportsFormats(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginListExportsFormats(callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<ExportsEnum> IReportService.EndListExportsFormats(out ExceptionDetailBase ReportError, System.IAsyncResult result) {
            return base.Channel.EndListExportsFormats(out ReportError, result);
        }

        private System.IAsyncResult OnBeginListExportsFormats(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((IReportService)(this)).BeginListExportsFormats(callback, asyncState);
        }

        private object[] OnEndListExportsFormats(System.IAsyncResult result) {
            ExceptionDetailBase ReportError = this.GetDefaultValueForInitialization<ExceptionDetailBase>();
            System.Collections.ObjectModel.ObservableCollection<ExportsEnum> retVal = ((IReportService)(this)).EndListExportsFormats(out ReportError, result);
            return new object[] {
                    ReportError,
                    retVal};
        }

        private void OnListExportsFormatsCompleted(object state) {
            if ((this.ListExportsFormatsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ListExportsFormatsCompleted(this, new ListExportsFormatsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void ListExportsFormatsAsync() {
            this.ListExportsFormatsAsync(null);
        }

        public void ListExportsFormatsAsync(object userState) {
            if ((this.onBeginListExportsFormatsDelegate == null)) {
                this.onBeginListExportsFormatsDelegate = new BeginOperationDelegate(this.OnBeginListExportsFormats);
            }
            if ((this.onEndListExportsFormatsDelegate == null)) {
                this.onEndListExportsFormatsDelegate = new EndOperationDelegate(this.OnEndListExportsFormats);
            }
            if ((this.onListExportsFormatsCompletedDelegate == null)) {
                this.onListExportsFormatsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnListExportsFormatsCompleted);
            }
            base.InvokeAsync(this.onBeginListExportsFormatsDelegate, null, this.onEndListExportsFormatsDelegate, this.onListExportsFormatsCompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportService.BeginGetDrillThroughInfo(string id, string reportName, string historyID, System.Collections.ObjectModel.ObservableCollection<ReportDataSourceCredential> credentials, System.Collections.ObjectModel.ObservableCollection<ReportParameterValue> parametersValues, string parametersLanguage, string culture, string drillThroughId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetDrillThroughInfo(id, reportName, historyID, credentials, parametersValues, parametersLanguage, culture, drillThroughId, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DrillThroughInfo IReportService.EndGetDrillThroughInfo(out ExceptionDetailBase ReportError, System.IAsyncResult result) {
            return base.Channel.EndGetDrillThroughInfo(out ReportError, result);
        }

        private System.IAsyncResult OnBeginGetDrillThroughInfo(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string id = ((string)(inValues[0]));
            string reportName = ((string)(inValues[1]));
            string historyID = ((string)(inValues[2]));
            System.Collections.ObjectModel.ObservableCollection<ReportDataSourceCredential> credentials = ((System.Collections.ObjectModel.ObservableCollection<ReportDataSourceCredential>)(inValues[3]));
            System.Collections.ObjectModel.ObservableCollection<ReportParameterValue> parametersValues = ((System.Collections.ObjectModel.ObservableCollection<ReportParameterValue>)(inValues[4]));
            string parametersLanguage = ((string)(inValues[5]));
            string culture = ((string)(inValues[6]));
            string drillThroughId = ((string)(inValues[7]));
            return ((IReportService)(this)).BeginGetDrillThroughInfo(id, reportName, historyID, credentials, parametersValues, parametersLanguage, culture, drillThroughId, callback, asyncState);
        }

        private object[] OnEndGetDrillThroughInfo(System.IAsyncResult result) {
            ExceptionDetailBase ReportError = this.GetDefaultValueForInitialization<ExceptionDetailBase>();
            DrillThroughInfo retVal = ((IReportService)(this)).EndGetDrillThroughInfo(out ReportError, result);
            return new object[] {
                    ReportError,
                    retVal};
        }

        private void OnGetDrillThroughInfoCompleted(object state) {
            if ((this.GetDrillThroughInfoCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetDrillThroughInfoCompleted(this, new GetDrillThroughInfoCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetDrillThroughInfoAsync(string id, string reportName, string historyID, System.Collections.ObjectModel.ObservableCollection<ReportDataSourceCredential> credentials, System.Collections.ObjectModel.ObservableCollection<ReportParameterValue> parametersValues, string parametersLanguage, string culture, string drillThroughId) {
            this.GetDrillThroughInfoAsync(id, reportName, historyID, credentials, parametersValues, parametersLanguage, culture, drillThroughId, null);
        }

        public void GetDrillThroughInfoAsync(string id, string reportName, string historyID, System.Collections.ObjectModel.ObservableCollection<ReportDataSourceCredential> credentials, System.Collections.ObjectModel.ObservableCollection<ReportParameterValue> parametersValues, string parametersLanguage, string culture, string drillThroughId, object userState) {
            if ((this.onBeginGetDrillThroughInfoDelegate == null)) {
                this.onBeginGetDrillThroughInfoDelegate = new BeginOperationDelegate(this.OnBeginGetDrillThroughInfo);
            }
            if ((this.onEndGetDrillThroughInfoDelegate == null)) {
                this.onEndGetDrillThroughInfoDelegate = new EndOperationDelegate(this.OnEndGetDrillThroughInfo);
            }
            if ((this.onGetDrillThroughInfoCompletedDelegate == null)) {
                this.onGetDrillThroughInfoCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetDrillThroughInfoCompleted);
            }
            base.InvokeAsync(this.onBeginGetDrillThroughInfoDelegate, new object[] {
                        id,
                        reportName,
                        historyID,
                        credentials,
                        parametersValues,
                        parametersLanguage,
                        culture,
                        drillThroughId}, this.onEndGetDrillThroughInfoDelegate, this.onGetDrillThroughInfoCompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportService.BeginGetCustomExportFilters(ThumbnailSize thumbnailSize, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetCustomExportFilters(thumbnailSize, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<ExportFilter> IReportService.EndGetCustomExportFilters(out ExceptionDetailBase ReportError, System.IAsyncResult result) {
            return base.Channel.EndGetCustomExportFilters(out ReportError, result);
        }

        private System.IAsyncResult OnBeginGetCustomExportFilters(object[] inValues, System.AsyncCallback callback, object asyncState) {
            ThumbnailSize thumbnailSize = ((ThumbnailSize)(inValues[0]));
            return ((IReportService)(this)).BeginGetCustomExportFilters(thumbnailSize, callback, asyncState);
        }

        private object[] OnEndGetCustomExportFilters(System.IAsyncResult result) {
            ExceptionDetailBase ReportError = this.GetDefaultValueForInitialization<ExceptionDetailBase>();
            System.Collections.ObjectModel.ObservableCollection<ExportFilter> retVal = ((IReportService)(this)).EndGetCustomExportFilters(out ReportError, result);
            return new object[] {
                    ReportError,
                    retVal};
        }

        private void OnGetCustomExportFiltersCompleted(object state) {
            if ((this.GetCustomExportFiltersCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetCustomExportFiltersCompleted(this, new GetCustomExportFiltersCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetCustomExportFiltersAsync(ThumbnailSize thumbnailSize) {
            this.GetCustomExportFiltersAsync(thumbnailSize, null);
        }

        public void GetCustomExportFiltersAsync(ThumbnailSize thumbnailSize, object userState) {
            if ((this.onBeginGetCustomExportFiltersDelegate == null)) {
                this.onBeginGetCustomExportFiltersDelegate = new BeginOperationDelegate(this.OnBeginGetCustomExportFilters);
            }
            if ((this.onEndGetCustomExportFiltersDelegate == null)) {
                this.onEndGetCustomExportFiltersDelegate = new EndOperationDelegate(this.OnEndGetCustomExportFilters);
            }
            if ((this.onGetCustomExportFiltersCompletedDelegate == null)) {
                this.onGetCustomExportFiltersCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetCustomExportFiltersCompleted);
            }
            base.InvokeAsync(this.onBeginGetCustomExportFiltersDelegate, new object[] {
                        thumbnailSize}, this.onEndGetCustomExportFiltersDelegate, this.onGetCustomExportFiltersCompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportService.BeginGetDocumentInfo(string id, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetDocumentInfo(id, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DocumentInfo IReportService.EndGetDocumentInfo(out ExceptionDetailBase ReportError, System.IAsyncResult result) {
            return base.Channel.EndGetDocumentInfo(out ReportError, result);
        }

        private System.IAsyncResult OnBeginGetDocumentInfo(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string id = ((string)(inValues[0]));
            return ((IReportService)(this)).BeginGetDocumentInfo(id, callback, asyncState);
        }

        private object[] OnEndGetDocumentInfo(System.IAsyncResult result) {
            ExceptionDetailBase ReportError = this.GetDefaultValueForInitialization<ExceptionDetailBase>();
            DocumentInfo retVal = ((IReportService)(this)).EndGetDocumentInfo(out ReportError, result);
            return new object[] {
                    ReportError,
                    retVal};
        }

        private void OnGetDocumentInfoCompleted(object state) {
            if ((this.GetDocumentInfoCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetDocumentInfoCompleted(this, new GetDocumentInfoCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetDocumentInfoAsync(string id) {
            this.GetDocumentInfoAsync(id, null);
        }

        public void GetDocumentInfoAsync(string id, object userState) {
            if ((this.onBeginGetDocumentInfoDelegate == null)) {
                this.onBeginGetDocumentInfoDelegate = new BeginOperationDelegate(this.OnBeginGetDocumentInfo);
            }
            if ((this.onEndGetDocumentInfoDelegate == null)) {
                this.onEndGetDocumentInfoDelegate = new EndOperationDelegate(this.OnEndGetDocumentInfo);
            }
            if ((this.onGetDocumentInfoCompletedDelegate == null)) {
                this.onGetDocumentInfoCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetDocumentInfoCompleted);
            }
            base.InvokeAsync(this.onBeginGetDocumentInfoDelegate, new object[] {
                        id}, this.onEndGetDocumentInfoDelegate, this.onGetDocumentInfoCompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportService.BeginSetDataSourcesCredentialsFullRequest(string reportName, string historyID, System.Collections.ObjectModel.ObservableCollection<ReportDataSourceCredential> credentials, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetDataSourcesCredentialsFullRequest(reportName, historyID, credentials, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ReportExecutionInfo IReportService.EndSetDataSourcesCredentialsFullRequest(out ExceptionDetailBase ReportError, System.IAsyncResult result) {
            return base.Channel.EndSetDataSourcesCredentialsFullRequest(out ReportError, result);
        }

        private System.IAsyncResult OnBeginSetDataSourcesCredentialsFullRequest(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string reportName = ((string)(inValues[0]));
            string historyID = ((string)(inValues[1]));
            System.Collections.ObjectModel.ObservableCollection<ReportDataSourceCredential> credentials = ((System.Collections.ObjectModel.ObservableCollection<ReportDataSourceCredential>)(inValues[2]));
            return ((IReportService)(this)).BeginSetDataSourcesCredentialsFullRequest(reportName, historyID, credentials, callback, asyncState);
        }

        private object[] OnEndSetDataSourcesCredentialsFullRequest(System.IAsyncResult result) {
            ExceptionDetailBase ReportError = this.GetDefaultValueForInitialization<ExceptionDetailBase>();
            ReportExecutionInfo retVal = ((IReportService)(this)).EndSetDataSourcesCredentialsFullRequest(out ReportError, result);
            return new object[] {
                    ReportError,
                    retVal};
        }

        private void OnSetDataSourcesCredentialsFullRequestCompleted(object state) {
            if ((this.SetDataSourcesCredentialsFullRequestCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SetDataSourcesCredentialsFullRequestCompleted(this, new SetDataSourcesCredentialsFullRequestCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void SetDataSourcesCredentialsFullRequestAsync(string reportName, string historyID, System.Collections.ObjectModel.ObservableCollection<ReportDataSourceCredential> credentials) {
            this.SetDataSourcesCredentialsFullRequestAsync(reportName, historyID, credentials, null);
        }

        public void SetDataSourcesCredentialsFullRequestAsync(string reportName, string historyID, System.Collections.ObjectModel.ObservableCollection<ReportDataSourceCredential> credentials, object userState) {
            if ((this.onBeginSetDataSourcesCredentialsFullRequestDelegate == null)) {
                this.onBeginSetDataSourcesCredentialsFullRequestDelegate = new BeginOperationDelegate(this.OnBeginSetDataSourcesCredentialsFullRequest);
            }
            if ((this.onEndSetDataSourcesCredentialsFullRequestDelegate == null)) {
                this.onEndSetDataSourcesCredentialsFullRequestDelegate = new EndOperationDelegate(this.OnEndSetDataSourcesCredentialsFullRequest);
            }
            if ((this.onSetDataSourcesCredentialsFullRequestCompletedDelegate == null)) {
                this.onSetDataSourcesCredentialsFullRequestCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetDataSourcesCredentialsFullRequestCompleted);
            }
            base.InvokeAsync(this.onBeginSetDataSourcesCredentialsFullRequestDelegate, new object[] {
                        reportName,
                        historyID,
                        credentials}, this.onEndSetDataSourcesCredentialsFullRequestDelegate, this.onSetDataSourcesCredentialsFullRequestCompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportService.BeginSetParametersFullRequest(string reportName, string historyID, System.Collections.ObjectModel.ObservableCollection<ReportDataSourceCredential> credentials, System.Collections.ObjectModel.ObservableCollection<ReportParameterValue> parametersValues, string parametersLanguage, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetParametersFullRequest(reportName, historyID, credentials, parametersValues, parametersLanguage, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ReportExecutionInfo IReportService.EndSetParametersFullRequest(out ExceptionDetailBase ReportError, System.IAsyncResult result) {
            return base.Channel.EndSetParametersFullRequest(out ReportError, result);
        }

        private System.IAsyncResult OnBeginSetParametersFullRequest(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string reportName = ((string)(inValues[0]));
            string historyID = ((string)(inValues[1]));
            System.Collections.ObjectModel.ObservableCollection<ReportDataSourceCredential> credentials = ((System.Collections.ObjectModel.ObservableCollection<ReportDataSourceCredential>)(inValues[2]));
            System.Collections.ObjectModel.ObservableCollection<ReportParameterValue> parametersValues = ((System.Collections.ObjectModel.ObservableCollection<ReportParameterValue>)(inValues[3]));
            string parametersLanguage = ((string)(inValues[4]));
            return ((IReportService)(this)).BeginSetParametersFullRequest(reportName, historyID, credentials, parametersValues, parametersLanguage, callback, asyncState);
        }

        private object[] OnEndSetParametersFullRequest(System.IAsyncResult result) {
            ExceptionDetailBase ReportError = this.GetDefaultValueForInitialization<ExceptionDetailBase>();
            ReportExecutionInfo retVal = ((IReportService)(this)).EndSetParametersFullRequest(out ReportError, result);
            return new object[] {
                    ReportError,
                    retVal};
        }

        private void OnSetParametersFullRequestCompleted(object state) {
            if ((this.SetParametersFullRequestCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SetParametersFullRequestCompleted(this, new SetParametersFullRequestCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void SetParametersFullRequestAsync(string reportName, string historyID, System.Collections.ObjectModel.ObservableCollection<ReportDataSourceCredential> credentials, System.Collections.ObjectModel.ObservableCollection<ReportParameterValue> parametersValues, string parametersLanguage) {
            this.SetParametersFullRequestAsync(reportName, historyID, credentials, parametersValues, parametersLanguage, null);
        }

        public void SetParametersFullRequestAsync(string reportName, string historyID, System.Collections.ObjectModel.ObservableCollection<ReportDataSourceCredential> credentials, System.Collections.ObjectModel.ObservableCollection<ReportParameterValue> parametersValues, string parametersLanguage, object userState) {
            if ((this.onBeginSetParametersFullRequestDelegate == null)) {
                this.onBeginSetParametersFullRequestDelegate = new BeginOperationDelegate(this.OnBeginSetParametersFullRequest);
            }
            if ((this.onEndSetParametersFullRequestDelegate == null)) {
                this.onEndSetParametersFullRequestDelegate = new EndOperationDelegate(this.OnEndSetParametersFullRequest);
            }
            if ((this.onSetParametersFullRequestCompletedDelegate == null)) {
                this.onSetParametersFullRequestCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetParametersFullRequestCompleted);
            }
            base.InvokeAsync(this.onBeginSetParametersFullRequestDelegate, new object[] {
                        reportName,
                        historyID,
                        credentials,
                        parametersValues,
                        parametersLanguage}, this.onEndSetParametersFullRequestDelegate, this.onSetParametersFullRequestCompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportService.BeginRenderWithCultureInfoFullRequest(string reportName, string historyID, System.Collections.ObjectModel.ObservableCollection<ReportDataSourceCredential> credentials, System.Collections.ObjectModel.ObservableCollection<ReportParameterValue> parametersValues, string parametersLanguage, string culture, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRenderWithCultureInfoFullRequest(reportName, historyID, credentials, parametersValues, parametersLanguage, culture, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        string IReportService.EndRenderWithCultureInfoFullRequest(out ExceptionDetailBase ReportError, System.IAsyncResult result) {
            return base.Channel.EndRenderWithCultureInfoFullRequest(out ReportError, result);
        }

        private System.IAsyncResult OnBeginRenderWithCultureInfoFullRequest(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string reportName = ((string)(inValues[0]));
            string historyID = ((string)(inValues[1]));
            System.Collections.ObjectModel.ObservableCollection<ReportDataSourceCredential> credentials = ((System.Collections.ObjectModel.ObservableCollection<ReportDataSourceCredential>)(inValues[2]));
            System.Collections.ObjectModel.ObservableCollection<ReportParameterValue> parametersValues = ((System.Collections.ObjectModel.ObservableCollection<ReportParameterValue>)(inValues[3]));
            string parametersLanguage = ((string)(inValues[4]));
            string culture = ((string)(inValues[5]));
            return ((IReportService)(this)).BeginRenderWithCultureInfoFullRequest(reportName, historyID, credentials, parametersValues, parametersLanguage, culture, callback, asyncState);
        }

        private object[] OnEndRenderWithCultureInfoFullRequest(System.IAsyncResult result) {
            ExceptionDetailBase ReportError = this.GetDefaultValueForInitialization<ExceptionDetailBase>();
            string retVal = ((IReportService)(this)).EndRenderWithCultureInfoFullRequest(out ReportError, result);
            return new object[] {
                    ReportError,
                    retVal};
        }

        private void OnRenderWithCultureInfoFullRequestCompleted(object state) {
            if ((this.RenderWithCultureInfoFullRequestCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.RenderWithCultureInfoFullRequestCompleted(this, new RenderWithCultureInfoFullRequestCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void RenderWithCultureInfoFullRequestAsync(string reportName, string historyID, System.Collections.ObjectModel.ObservableCollection<ReportDataSourceCredential> credentials, System.Collections.ObjectModel.ObservableCollection<ReportParameterValue> parametersValues, string parametersLanguage, string culture) {
            this.RenderWithCultureInfoFullRequestAsync(reportName, historyID, credentials, parametersValues, parametersLanguage, culture, null);
        }

        public void RenderWithCultureInfoFullRequestAsync(string reportName, string historyID, System.Collections.ObjectModel.ObservableCollection<ReportDataSourceCredential> credentials, System.Collections.ObjectModel.ObservableCollection<ReportParameterValue> parametersValues, string parametersLanguage, string culture, object userState) {
            if ((this.onBeginRenderWithCultureInfoFullRequestDelegate == null)) {
                this.onBeginRenderWithCultureInfoFullRequestDelegate = new BeginOperationDelegate(this.OnBeginRenderWithCultureInfoFullRequest);
            }
            if ((this.onEndRenderWithCultureInfoFullRequestDelegate == null)) {
                this.onEndRenderWithCultureInfoFullRequestDelegate = new EndOperationDelegate(this.OnEndRenderWithCultureInfoFullRequest);
            }
            if ((this.onRenderWithCultureInfoFullRequestCompletedDelegate == null)) {
                this.onRenderWithCultureInfoFullRequestCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRenderWithCultureInfoFullRequestCompleted);
            }
            base.InvokeAsync(this.onBeginRenderWithCultureInfoFullRequestDelegate, new object[] {
                        reportName,
                        historyID,
                        credentials,
                        parametersValues,
                        parametersLanguage,
                        culture}, this.onEndRenderWithCultureInfoFullRequestDelegate, this.onRenderWithCultureInfoFullRequestCompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportService.BeginGetDocumentInfoFullRequest(string reportName, string historyID, System.Collections.ObjectModel.ObservableCollection<ReportDataSourceCredential> credentials, System.Collections.ObjectModel.ObservableCollection<ReportParameterValue> parametersValues, string parametersLanguage, string culture, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetDocumentInfoFullRequest(reportName, historyID, credentials, parametersValues, parametersLanguage, culture, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DocumentInfo IReportService.EndGetDocumentInfoFullRequest(out ExceptionDetailBase reportError, System.IAsyncResult result) {
            return base.Channel.EndGetDocumentInfoFullRequest(out reportError, result);
        }

        private System.IAsyncResult OnBeginGetDocumentInfoFullRequest(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string reportName = ((string)(inValues[0]));
            string historyID = ((string)(inValues[1]));
            System.Collections.ObjectModel.ObservableCollection<ReportDataSourceCredential> credentials = ((System.Collections.ObjectModel.ObservableCollection<ReportDataSourceCredential>)(inValues[2]));
            System.Collections.ObjectModel.ObservableCollection<ReportParameterValue> parametersValues = ((System.Collections.ObjectModel.ObservableCollection<ReportParameterValue>)(inValues[3]));
            string parametersLanguage = ((string)(inValues[4]));
            string culture = ((string)(inValues[5]));
            return ((IReportService)(this)).BeginGetDocumentInfoFullRequest(reportName, historyID, credentials, parametersValues, parametersLanguage, culture, callback, asyncState);
        }

        private object[] OnEndGetDocumentInfoFullRequest(System.IAsyncResult result) {
            ExceptionDetailBase reportError = this.GetDefaultValueForInitialization<ExceptionDetailBase>();
            DocumentInfo retVal = ((IReportService)(this)).EndGetDocumentInfoFullRequest(out reportError, result);
            return new object[] {
                    reportError,
                    retVal};
        }

        private void OnGetDocumentInfoFullRequestCompleted(object state) {
            if ((this.GetDocumentInfoFullRequestCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetDocumentInfoFullRequestCompleted(this, new GetDocumentInfoFullRequestCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetDocumentInfoFullRequestAsync(string reportName, string historyID, System.Collections.ObjectModel.ObservableCollection<ReportDataSourceCredential> credentials, System.Collections.ObjectModel.ObservableCollection<ReportParameterValue> parametersValues, string parametersLanguage, string culture) {
            this.GetDocumentInfoFullRequestAsync(reportName, historyID, credentials, parametersValues, parametersLanguage, culture, null);
        }

        public void GetDocumentInfoFullRequestAsync(string reportName, string historyID, System.Collections.ObjectModel.ObservableCollection<ReportDataSourceCredential> credentials, System.Collections.ObjectModel.ObservableCollection<ReportParameterValue> parametersValues, string parametersLanguage, string culture, object userState) {
            if ((this.onBeginGetDocumentInfoFullRequestDelegate == null)) {
                this.onBeginGetDocumentInfoFullRequestDelegate = new BeginOperationDelegate(this.OnBeginGetDocumentInfoFullRequest);
            }
            if ((this.onEndGetDocumentInfoFullRequestDelegate == null)) {
                this.onEndGetDocumentInfoFullRequestDelegate = new EndOperationDelegate(this.OnEndGetDocumentInfoFullRequest);
            }
            if ((this.onGetDocumentInfoFullRequestCompletedDelegate == null)) {
                this.onGetDocumentInfoFullRequestCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetDocumentInfoFullRequestCompleted);
            }
            base.InvokeAsync(this.onBeginGetDocumentInfoFullRequestDelegate, new object[] {
                        reportName,
                        historyID,
                        credentials,
                        parametersValues,
                        parametersLanguage,
                        culture}, this.onEndGetDocumentInfoFullRequestDelegate, this.onGetDocumentInfoFullRequestCompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportService.BeginGetPageInfoFullRequest(string reportName, string historyID, System.Collections.ObjectModel.ObservableCollection<ReportDataSourceCredential> credentials, System.Collections.ObjectModel.ObservableCollection<ReportParameterValue> parametersValues, string parametersLanguage, string culture, int pageNumber, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetPageInfoFullRequest(reportName, historyID, credentials, parametersValues, parametersLanguage, culture, pageNumber, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PageInfo IReportService.EndGetPageInfoFullRequest(out ExceptionDetailBase ReportError, System.IAsyncResult result) {
            return base.Channel.EndGetPageInfoFullRequest(out ReportError, result);
        }

        private System.IAsyncResult OnBeginGetPageInfoFullRequest(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string reportName = ((string)(inValues[0]));
            string historyID = ((string)(inValues[1]));
            System.Collections.ObjectModel.ObservableCollection<ReportDataSourceCredential> credentials = ((System.Collections.ObjectModel.ObservableCollection<ReportDataSourceCredential>)(inValues[2]));
            System.Collections.ObjectModel.ObservableCollection<ReportParameterValue> parametersValues = ((System.Collections.ObjectModel.ObservableCollection<ReportParameterValue>)(inValues[3]));
            string parametersLanguage = ((string)(inValues[4]));
            string culture = ((string)(inValues[5]));
            int pageNumber = ((int)(inValues[6]));
            return ((IReportService)(this)).BeginGetPageInfoFullRequest(reportName, historyID, credentials, parametersValues, parametersLanguage, culture, pageNumber, callback, asyncState);
        }

        private object[] OnEndGetPageInfoFullRequest(System.IAsyncResult result) {
            ExceptionDetailBase ReportError = this.GetDefaultValueForInitialization<ExceptionDetailBase>();
            PageInfo retVal = ((IReportService)(this)).EndGetPageInfoFullRequest(out ReportError, result);
            return new object[] {
                    ReportError,
                    retVal};
        }

        private void OnGetPageInfoFullRequestCompleted(object state) {
            if ((this.GetPageInfoFullRequestCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetPageInfoFullRequestCompleted(this, new GetPageInfoFullRequestCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetPageInfoFullRequestAsync(string reportName, string historyID, System.Collections.ObjectModel.ObservableCollection<ReportDataSourceCredential> credentials, System.Collections.ObjectModel.ObservableCollection<ReportParameterValue> parametersValues, string parametersLanguage, string culture, int pageNumber) {
            this.GetPageInfoFullRequestAsync(reportName, historyID, credentials, parametersValues, parametersLanguage, culture, pageNumber, null);
        }

        public void GetPageInfoFullRequestAsync(string reportName, string historyID, System.Collections.ObjectModel.ObservableCollection<ReportDataSourceCredential> credentials, System.Collections.ObjectModel.ObservableCollection<ReportParameterValue> parametersValues, string parametersLanguage, string culture, int pageNumber, object userState) {
            if ((this.onBeginGetPageInfoFullRequestDelegate == null)) {
                this.onBeginGetPageInfoFullRequestDelegate = new BeginOperationDelegate(this.OnBeginGetPageInfoFullRequest);
            }
            if ((this.onEndGetPageInfoFullRequestDelegate == null)) {
                this.onEndGetPageInfoFullRequestDelegate = new EndOperationDelegate(this.OnEndGetPageInfoFullRequest);
            }
            if ((this.onGetPageInfoFullRequestCompletedDelegate == null)) {
                this.onGetPageInfoFullRequestCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetPageInfoFullRequestCompleted);
            }
            base.InvokeAsync(this.onBeginGetPageInfoFullRequestDelegate, new object[] {
                        reportName,
                        historyID,
                        credentials,
                        parametersValues,
                        parametersLanguage,
                        culture,
                        pageNumber}, this.onEndGetPageInfoFullRequestDelegate, this.onGetPageInfoFullRequestCompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportService.BeginLoadDrillthroughTargetFullRequest(string reportName, string historyID, System.Collections.ObjectModel.ObservableCollection<ReportDataSourceCredential> credentials, System.Collections.ObjectModel.ObservableCollection<ReportParameterValue> parametersValues, string parametersLanguage, string culture, string DrillthroughID, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginLoadDrillthroughTargetFullRequest(reportName, historyID, credentials, parametersValues, parametersLanguage, culture, DrillthroughID, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ReportExecutionInfo IReportService.EndLoadDrillthroughTargetFullRequest(out ExceptionDetailBase ReportError, System.IAsyncResult result) {
            return base.Channel.EndLoadDrillthroughTargetFullRequest(out ReportError, result);
        }

        private System.IAsyncResult OnBeginLoadDrillthroughTargetFullRequest(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string reportName = ((string)(inValues[0]));
            string historyID = ((string)(inValues[1]));
            System.Collections.ObjectModel.ObservableCollection<ReportDataSourceCredential> credentials = ((System.Collections.ObjectModel.ObservableCollection<ReportDataSourceCredential>)(inValues[2]));
            System.Collections.ObjectModel.ObservableCollection<ReportParameterValue> parametersValues = ((System.Collections.ObjectModel.ObservableCollection<ReportParameterValue>)(inValues[3]));
            string parametersLanguage = ((string)(inValues[4]));
            string culture = ((string)(inValues[5]));
            string DrillthroughID = ((string)(inValues[6]));
            return ((IReportService)(this)).BeginLoadDrillthroughTargetFullRequest(reportName, historyID, credentials, parametersValues, parametersLanguage, culture, DrillthroughID, callback, asyncState);
        }

        private object[] OnEndLoadDrillthroughTargetFullRequest(System.IAsyncResult result) {
            ExceptionDetailBase ReportError = this.GetDefaultValueForInitialization<ExceptionDetailBase>();
            ReportExecutionInfo retVal = ((IReportService)(this)).EndLoadDrillthroughTargetFullRequest(out ReportError, result);
            return new object[] {
                    ReportError,
                    retVal};
        }

        private void OnLoadDrillthroughTargetFullRequestCompleted(object state) {
            if ((this.LoadDrillthroughTargetFullRequestCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.LoadDrillthroughTargetFullRequestCompleted(this, new LoadDrillthroughTargetFullRequestCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void LoadDrillthroughTargetFullRequestAsync(string reportName, string historyID, System.Collections.ObjectModel.ObservableCollection<ReportDataSourceCredential> credentials, System.Collections.ObjectModel.ObservableCollection<ReportParameterValue> parametersValues, string parametersLanguage, string culture, string DrillthroughID) {
            this.LoadDrillthroughTargetFullRequestAsync(reportName, historyID, credentials, parametersValues, parametersLanguage, culture, DrillthroughID, null);
        }

        public void LoadDrillthroughTargetFullRequestAsync(string reportName, string historyID, System.Collections.ObjectModel.ObservableCollection<ReportDataSourceCredential> credentials, System.Collections.ObjectModel.ObservableCollection<ReportParameterValue> parametersValues, string parametersLanguage, string culture, string DrillthroughID, object userState) {
            if ((this.onBeginLoadDrillthroughTargetFullRequestDelegate == null)) {
                this.onBeginLoadDrillthroughTargetFullRequestDelegate = new BeginOperationDelegate(this.OnBeginLoadDrillthroughTargetFullRequest);
            }
            if ((this.onEndLoadDrillthroughTargetFullRequestDelegate == null)) {
                this.onEndLoadDrillthroughTargetFullRequestDelegate = new EndOperationDelegate(this.OnEndLoadDrillthroughTargetFullRequest);
            }
            if ((this.onLoadDrillthroughTargetFullRequestCompletedDelegate == null)) {
                this.onLoadDrillthroughTargetFullRequestCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnLoadDrillthroughTargetFullRequestCompleted);
            }
            base.InvokeAsync(this.onBeginLoadDrillthroughTargetFullRequestDelegate, new object[] {
                        reportName,
                        historyID,
                        credentials,
                        parametersValues,
                        parametersLanguage,
                        culture,
                        DrillthroughID}, this.onEndLoadDrillthroughTargetFullRequestDelegate, this.onLoadDrillthroughTargetFullRequestCompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportService.BeginRender(string id, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRender(id, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        string IReportService.EndRender(out ExceptionDetailBase ReportError, System.IAsyncResult result) {
            return base.Channel.EndRender(out ReportError, result);
        }

        private System.IAsyncResult OnBeginRender(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string id = ((string)(inValues[0]));
            return ((IReportService)(this)).BeginRender(id, callback, asyncState);
        }

        private object[] OnEndRender(System.IAsyncResult result) {
            ExceptionDetailBase ReportError = this.GetDefaultValueForInitialization<ExceptionDetailBase>();
            string retVal = ((IReportService)(this)).EndRender(out ReportError, result);
            return new object[] {
                    ReportError,
                    retVal};
        }

        private void OnRenderCompleted(object state) {
            if ((this.RenderCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.RenderCompleted(this, new RenderCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void RenderAsync(string id) {
            this.RenderAsync(id, null);
        }

        public void RenderAsync(string id, object userState) {
            if ((this.onBeginRenderDelegate == null)) {
                this.onBeginRenderDelegate = new BeginOperationDelegate(this.OnBeginRender);
            }
            if ((this.onEndRenderDelegate == null)) {
                this.onEndRenderDelegate = new EndOperationDelegate(this.OnEndRender);
            }
            if ((this.onRenderCompletedDelegate == null)) {
                this.onRenderCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRenderCompleted);
            }
            base.InvokeAsync(this.onBeginRenderDelegate, new object[] {
                        id}, this.onEndRenderDelegate, this.onRenderCompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportService.BeginRenderWithCultureInfo(string id, string culture, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRenderWithCultureInfo(id, culture, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        string IReportService.EndRenderWithCultureInfo(out ExceptionDetailBase ReportError, System.IAsyncResult result) {
            return base.Channel.EndRenderWithCultureInfo(out ReportError, result);
        }

        private System.IAsyncResult OnBeginRenderWithCultureInfo(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string id = ((string)(inValues[0]));
            string culture = ((string)(inValues[1]));
            return ((IReportService)(this)).BeginRenderWithCultureInfo(id, culture, callback, asyncState);
        }

        private object[] OnEndRenderWithCultureInfo(System.IAsyncResult result) {
            ExceptionDetailBase ReportError = this.GetDefaultValueForInitialization<ExceptionDetailBase>();
            string retVal = ((IReportService)(this)).EndRenderWithCultureInfo(out ReportError, result);
            return new object[] {
                    ReportError,
                    retVal};
        }

        private void OnRenderWithCultureInfoCompleted(object state) {
            if ((this.RenderWithCultureInfoCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.RenderWithCultureInfoCompleted(this, new RenderWithCultureInfoCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void RenderWithCultureInfoAsync(string id, string culture) {
            this.RenderWithCultureInfoAsync(id, culture, null);
        }

        public void RenderWithCultureInfoAsync(string id, string culture, object userState) {
            if ((this.onBeginRenderWithCultureInfoDelegate == null)) {
                this.onBeginRenderWithCultureInfoDelegate = new BeginOperationDelegate(this.OnBeginRenderWithCultureInfo);
            }
            if ((this.onEndRenderWithCultureInfoDelegate == null)) {
                this.onEndRenderWithCultureInfoDelegate = new EndOperationDelegate(this.OnEndRenderWithCultureInfo);
            }
            if ((this.onRenderWithCultureInfoCompletedDelegate == null)) {
                this.onRenderWithCultureInfoCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRenderWithCultureInfoCompleted);
            }
            base.InvokeAsync(this.onBeginRenderWithCultureInfoDelegate, new object[] {
                        id,
                        culture}, this.onEndRenderWithCultureInfoDelegate, this.onRenderWithCultureInfoCompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportService.BeginGetPageInfo(string id, int pageNumber, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetPageInfo(id, pageNumber, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PageInfo IReportService.EndGetPageInfo(out ExceptionDetailBase ReportError, System.IAsyncResult result) {
            return base.Channel.EndGetPageInfo(out ReportError, result);
        }

        private System.IAsyncResult OnBeginGetPageInfo(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string id = ((string)(inValues[0]));
            int pageNumber = ((int)(inValues[1]));
            return ((IReportService)(this)).BeginGetPageInfo(id, pageNumber, callback, asyncState);
        }

        private object[] OnEndGetPageInfo(System.IAsyncResult result) {
            ExceptionDetailBase ReportError = this.GetDefaultValueForInitialization<ExceptionDetailBase>();
            PageInfo retVal = ((IReportService)(this)).EndGetPageInfo(out ReportError, result);
            return new object[] {
                    ReportError,
                    retVal};
        }

        private void OnGetPageInfoCompleted(object state) {
            if ((this.GetPageInfoCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetPageInfoCompleted(this, new GetPageInfoCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetPageInfoAsync(string id, int pageNumber) {
            this.GetPageInfoAsync(id, pageNumber, null);
        }

        public void GetPageInfoAsync(string id, int pageNumber, object userState) {
            if ((this.onBeginGetPageInfoDelegate == null)) {
                this.onBeginGetPageInfoDelegate = new BeginOperationDelegate(this.OnBeginGetPageInfo);
            }
            if ((this.onEndGetPageInfoDelegate == null)) {
                this.onEndGetPageInfoDelegate = new EndOperationDelegate(this.OnEndGetPageInfo);
            }
            if ((this.onGetPageInfoCompletedDelegate == null)) {
                this.onGetPageInfoCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetPageInfoCompleted);
            }
            base.InvokeAsync(this.onBeginGetPageInfoDelegate, new object[] {
                        id,
                        pageNumber}, this.onEndGetPageInfoDelegate, this.onGetPageInfoCompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportService.BeginInit(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginInit(callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void IReportService.EndInit(System.IAsyncResult result) {
            base.Channel.EndInit(result);
        }

        private System.IAsyncResult OnBeginInit(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((IReportService)(this)).BeginInit(callback, asyncState);
        }

        private object[] OnEndInit(System.IAsyncResult result) {
            ((IReportService)(this)).EndInit(result);
            return null;
        }

        private void OnInitCompleted(object state) {
            if ((this.InitCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.InitCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }

        public void InitAsync() {
            this.InitAsync(null);
        }

        public void InitAsync(object userState) {
            if ((this.onBeginInitDelegate == null)) {
                this.onBeginInitDelegate = new BeginOperationDelegate(this.OnBeginInit);
            }
            if ((this.onEndInitDelegate == null)) {
                this.onEndInitDelegate = new EndOperationDelegate(this.OnEndInit);
            }
            if ((this.onInitCompletedDelegate == null)) {
                this.onInitCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnInitCompleted);
            }
            base.InvokeAsync(this.onBeginInitDelegate, null, this.onEndInitDelegate, this.onInitCompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportService.BeginFind(string id, FindOptions findOptions, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginFind(id, findOptions, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SearchResult IReportService.EndFind(out ExceptionDetailBase ReportError, System.IAsyncResult result) {
            return base.Channel.EndFind(out ReportError, result);
        }

        private System.IAsyncResult OnBeginFind(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string id = ((string)(inValues[0]));
            FindOptions findOptions = ((FindOptions)(inValues[1]));
            return ((IReportService)(this)).BeginFind(id, findOptions, callback, asyncState);
        }

        private object[] OnEndFind(System.IAsyncResult result) {
            ExceptionDetailBase ReportError = this.GetDefaultValueForInitialization<ExceptionDetailBase>();
            SearchResult retVal = ((IReportService)(this)).EndFind(out ReportError, result);
            return new object[] {
                    ReportError,
                    retVal};
        }

        private void OnFindCompleted(object state) {
            if ((this.FindCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.FindCompleted(this, new FindCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void FindAsync(string id, FindOptions findOptions) {
            this.FindAsync(id, findOptions, null);
        }

        public void FindAsync(string id, FindOptions findOptions, object userState) {
            if ((this.onBeginFindDelegate == null)) {
                this.onBeginFindDelegate = new BeginOperationDelegate(this.OnBeginFind);
            }
            if ((this.onEndFindDelegate == null)) {
                this.onEndFindDelegate = new EndOperationDelegate(this.OnEndFind);
            }
            if ((this.onFindCompletedDelegate == null)) {
                this.onFindCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnFindCompleted);
            }
            base.InvokeAsync(this.onBeginFindDelegate, new object[] {
                        id,
                        findOptions}, this.onEndFindDelegate, this.onFindCompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportService.BeginSort(string id, string elementId, SortDirectionEnum sortDirection, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSort(id, elementId, sortDirection, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        int IReportService.EndSort(out ExceptionDetailBase reportError, System.IAsyncResult result) {
            return base.Channel.EndSort(out reportError, result);
        }

        private System.IAsyncResult OnBeginSort(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string id = ((string)(inValues[0]));
            string elementId = ((string)(inValues[1]));
            SortDirectionEnum sortDirection = ((SortDirectionEnum)(inValues[2]));
            return ((IReportService)(this)).BeginSort(id, elementId, sortDirection, callback, asyncState);
        }

        private object[] OnEndSort(System.IAsyncResult result) {
            ExceptionDetailBase reportError = this.GetDefaultValueForInitialization<ExceptionDetailBase>();
            int retVal = ((IReportService)(this)).EndSort(out reportError, result);
            return new object[] {
                    reportError,
                    retVal};
        }

        private void OnSortCompleted(object state) {
            if ((this.SortCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SortCompleted(this, new SortCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void SortAsync(string id, string elementId, SortDirectionEnum sortDirection) {
            this.SortAsync(id, elementId, sortDirection, null);
        }

        public void SortAsync(string id, string elementId, SortDirectionEnum sortDirection, object userState) {
            if ((this.onBeginSortDelegate == null)) {
                this.onBeginSortDelegate = new BeginOperationDelegate(this.OnBeginSort);
            }
            if ((this.onEndSortDelegate == null)) {
                this.onEndSortDelegate = new EndOperationDelegate(this.OnEndSort);
            }
            if ((this.onSortCompletedDelegate == null)) {
                this.onSortCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSortCompleted);
            }
            base.InvokeAsync(this.onBeginSortDelegate, new object[] {
                        id,
                        elementId,
                        sortDirection}, this.onEndSortDelegate, this.onSortCompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportService.BeginToggleItem(string id, string elementId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginToggleItem(id, elementId, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool IReportService.EndToggleItem(out ExceptionDetailBase reportError, System.IAsyncResult result) {
            return base.Channel.EndToggleItem(out reportError, result);
        }

        private System.IAsyncResult OnBeginToggleItem(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string id = ((string)(inValues[0]));
            string elementId = ((string)(inValues[1]));
            return ((IReportService)(this)).BeginToggleItem(id, elementId, callback, asyncState);
        }

        private object[] OnEndToggleItem(System.IAsyncResult result) {
            ExceptionDetailBase reportError = this.GetDefaultValueForInitialization<ExceptionDetailBase>();
            bool retVal = ((IReportService)(this)).EndToggleItem(out reportError, result);
            return new object[] {
                    reportError,
                    retVal};
        }

        private void OnToggleItemCompleted(object state) {
            if ((this.ToggleItemCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ToggleItemCompleted(this, new ToggleItemCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void ToggleItemAsync(string id, string elementId) {
            this.ToggleItemAsync(id, elementId, null);
        }

        public void ToggleItemAsync(string id, string elementId, object userState) {
            if ((this.onBeginToggleItemDelegate == null)) {
                this.onBeginToggleItemDelegate = new BeginOperationDelegate(this.OnBeginToggleItem);
            }
            if ((this.onEndToggleItemDelegate == null)) {
                this.onEndToggleItemDelegate = new EndOperationDelegate(this.OnEndToggleItem);
            }
            if ((this.onToggleItemCompletedDelegate == null)) {
                this.onToggleItemCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnToggleItemCompleted);
            }
            base.InvokeAsync(this.onBeginToggleItemDelegate, new object[] {
                        id,
                        elementId}, this.onEndToggleItemDelegate, this.onToggleItemCompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportService.BeginToggleItemPageNumber(string id, string elementId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginToggleItemPageNumber(id, elementId, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        int IReportService.EndToggleItemPageNumber(out ExceptionDetailBase reportError, System.IAsyncResult result) {
            return base.Channel.EndToggleItemPageNumber(out reportError, result);
        }

        private System.IAsyncResult OnBeginToggleItemPageNumber(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string id = ((string)(inValues[0]));
            string elementId = ((string)(inValues[1]));
            return ((IReportService)(this)).BeginToggleItemPageNumber(id, elementId, callback, asyncState);
        }

        private object[] OnEndToggleItemPageNumber(System.IAsyncResult result) {
            ExceptionDetailBase reportError = this.GetDefaultValueForInitialization<ExceptionDetailBase>();
            int retVal = ((IReportService)(this)).EndToggleItemPageNumber(out reportError, result);
            return new object[] {
                    reportError,
                    retVal};
        }

        private void OnToggleItemPageNumberCompleted(object state) {
            if ((this.ToggleItemPageNumberCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ToggleItemPageNumberCompleted(this, new ToggleItemPageNumberCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void ToggleItemPageNumberAsync(string id, string elementId) {
            this.ToggleItemPageNumberAsync(id, elementId, null);
        }

        public void ToggleItemPageNumberAsync(string id, string elementId, object userState) {
            if ((this.onBeginToggleItemPageNumberDelegate == null)) {
                this.onBeginToggleItemPageNumberDelegate = new BeginOperationDelegate(this.OnBeginToggleItemPageNumber);
            }
            if ((this.onEndToggleItemPageNumberDelegate == null)) {
                this.onEndToggleItemPageNumberDelegate = new EndOperationDelegate(this.OnEndToggleItemPageNumber);
            }
            if ((this.onToggleItemPageNumberCompletedDelegate == null)) {
                this.onToggleItemPageNumberCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnToggleItemPageNumberCompleted);
            }
            base.InvokeAsync(this.onBeginToggleItemPageNumberDelegate, new object[] {
                        id,
                        elementId}, this.onEndToggleItemPageNumberDelegate, this.onToggleItemPageNumberCompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportService.BeginGetPageThumbnail(int pageNumber, string id, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetPageThumbnail(pageNumber, id, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ThumbnailInfo IReportService.EndGetPageThumbnail(out ExceptionDetailBase ReportError, System.IAsyncResult result) {
            return base.Channel.EndGetPageThumbnail(out ReportError, result);
        }

        private System.IAsyncResult OnBeginGetPageThumbnail(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int pageNumber = ((int)(inValues[0]));
            string id = ((string)(inValues[1]));
            return ((IReportService)(this)).BeginGetPageThumbnail(pageNumber, id, callback, asyncState);
        }

        private object[] OnEndGetPageThumbnail(System.IAsyncResult result) {
            ExceptionDetailBase ReportError = this.GetDefaultValueForInitialization<ExceptionDetailBase>();
            ThumbnailInfo retVal = ((IReportService)(this)).EndGetPageThumbnail(out ReportError, result);
            return new object[] {
                    ReportError,
                    retVal};
        }

        private void OnGetPageThumbnailCompleted(object state) {
            if ((this.GetPageThumbnailCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetPageThumbnailCompleted(this, new GetPageThumbnailCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetPageThumbnailAsync(int pageNumber, string id) {
            this.GetPageThumbnailAsync(pageNumber, id, null);
        }

        public void GetPageThumbnailAsync(int pageNumber, string id, object userState) {
            if ((this.onBeginGetPageThumbnailDelegate == null)) {
                this.onBeginGetPageThumbnailDelegate = new BeginOperationDelegate(this.OnBeginGetPageThumbnail);
            }
            if ((this.onEndGetPageThumbnailDelegate == null)) {
                this.onEndGetPageThumbnailDelegate = new EndOperationDelegate(this.OnEndGetPageThumbnail);
            }
            if ((this.onGetPageThumbnailCompletedDelegate == null)) {
                this.onGetPageThumbnailCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetPageThumbnailCompleted);
            }
            base.InvokeAsync(this.onBeginGetPageThumbnailDelegate, new object[] {
                        pageNumber,
                        id}, this.onEndGetPageThumbnailDelegate, this.onGetPageThumbnailCompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportService.BeginLogonUser(string userName, string password, string authority, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginLogonUser(userName, password, authority, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ExceptionDetailBase IReportService.EndLogonUser(System.IAsyncResult result) {
            return base.Channel.EndLogonUser(result);
        }

        private System.IAsyncResult OnBeginLogonUser(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string userName = ((string)(inValues[0]));
            string password = ((string)(inValues[1]));
            string authority = ((string)(inValues[2]));
            return ((IReportService)(this)).BeginLogonUser(userName, password, authority, callback, asyncState);
        }

        private object[] OnEndLogonUser(System.IAsyncResult result) {
            ExceptionDetailBase retVal = ((IReportService)(this)).EndLogonUser(result);
            return new object[] {
                    retVal};
        }

        private void OnLogonUserCompleted(object state) {
            if ((this.LogonUserCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.LogonUserCompleted(this, new LogonUserCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void LogonUserAsync(string userName, string password, string authority) {
            this.LogonUserAsync(userName, password, authority, null);
        }

        public void LogonUserAsync(string userName, string password, string authority, object userState) {
            if ((this.onBeginLogonUserDelegate == null)) {
                this.onBeginLogonUserDelegate = new BeginOperationDelegate(this.OnBeginLogonUser);
            }
            if ((this.onEndLogonUserDelegate == null)) {
                this.onEndLogonUserDelegate = new EndOperationDelegate(this.OnEndLogonUser);
            }
            if ((this.onLogonUserCompletedDelegate == null)) {
                this.onLogonUserCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnLogonUserCompleted);
            }
            base.InvokeAsync(this.onBeginLogonUserDelegate, new object[] {
                        userName,
                        password,
                        authority}, this.onEndLogonUserDelegate, this.onLogonUserCompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportService.BeginLogoff(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginLogoff(callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ExceptionDetailBase IReportService.EndLogoff(System.IAsyncResult result) {
            return base.Channel.EndLogoff(result);
        }

        private System.IAsyncResult OnBeginLogoff(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((IReportService)(this)).BeginLogoff(callback, asyncState);
        }

        private object[] OnEndLogoff(System.IAsyncResult result) {
            ExceptionDetailBase retVal = ((IReportService)(this)).EndLogoff(result);
            return new object[] {
                    retVal};
        }

        private void OnLogoffCompleted(object state) {
            if ((this.LogoffCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.LogoffCompleted(this, new LogoffCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void LogoffAsync() {
            this.LogoffAsync(null);
        }

        public void LogoffAsync(object userState) {
            if ((this.onBeginLogoffDelegate == null)) {
                this.onBeginLogoffDelegate = new BeginOperationDelegate(this.OnBeginLogoff);
            }
            if ((this.onEndLogoffDelegate == null)) {
                this.onEndLogoffDelegate = new EndOperationDelegate(this.OnEndLogoff);
            }
            if ((this.onLogoffCompletedDelegate == null)) {
                this.onLogoffCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnLogoffCompleted);
            }
            base.InvokeAsync(this.onBeginLogoffDelegate, null, this.onEndLogoffDelegate, this.onLogoffCompletedDelegate, userState);
        }

        private System.IAsyncResult OnBeginOpen(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(callback, asyncState);
        }

        private object[] OnEndOpen(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndOpen(result);
            return null;
        }

        private void OnOpenCompleted(object state) {
            if ((this.OpenCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.OpenCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }

        public void OpenAsync() {
            this.OpenAsync(null);
        }

        public void OpenAsync(object userState) {
            if ((this.onBeginOpenDelegate == null)) {
                this.onBeginOpenDelegate = new BeginOperationDelegate(this.OnBeginOpen);
            }
            if ((this.onEndOpenDelegate == null)) {
                this.onEndOpenDelegate = new EndOperationDelegate(this.OnEndOpen);
            }
            if ((this.onOpenCompletedDelegate == null)) {
                this.onOpenCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnOpenCompleted);
            }
            base.InvokeAsync(this.onBeginOpenDelegate, null, this.onEndOpenDelegate, this.onOpenCompletedDelegate, userState);
        }

        private System.IAsyncResult OnBeginClose(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginClose(callback, asyncState);
        }

        private object[] OnEndClose(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndClose(result);
            return null;
        }

        private void OnCloseCompleted(object state) {
            if ((this.CloseCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CloseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }

        public void CloseAsync() {
            this.CloseAsync(null);
        }

        public void CloseAsync(object userState) {
            if ((this.onBeginCloseDelegate == null)) {
                this.onBeginCloseDelegate = new BeginOperationDelegate(this.OnBeginClose);
            }
            if ((this.onEndCloseDelegate == null)) {
                this.onEndCloseDelegate = new EndOperationDelegate(this.OnEndClose);
            }
            if ((this.onCloseCompletedDelegate == null)) {
                this.onCloseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseCompleted);
            }
            base.InvokeAsync(this.onBeginCloseDelegate, null, this.onEndCloseDelegate, this.onCloseCompletedDelegate, userState);
        }

        protected override IReportService CreateChannel() {
            return new ReportServiceClientChannel(this);
        }

        private class ReportServiceClientChannel : ChannelBase<IReportService>, IReportService {

            public ReportServiceClientChannel(System.ServiceModel.ClientBase<IReportService> client) :
                    base(client) {
            }

            public System.IAsyncResult BeginLoadReport(string report, string historyID, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = report;
                _args[1] = historyID;
                System.IAsyncResult _result = base.BeginInvoke("LoadReport", _args, callback, asyncState);
                return _result;
            }

            public ReportExecutionInfo EndLoadReport(out ExceptionDetailBase ReportError, System.IAsyncResult result) {
                object[] _args = new object[1];
                ReportExecutionInfo _result = ((ReportExecutionInfo)(base.EndInvoke("LoadReport", _args, result)));
                ReportError = ((ExceptionDetailBase)(_args[0]));
                return _result;
            }

            public System.IAsyncResult BeginLoadDrillthroughTarget(string id, string DrillthroughID, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = id;
                _args[1] = DrillthroughID;
                System.IAsyncResult _result = base.BeginInvoke("LoadDrillthroughTarget", _args, callback, asyncState);
                return _result;
            }

            public ReportExecutionInfo EndLoadDrillthroughTarget(out ExceptionDetailBase ReportError, System.IAsyncResult result) {
                object[] _args = new object[1];
                ReportExecutionInfo _result = ((ReportExecutionInfo)(base.EndInvoke("LoadDrillthroughTarget", _args, result)));
                ReportError = ((ExceptionDetailBase)(_args[0]));
                return _result;
            }

            public System.IAsyncResult BeginSetDataSourcesCredentials(string id, System.Collections.ObjectModel.ObservableCollection<ReportDataSourceCredential> credentials, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = id;
                _args[1] = credentials;
                System.IAsyncResult _result = base.BeginInvoke("SetDataSourcesCredentials", _args, callback, asyncState);
                return _result;
            }

            public ReportExecutionInfo EndSetDataSourcesCredentials(out ExceptionDetailBase ReportError, System.IAsyncResult result) {
                object[] _args = new object[1];
                ReportExecutionInfo _result = ((ReportExecutionInfo)(base.EndInvoke("SetDataSourcesCredentials", _args, result)));
                ReportError = ((ExceptionDetailBase)(_args[0]));
                return _result;
            }

            public System.IAsyncResult BeginSetParameters(string id, System.Collections.ObjectModel.ObservableCollection<ReportParameterValue> paramatersValues, string parametersLanguage, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = id;
                _args[1] = paramatersValues;
                _args[2] = parametersLanguage;
                System.IAsyncResult _result = base.BeginInvoke("SetParameters", _args, callback, asyncState);
                return _result;
            }

            public ReportExecutionInfo EndSetParameters(out ExceptionDetailBase ReportError, System.IAsyncResult result) {
                object[] _args = new object[1];
                ReportExecutionInfo _result = ((ReportExecutionInfo)(base.EndInvoke("SetParameters", _args, result)));
                ReportError = ((ExceptionDetailBase)(_args[0]));
                return _result;
            }

            public System.IAsyncResult BeginListExportsFormats(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("ListExportsFormats", _args, callback, asyncState);
                return _result;
            }

            public System.Collections.ObjectModel.ObservableCollection<ExportsEnum> EndListExportsFormats(out ExceptionDetailBase ReportError, System.IAsyncResult result) {
                object[] _args = new object[1];
                System.Collections.ObjectModel.ObservableCollection<ExportsEnum> _result = ((System.Collections.ObjectModel.ObservableCollection<ExportsEnum>)(base.EndInvoke("ListExportsFormats", _args, result)));
                ReportError = ((ExceptionDetailBase)(_args[0]));
                return _result;
            }

            public System.IAsyncResult BeginGetDrillThroughInfo(string id, string reportName, string historyID, System.Collections.ObjectModel.ObservableCollection<ReportDataSourceCredential> credentials, System.Collections.ObjectModel.ObservableCollection<ReportParameterValue> parametersValues, string parametersLanguage, string culture, string drillThroughId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[8];
                _args[0] = id;
                _args[1] = reportName;
                _args[2] = historyID;
                _args[3] = credentials;
                _args[4] = parametersValues;
                _args[5] = parametersLanguage;
                _args[6] = culture;
                _args[7] = drillThroughId;
                System.IAsyncResult _result = base.BeginInvoke("GetDrillThroughInfo", _args, callback, asyncState);
                return _result;
            }

            public DrillThroughInfo EndGetDrillThroughInfo(out ExceptionDetailBase ReportError, System.IAsyncResult result) {
                object[] _args = new object[1];
                DrillThroughInfo _result = ((DrillThroughInfo)(base.EndInvoke("GetDrillThroughInfo", _args, result)));
                ReportError = ((ExceptionDetailBase)(_args[0]));
                return _result;
            }

            public System.IAsyncResult BeginGetCustomExportFilters(ThumbnailSize thumbnailSize, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = thumbnailSize;
                System.IAsyncResult _result = base.BeginInvoke("GetCustomExportFilters", _args, callback, asyncState);
                return _result;
            }

            public System.Collections.ObjectModel.ObservableCollection<ExportFilter> EndGetCustomExportFilters(out ExceptionDetailBase ReportError, System.IAsyncResult result) {
                object[] _args = new object[1];
                System.Collections.ObjectModel.ObservableCollection<ExportFilter> _result = ((System.Collections.ObjectModel.ObservableCollection<ExportFilter>)(base.EndInvoke("GetCustomExportFilters", _args, result)));
                ReportError = ((ExceptionDetailBase)(_args[0]));
                return _result;
            }

            public System.IAsyncResult BeginGetDocumentInfo(string id, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = id;
                System.IAsyncResult _result = base.BeginInvoke("GetDocumentInfo", _args, callback, asyncState);
                return _result;
            }

            public DocumentInfo EndGetDocumentInfo(out ExceptionDetailBase ReportError, System.IAsyncResult result) {
                object[] _args = new object[1];
                DocumentInfo _result = ((DocumentInfo)(base.EndInvoke("GetDocumentInfo", _args, result)));
                ReportError = ((ExceptionDetailBase)(_args[0]));
                return _result;
            }

            public System.IAsyncResult BeginSetDataSourcesCredentialsFullRequest(string reportName, string historyID, System.Collections.ObjectModel.ObservableCollection<ReportDataSourceCredential> credentials, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = reportName;
                _args[1] = historyID;
                _args[2] = credentials;
                System.IAsyncResult _result = base.BeginInvoke("SetDataSourcesCredentialsFullRequest", _args, callback, asyncState);
                return _result;
            }

            public ReportExecutionInfo EndSetDataSourcesCredentialsFullRequest(out ExceptionDetailBase ReportError, System.IAsyncResult result) {
                object[] _args = new object[1];
                ReportExecutionInfo _result = ((ReportExecutionInfo)(base.EndInvoke("SetDataSourcesCredentialsFullRequest", _args, result)));
                ReportError = ((ExceptionDetailBase)(_args[0]));
                return _result;
            }

            public System.IAsyncResult BeginSetParametersFullRequest(string reportName, string historyID, System.Collections.ObjectModel.ObservableCollection<ReportDataSourceCredential> credentials, System.Collections.ObjectModel.ObservableCollection<ReportParameterValue> parametersValues, string parametersLanguage, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[5];
                _args[0] = reportName;
                _args[1] = historyID;
                _args[2] = credentials;
                _args[3] = parametersValues;
                _args[4] = parametersLanguage;
                System.IAsyncResult _result = base.BeginInvoke("SetParametersFullRequest", _args, callback, asyncState);
                return _result;
            }

            public ReportExecutionInfo EndSetParametersFullRequest(out ExceptionDetailBase ReportError, System.IAsyncResult result) {
                object[] _args = new object[1];
                ReportExecutionInfo _result = ((ReportExecutionInfo)(base.EndInvoke("SetParametersFullRequest", _args, result)));
                ReportError = ((ExceptionDetailBase)(_args[0]));
                return _result;
            }

            public System.IAsyncResult BeginRenderWithCultureInfoFullRequest(string reportName, string historyID, System.Collections.ObjectModel.ObservableCollection<ReportDataSourceCredential> credentials, System.Collections.ObjectModel.ObservableCollection<ReportParameterValue> parametersValues, string parametersLanguage, string culture, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[6];
                _args[0] = reportName;
                _args[1] = historyID;
                _args[2] = credentials;
                _args[3] = parametersValues;
                _args[4] = parametersLanguage;
                _args[5] = culture;
                System.IAsyncResult _result = base.BeginInvoke("RenderWithCultureInfoFullRequest", _args, callback, asyncState);
                return _result;
            }

            public string EndRenderWithCultureInfoFullRequest(out ExceptionDetailBase ReportError, System.IAsyncResult result) {
                object[] _args = new object[1];
                string _result = ((string)(base.EndInvoke("RenderWithCultureInfoFullRequest", _args, result)));
                ReportError = ((ExceptionDetailBase)(_args[0]));
                return _result;
            }

            public System.IAsyncResult BeginGetDocumentInfoFullRequest(string reportName, string historyID, System.Collections.ObjectModel.ObservableCollection<ReportDataSourceCredential> credentials, System.Collections.ObjectModel.ObservableCollection<ReportParameterValue> parametersValues, string parametersLanguage, string culture, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[6];
                _args[0] = reportName;
                _args[1] = historyID;
                _args[2] = credentials;
                _args[3] = parametersValues;
                _args[4] = parametersLanguage;
                _args[5] = culture;
                System.IAsyncResult _result = base.BeginInvoke("GetDocumentInfoFullRequest", _args, callback, asyncState);
                return _result;
            }

            public DocumentInfo EndGetDocumentInfoFullRequest(out ExceptionDetailBase reportError, System.IAsyncResult result) {
                object[] _args = new object[1];
                DocumentInfo _result = ((DocumentInfo)(base.EndInvoke("GetDocumentInfoFullRequest", _args, result)));
                reportError = ((ExceptionDetailBase)(_args[0]));
                return _result;
            }

            public System.IAsyncResult BeginGetPageInfoFullRequest(string reportName, string historyID, System.Collections.ObjectModel.ObservableCollection<ReportDataSourceCredential> credentials, System.Collections.ObjectModel.ObservableCollection<ReportParameterValue> parametersValues, string parametersLanguage, string culture, int pageNumber, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[7];
                _args[0] = reportName;
                _args[1] = historyID;
                _args[2] = credentials;
                _args[3] = parametersValues;
                _args[4] = parametersLanguage;
                _args[5] = culture;
                _args[6] = pageNumber;
                System.IAsyncResult _result = base.BeginInvoke("GetPageInfoFullRequest", _args, callback, asyncState);
                return _result;
            }

            public PageInfo EndGetPageInfoFullRequest(out ExceptionDetailBase ReportError, System.IAsyncResult result) {
                object[] _args = new object[1];
                PageInfo _result = ((PageInfo)(base.EndInvoke("GetPageInfoFullRequest", _args, result)));
                ReportError = ((ExceptionDetailBase)(_args[0]));
                return _result;
            }

            public System.IAsyncResult BeginLoadDrillthroughTargetFullRequest(string reportName, string historyID, System.Collections.ObjectModel.ObservableCollection<ReportDataSourceCredential> credentials, System.Collections.ObjectModel.ObservableCollection<ReportParameterValue> parametersValues, string parametersLanguage, string culture, string DrillthroughID, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[7];
                _args[0] = reportName;
                _args[1] = historyID;
                _args[2] = credentials;
                _args[3] = parametersValues;
                _args[4] = parametersLanguage;
                _args[5] = culture;
                _args[6] = DrillthroughID;
                System.IAsyncResult _result = base.BeginInvoke("LoadDrillthroughTargetFullRequest", _args, callback, asyncState);
                return _result;
            }

            public ReportExecutionInfo EndLoadDrillthroughTargetFullRequest(out ExceptionDetailBase ReportError, System.IAsyncResult result) {
                object[] _args = new object[1];
                ReportExecutionInfo _result = ((ReportExecutionInfo)(base.EndInvoke("LoadDrillthroughTargetFullRequest", _args, result)));
                ReportError = ((ExceptionDetailBase)(_args[0]));
                return _result;
            }

            public System.IAsyncResult BeginRender(string id, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = id;
                System.IAsyncResult _result = base.BeginInvoke("Render", _args, callback, asyncState);
                return _result;
            }

            public string EndRender(out ExceptionDetailBase ReportError, System.IAsyncResult result) {
                object[] _args = new object[1];
                string _result = ((string)(base.EndInvoke("Render", _args, result)));
                ReportError = ((ExceptionDetailBase)(_args[0]));
                return _result;
            }

            public System.IAsyncResult BeginRenderWithCultureInfo(string id, string culture, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = id;
                _args[1] = culture;
                System.IAsyncResult _result = base.BeginInvoke("RenderWithCultureInfo", _args, callback, asyncState);
                return _result;
            }

            public string EndRenderWithCultureInfo(out ExceptionDetailBase ReportError, System.IAsyncResult result) {
                object[] _args = new object[1];
                string _result = ((string)(base.EndInvoke("RenderWithCultureInfo", _args, result)));
                ReportError = ((ExceptionDetailBase)(_args[0]));
                return _result;
            }

            public System.IAsyncResult BeginGetPageInfo(string id, int pageNumber, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = id;
                _args[1] = pageNumber;
                System.IAsyncResult _result = base.BeginInvoke("GetPageInfo", _args, callback, asyncState);
                return _result;
            }

            public PageInfo EndGetPageInfo(out ExceptionDetailBase ReportError, System.IAsyncResult result) {
                object[] _args = new object[1];
                PageInfo _result = ((PageInfo)(base.EndInvoke("GetPageInfo", _args, result)));
                ReportError = ((ExceptionDetailBase)(_args[0]));
                return _result;
            }

            public System.IAsyncResult BeginInit(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("Init", _args, callback, asyncState);
                return _result;
            }

            public void EndInit(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("Init", _args, result);
            }

            public System.IAsyncResult BeginFind(string id, FindOptions findOptions, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = id;
                _args[1] = findOptions;
                System.IAsyncResult _result = base.BeginInvoke("Find", _args, callback, asyncState);
                return _result;
            }

            public SearchResult EndFind(out ExceptionDetailBase ReportError, System.IAsyncResult result) {
                object[] _args = new object[1];
                SearchResult _result = ((SearchResult)(base.EndInvoke("Find", _args, result)));
                ReportError = ((ExceptionDetailBase)(_args[0]));
                return _result;
            }

            public System.IAsyncResult BeginSort(string id, string elementId, SortDirectionEnum sortDirection, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = id;
                _args[1] = elementId;
                _args[2] = sortDirection;
                System.IAsyncResult _result = base.BeginInvoke("Sort", _args, callback, asyncState);
                return _result;
            }

            public int EndSort(out ExceptionDetailBase reportError, System.IAsyncResult result) {
                object[] _args = new object[1];
                int _result = ((int)(base.EndInvoke("Sort", _args, result)));
                reportError = ((ExceptionDetailBase)(_args[0]));
                return _result;
            }

            public System.IAsyncResult BeginToggleItem(string id, string elementId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = id;
                _args[1] = elementId;
                System.IAsyncResult _result = base.BeginInvoke("ToggleItem", _args, callback, asyncState);
                return _result;
            }

            public bool EndToggleItem(out ExceptionDetailBase reportError, System.IAsyncResult result) {
                object[] _args = new object[1];
                bool _result = ((bool)(base.EndInvoke("ToggleItem", _args, result)));
                reportError = ((ExceptionDetailBase)(_args[0]));
                return _result;
            }

            public System.IAsyncResult BeginToggleItemPageNumber(string id, string elementId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = id;
                _args[1] = elementId;
                System.IAsyncResult _result = base.BeginInvoke("ToggleItemPageNumber", _args, callback, asyncState);
                return _result;
            }

            public int EndToggleItemPageNumber(out ExceptionDetailBase reportError, System.IAsyncResult result) {
                object[] _args = new object[1];
                int _result = ((int)(base.EndInvoke("ToggleItemPageNumber", _args, result)));
                reportError = ((ExceptionDetailBase)(_args[0]));
                return _result;
            }

            public System.IAsyncResult BeginGetPageThumbnail(int pageNumber, string id, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = pageNumber;
                _args[1] = id;
                System.IAsyncResult _result = base.BeginInvoke("GetPageThumbnail", _args, callback, asyncState);
                return _result;
            }

            public ThumbnailInfo EndGetPageThumbnail(out ExceptionDetailBase ReportError, System.IAsyncResult result) {
                object[] _args = new object[1];
                ThumbnailInfo _result = ((ThumbnailInfo)(base.EndInvoke("GetPageThumbnail", _args, result)));
                ReportError = ((ExceptionDetailBase)(_args[0]));
                return _result;
            }

            public System.IAsyncResult BeginLogonUser(string userName, string password, string authority, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = userName;
                _args[1] = password;
                _args[2] = authority;
                System.IAsyncResult _result = base.BeginInvoke("LogonUser", _args, callback, asyncState);
                return _result;
            }

            public ExceptionDetailBase EndLogonUser(System.IAsyncResult result) {
                object[] _args = new object[0];
                ExceptionDetailBase _result = ((ExceptionDetailBase)(base.EndInvoke("LogonUser", _args, result)));
                return _result;
            }

            public System.IAsyncResult BeginLogoff(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("Logoff", _args, callback, asyncState);
                return _result;
            }

            public ExceptionDetailBase EndLogoff(System.IAsyncResult result) {
                object[] _args = new object[0];
                ExceptionDetailBase _result = ((ExceptionDetailBase)(base.EndInvoke("Logoff", _args, result)));
                return _result;
            }
        }
    }
}
