namespace GarteTo.ReportingServices.Viewer.Client.ReportService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ExecutionOutOfCacheExceptionDetail", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.ReportingServices.Viewer.Server")]
    public partial class ExecutionOutOfCacheExceptionDetail : ExceptionDetailBase {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ReportDataSourceCredential", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.ReportingServices.Viewer.C" +
        "ore")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class ReportDataSourceCredential : object, System.ComponentModel.INotifyPropertyChanged {
        private string DataSourceNameField;
        
        private string PasswordField;
        
        private string UserNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DrillThroughInfo", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.ReportingServices.Viewer.Core" +
        "")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class DrillThroughInfo : object, System.ComponentModel.INotifyPropertyChanged {
        private string DrillThroughIdField;
        
        private ReportExecutionInfo ExecutionInformationField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DrillThroughId {
            get {
                return this.DrillThroughIdField;
            }
            set {
                if ((object.ReferenceEquals(this.DrillThroughIdField, value) != true)) {
                    this.DrillThroughIdField = value;
                    this.RaisePropertyChanged("DrillThroughId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ReportExecutionInfo ExecutionInformation {
            get {
                return this.ExecutionInformationField;
            }
            set {
                if ((object.ReferenceEquals(this.ExecutionInformationField, value) != true)) {
                    this.ExecutionInformationField = value;
                    this.RaisePropertyChanged("ExecutionInformation");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ThumbnailSize", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.ReportingServices.Viewer.Core" +
        "")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class ThumbnailSize : object, System.ComponentModel.INotifyPropertyChanged {
        private int HeightField;
        
        private int WidthField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Height {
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ExportFilter", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.ReportingServices.Viewer.Core" +
        "")]
    public partial class ExportFilter : object, System.ComponentModel.INotifyPropertyChanged {
        private string DisplayNameField;
        
        private string ExportFilterNameField;
        
        private byte[] PictureField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DisplayName {
            get {
                return this.DisplayNameField;
            }
            set {
                if ((object.ReferenceEquals(this.DisplayNameField, value) != true)) {
                    this.DisplayNameField = value;
                    this.RaisePropertyChanged("DisplayName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ExportFilterName {
            get {
                return this.ExportFilterNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ExportFilterNameField, value) != true)) {
                    this.ExportFilterNameField = value;
                    this.RaisePropertyChanged("ExportFilterName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] Picture {
            get {
                return this.PictureField;
            }
            set {
                if ((object.ReferenceEquals(this.PictureField, value) != true)) {
                    this.PictureField = value;
                    this.RaisePropertyChanged("Picture");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DocumentInfo", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.ReportingServices.Viewer.Core" +
        "")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class DocumentInfo : object, System.ComponentModel.INotifyPropertyChanged {
        private System.Collections.Generic.Dictionary<string, int> BookmarkField;
        
        private double MarginBottomField;
        
        private double MarginLeftField;
        
        private double MarginRightField;
        
        private double MarginTopField;
        
        private System.Collections.ObjectModel.ObservableCollection<SizeF> PagesSizesField;
        
        private ThumbnailSize ThumbnailSizeField;
        
        private string TitleField;
        
        private string TreeField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<string, int> Bookmark {
            get {
                return this.BookmarkField;
            }
            set {
                if ((object.ReferenceEquals(this.BookmarkField, value) != true)) {
                    this.BookmarkField = value;
                    this.RaisePropertyChanged("Bookmark");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double MarginBottom {
            get {
                return this.MarginBottomField;
            }
            set {
                if ((this.MarginBottomField.Equals(value) != true)) {
                    this.MarginBottomField = value;
                    this.RaisePropertyChanged("MarginBottom");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double MarginLeft {
            get {
                return this.MarginLeftField;
            }
            set {
                if ((this.MarginLeftField.Equals(value) != true)) {
                    this.MarginLeftField = value;
                    this.RaisePropertyChanged("MarginLeft");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double MarginRight {
            get {
                return this.MarginRightField;
            }
            set {
                if ((this.MarginRightField.Equals(value) != true)) {
                    this.MarginRightField = value;
                    this.RaisePropertyChanged("MarginRight");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double MarginTop {
            get {
                return this.MarginTopField;
            }
            set {
                if ((this.MarginTopField.Equals(value) != true)) {
                    this.MarginTopField = value;
                    this.RaisePropertyChanged("MarginTop");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<SizeF> PagesSizes {
            get {
                return this.PagesSizesField;
            }
            set {
                if ((object.ReferenceEquals(this.PagesSizesField, value) != true)) {
                    this.PagesSizesField = value;
                    this.RaisePropertyChanged("PagesSizes");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ThumbnailSize ThumbnailSize {
            get {
                return this.ThumbnailSizeField;
            }
            set {
                if ((object.ReferenceEquals(this.ThumbnailSizeField, value) != true)) {
                    this.ThumbnailSizeField = value;
                    this.RaisePropertyChanged("ThumbnailSize");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Title {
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Tree {
            get {
                return this.TreeField;
            }
            set {
                if ((object.ReferenceEquals(this.TreeField, value) != true)) {
                    this.TreeField = value;
                    this.RaisePropertyChanged("Tree");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SizeF", Namespace="http://schemas.datacontract.org/2004/07/System.Drawing")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial struct SizeF : System.ComponentModel.INotifyPropertyChanged {
        private float heightField;
        
        private float widthField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public float height {
            get {
                return this.heightField;
            }
            set {
                if ((this.heightField.Equals(value) != true)) {
                    this.heightField = value;
                    this.RaisePropertyChanged("height");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public float width {
            get {
                return this.widthField;
            }
            set {
                if ((this.widthField.Equals(value) != true)) {
                    this.widthField = value;
                    this.RaisePropertyChanged("width");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        private void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FullRequestParameters", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.ReportingServices.Viewer.C" +
        "ore")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class FullRequestParameters : object, System.ComponentModel.INotifyPropertyChanged {
        private string AcceptLanguageField;
        
        private string CultureField;
        
        private System.Collections.ObjectModel.ObservableCollection<ReportDataSourceCredential> DataSourceCredentialsField;
        
        private string HistoryIdField;
        
        private string ParametersLanguageField;
        
        private string ReportNameField;
        
        private System.Collections.ObjectModel.ObservableCollection<ReportParameterValue> ReportParameterValuesField;
        
        private string UserLanguageField;
        
        private int XDpiField;
        
        private string XamlTargetClientField;
        
        private int YDpiField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AcceptLanguage {
            get {
                return this.AcceptLanguageField;
            }
            set {
                if ((object.ReferenceEquals(this.AcceptLanguageField, value) != true)) {
                    this.AcceptLanguageField = value;
                    this.RaisePropertyChanged("AcceptLanguage");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Culture {
            get {
                return this.CultureField;
            }
            set {
                if ((object.ReferenceEquals(this.CultureField, value) != true)) {
                    this.CultureField = value;
                    this.RaisePropertyChanged("Culture");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<ReportDataSourceCredential> DataSourceCredentials {
            get {
                return this.DataSourceCredentialsField;
            }
            set {
                if ((object.ReferenceEquals(this.DataSourceCredentialsField, value) != true)) {
                    this.DataSourceCredentialsField = value;
                    this.RaisePropertyChanged("DataSourceCredentials");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string HistoryId {
            get {
                return this.HistoryIdField;
            }
            set {
                if ((object.ReferenceEquals(this.HistoryIdField, value) != true)) {
                    this.HistoryIdField = value;
                    this.RaisePropertyChanged("HistoryId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ParametersLanguage {
            get {
                return this.ParametersLanguageField;
            }
            set {
                if ((object.ReferenceEquals(this.ParametersLanguageField, value) != true)) {
                    this.ParametersLanguageField = value;
                    this.RaisePropertyChanged("ParametersLanguage");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<ReportParameterValue> ReportParameterValues {
            get {
                return this.ReportParameterValuesField;
            }
            set {
                if ((object.ReferenceEquals(this.ReportParameterValuesField, value) != true)) {
                    this.ReportParameterValuesField = value;
                    this.RaisePropertyChanged("ReportParameterValues");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserLanguage {
            get {
                return this.UserLanguageField;
            }
            set {
                if ((object.ReferenceEquals(this.UserLanguageField, value) != true)) {
                    this.UserLanguageField = value;
                    this.RaisePropertyChanged("UserLanguage");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int XDpi {
            get {
                return this.XDpiField;
            }
            set {
                if ((this.XDpiField.Equals(value) != true)) {
                    this.XDpiField = value;
                    this.RaisePropertyChanged("XDpi");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string XamlTargetClient {
            get {
                return this.XamlTargetClientField;
            }
            set {
                if ((object.ReferenceEquals(this.XamlTargetClientField, value) != true)) {
                    this.XamlTargetClientField = value;
                    this.RaisePropertyChanged("XamlTargetClient");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int YDpi {
            get {
                return this.YDpiField;
            }
            set {
                if ((this.YDpiField.Equals(value) != true)) {
                    this.YDpiField = value;
                    this.RaisePropertyChanged("YDpi");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PageInfo", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.ReportingServices.Viewer.Core" +
        "")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class PageInfo : object, System.ComponentModel.INotifyPropertyChanged {
        private byte[] CompresedXamlPageField;
        
        private string DocumentIdField;
        
        private int PageNumberField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] CompresedXamlPage {
            get {
                return this.CompresedXamlPageField;
            }
            set {
                if ((object.ReferenceEquals(this.CompresedXamlPageField, value) != true)) {
                    this.CompresedXamlPageField = value;
                    this.RaisePropertyChanged("CompresedXamlPage");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DocumentId {
            get {
                return this.DocumentIdField;
            }
            set {
                if ((object.ReferenceEquals(this.DocumentIdField, value) != true)) {
                    this.DocumentIdField = value;
                    this.RaisePropertyChanged("DocumentId");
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
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InitialOptions", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.ReportingServices.Viewer.Server")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class InitialOptions : object, System.ComponentModel.INotifyPropertyChanged {
        private string ResourceServiceURLField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ResourceServiceURL {
            get {
                return this.ResourceServiceURLField;
            }
            set {
                if ((object.ReferenceEquals(this.ResourceServiceURLField, value) != true)) {
                    this.ResourceServiceURLField = value;
                    this.RaisePropertyChanged("ResourceServiceURL");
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
