namespace GarteTo.Reporting.Silverlight.MsReporting.Client.ReportService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ReportDataSource", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.Reporting.Silverlight." +
        "Server.Core")]
    public partial class ReportDataSource : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string DataSourceIDField;
        
        private string NameField;
        
        private string PromptField;
        
        private System.ComponentModel.PropertyChangedEventHandler propertyChanged;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DataSourceID {
            get {
                return this.DataSourceIDField;
            }
            set {
                if ((object.ReferenceEquals(this.DataSourceIDField, value) != true)) {
                    this.DataSourceIDField = value;
                    this.RaisePropertyChanged("DataSourceID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Prompt {
            get {
                return this.PromptField;
            }
            set {
                if ((object.ReferenceEquals(this.PromptField, value) != true)) {
                    this.PromptField = value;
                    this.RaisePropertyChanged("Prompt");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChanged;
                System.ComponentModel.PropertyChangedEventHandler expected;
                do  {
                    expected = propertyChanged;
                    System.ComponentModel.PropertyChangedEventHandler propertyChanged2 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(expected, value)));
                    propertyChanged = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, propertyChanged2, expected);
                }
                    while ((object.ReferenceEquals(propertyChanged, expected) != true));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChanged;
                System.ComponentModel.PropertyChangedEventHandler expected;
                do  {
                    expected = propertyChanged;
                    System.ComponentModel.PropertyChangedEventHandler propertyChanged2 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(expected, value)));
                    propertyChanged = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, propertyChanged2, expected);
                }
                    while ((object.ReferenceEquals(propertyChanged, expected) != true));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ReportParameter", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.Reporting.Silverlight." +
        "Server.Core")]
    public partial class ReportParameter : object, System.ComponentModel.INotifyPropertyChanged {
        
        private bool AllowBlankField;
        
        private System.Collections.ObjectModel.ObservableCollection<string> DefaultValuesField;
        
        private System.Collections.ObjectModel.ObservableCollection<string> DependenciesField;
        
        private bool MultiValueField;
        
        private string NameField;
        
        private bool NullableField;
        
        private string PromptField;
        
        private bool PromptUserField;
        
        private GarteTo.Reporting.Silverlight.MsReporting.Client.ReportService.ParameterStateEnum StateField;
        
        private GarteTo.Reporting.Silverlight.MsReporting.Client.ReportService.ParameterTypeEnum TypeField;
        
        private System.Collections.ObjectModel.ObservableCollection<GarteTo.Reporting.Silverlight.MsReporting.Client.ReportService.ValidValue> ValidValuesField;
        
        private System.ComponentModel.PropertyChangedEventHandler propertyChanged;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool AllowBlank {
            get {
                return this.AllowBlankField;
            }
            set {
                if ((this.AllowBlankField.Equals(value) != true)) {
                    this.AllowBlankField = value;
                    this.RaisePropertyChanged("AllowBlank");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<string> DefaultValues {
            get {
                return this.DefaultValuesField;
            }
            set {
                if ((object.ReferenceEquals(this.DefaultValuesField, value) != true)) {
                    this.DefaultValuesField = value;
                    this.RaisePropertyChanged("DefaultValues");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<string> Dependencies {
            get {
                return this.DependenciesField;
            }
            set {
                if ((object.ReferenceEquals(this.DependenciesField, value) != true)) {
                    this.DependenciesField = value;
                    this.RaisePropertyChanged("Dependencies");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool MultiValue {
            get {
                return this.MultiValueField;
            }
            set {
                if ((this.MultiValueField.Equals(value) != true)) {
                    this.MultiValueField = value;
                    this.RaisePropertyChanged("MultiValue");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Nullable {
            get {
                return this.NullableField;
            }
            set {
                if ((this.NullableField.Equals(value) != true)) {
                    this.NullableField = value;
                    this.RaisePropertyChanged("Nullable");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Prompt {
            get {
                return this.PromptField;
            }
            set {
                if ((object.ReferenceEquals(this.PromptField, value) != true)) {
                    this.PromptField = value;
                    this.RaisePropertyChanged("Prompt");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PromptUser {
            get {
                return this.PromptUserField;
            }
            set {
                if ((this.PromptUserField.Equals(value) != true)) {
                    this.PromptUserField = value;
                    this.RaisePropertyChanged("PromptUser");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public GarteTo.Reporting.Silverlight.MsReporting.Client.ReportService.ParameterStateEnum State {
            get {
                return this.StateField;
            }
            set {
                if ((this.StateField.Equals(value) != true)) {
                    this.StateField = value;
                    this.RaisePropertyChanged("State");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public GarteTo.Reporting.Silverlight.MsReporting.Client.ReportService.ParameterTypeEnum Type {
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<GarteTo.Reporting.Silverlight.MsReporting.Client.ReportService.ValidValue> ValidValues {
            get {
                return this.ValidValuesField;
            }
            set {
                if ((object.ReferenceEquals(this.ValidValuesField, value) != true)) {
                    this.ValidValuesField = value;
                    this.RaisePropertyChanged("ValidValues");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChanged;
                System.ComponentModel.PropertyChangedEventHandler expected;
                do  {
                    expected = propertyChanged;
                    System.ComponentModel.PropertyChangedEventHandler propertyChanged2 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(expected, value)));
                    propertyChanged = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, propertyChanged2, expected);
                }
                    while ((object.ReferenceEquals(propertyChanged, expected) != true));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChanged;
                System.ComponentModel.PropertyChangedEventHandler expected;
                do  {
                    expected = propertyChanged;
                    System.ComponentModel.PropertyChangedEventHandler propertyChanged2 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(expected, value)));
                    propertyChanged = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, propertyChanged2, expected);
                }
                    while ((object.ReferenceEquals(propertyChanged, expected) != true));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ValidValue", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.Reporting.Silverlight." +
        "Server.Core")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GarteTo.Reporting.Silverlight.MsReporting.Client.ReportService.ReportParameterValue))]
    public partial class ValidValue : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string LabelField;
        
        private string ValueField;
        
        private System.ComponentModel.PropertyChangedEventHandler propertyChanged;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Label {
            get {
                return this.LabelField;
            }
            set {
                if ((object.ReferenceEquals(this.LabelField, value) != true)) {
                    this.LabelField = value;
                    this.RaisePropertyChanged("Label");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Value {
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
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChanged;
                System.ComponentModel.PropertyChangedEventHandler expected;
                do  {
                    expected = propertyChanged;
                    System.ComponentModel.PropertyChangedEventHandler propertyChanged2 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(expected, value)));
                    propertyChanged = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, propertyChanged2, expected);
                }
                    while ((object.ReferenceEquals(propertyChanged, expected) != true));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChanged;
                System.ComponentModel.PropertyChangedEventHandler expected;
                do  {
                    expected = propertyChanged;
                    System.ComponentModel.PropertyChangedEventHandler propertyChanged2 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(expected, value)));
                    propertyChanged = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, propertyChanged2, expected);
                }
                    while ((object.ReferenceEquals(propertyChanged, expected) != true));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ReportParameterValue", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.Reporting.Silverlight." +
        "Server.Core")]
    public partial class ReportParameterValue : GarteTo.Reporting.Silverlight.MsReporting.Client.ReportService.ValidValue {
        
        private string NameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ExceptionDetailBase", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.Reporting.Silverlight." +
        "Server.Core")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GarteTo.Reporting.Silverlight.MsReporting.Client.ReportService.ProcessingExceptionDetail))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GarteTo.Reporting.Silverlight.MsReporting.Client.ReportService.NoCachedDocumentExceptionDetail))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GarteTo.Reporting.Silverlight.MsReporting.Client.ReportService.ExecutionNotFoundExceptionDetail))]
    public partial class ExceptionDetailBase : object, System.ComponentModel.INotifyPropertyChanged {
        
        private GarteTo.Reporting.Silverlight.MsReporting.Client.ReportService.ExceptionDetailBase InnerExceptionField;
        
        private string MessageField;
        
        private System.ComponentModel.PropertyChangedEventHandler propertyChanged;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public GarteTo.Reporting.Silverlight.MsReporting.Client.ReportService.ExceptionDetailBase InnerException {
            get {
                return this.InnerExceptionField;
            }
            set {
                if ((object.ReferenceEquals(this.InnerExceptionField, value) != true)) {
                    this.InnerExceptionField = value;
                    this.RaisePropertyChanged("InnerException");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChanged;
                System.ComponentModel.PropertyChangedEventHandler expected;
                do  {
                    expected = propertyChanged;
                    System.ComponentModel.PropertyChangedEventHandler propertyChanged2 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(expected, value)));
                    propertyChanged = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, propertyChanged2, expected);
                }
                    while ((object.ReferenceEquals(propertyChanged, expected) != true));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChanged;
                System.ComponentModel.PropertyChangedEventHandler expected;
                do  {
                    expected = propertyChanged;
                    System.ComponentModel.PropertyChangedEventHandler propertyChanged2 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(expected, value)));
                    propertyChanged = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, propertyChanged2, expected);
                }
                    while ((object.ReferenceEquals(propertyChanged, expected) != true));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ProcessingExceptionDetail", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.Reporting.Silverlight." +
        "Server.Core")]
    public partial class ProcessingExceptionDetail : GarteTo.Reporting.Silverlight.MsReporting.Client.ReportService.ExceptionDetailBase {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="NoCachedDocumentExceptionDetail", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.Reporting.Silverlight." +
        "Server.Core")]
    public partial class NoCachedDocumentExceptionDetail : GarteTo.Reporting.Silverlight.MsReporting.Client.ReportService.ExceptionDetailBase {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ExecutionNotFoundExceptionDetail", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.Reporting.Silverlight." +
        "Server.Core")]
    public partial class ExecutionNotFoundExceptionDetail : GarteTo.Reporting.Silverlight.MsReporting.Client.ReportService.ExceptionDetailBase {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ReportDataSourceCredential", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.Reporting.Silverlight." +
        "Server.Core")]
    public partial class ReportDataSourceCredential : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string DataSourceNameField;
        
        private string PasswordField;
        
        private string UserNameField;
        
        private System.ComponentModel.PropertyChangedEventHandler propertyChanged;
        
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
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChanged;
                System.ComponentModel.PropertyChangedEventHandler expected;
                do  {
                    expected = propertyChanged;
                    System.ComponentModel.PropertyChangedEventHandler propertyChanged2 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(expected, value)));
                    propertyChanged = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, propertyChanged2, expected);
                }
                    while ((object.ReferenceEquals(propertyChanged, expected) != true));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChanged;
                System.ComponentModel.PropertyChangedEventHandler expected;
                do  {
                    expected = propertyChanged;
                    System.ComponentModel.PropertyChangedEventHandler propertyChanged2 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(expected, value)));
                    propertyChanged = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, propertyChanged2, expected);
                }
                    while ((object.ReferenceEquals(propertyChanged, expected) != true));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DocumentInfo", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.Reporting.Silverlight." +
        "Server.Core")]
    public partial class DocumentInfo : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Collections.ObjectModel.ObservableCollection<GarteTo.Reporting.Silverlight.MsReporting.Client.ReportService.SizeF> PagesSizesField;
        
        private string TitleField;
        
        private System.ComponentModel.PropertyChangedEventHandler propertyChanged;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<GarteTo.Reporting.Silverlight.MsReporting.Client.ReportService.SizeF> PagesSizes {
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
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChanged;
                System.ComponentModel.PropertyChangedEventHandler expected;
                do  {
                    expected = propertyChanged;
                    System.ComponentModel.PropertyChangedEventHandler propertyChanged2 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(expected, value)));
                    propertyChanged = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, propertyChanged2, expected);
                }
                    while ((object.ReferenceEquals(propertyChanged, expected) != true));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChanged;
                System.ComponentModel.PropertyChangedEventHandler expected;
                do  {
                    expected = propertyChanged;
                    System.ComponentModel.PropertyChangedEventHandler propertyChanged2 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(expected, value)));
                    propertyChanged = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, propertyChanged2, expected);
                }
                    while ((object.ReferenceEquals(propertyChanged, expected) != true));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SizeF", Namespace="http://schemas.datacontract.org/2004/07/System.Drawing")]
    public partial struct SizeF : System.ComponentModel.INotifyPropertyChanged {
        
        private float heightField;
        
        private float widthField;

        private System.ComponentModel.PropertyChangedEventHandler propertyChanged;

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
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChanged;
                System.ComponentModel.PropertyChangedEventHandler expected;
                do  {
                    expected = propertyChanged;
                    System.ComponentModel.PropertyChangedEventHandler propertyChanged2 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(expected, value)));
                    propertyChanged = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, propertyChanged2, expected);
                }
                    while ((object.ReferenceEquals(propertyChanged, expected) != true));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChanged;
                System.ComponentModel.PropertyChangedEventHandler expected;
                do  {
                    expected = propertyChanged;
                    System.ComponentModel.PropertyChangedEventHandler propertyChanged2 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(expected, value)));
                    propertyChanged = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, propertyChanged2, expected);
                }
                    while ((object.ReferenceEquals(propertyChanged, expected) != true));
            }
        }
        
        private void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="PageInfo", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.Reporting.Silverlight." +
        "Server.Core")]
    public partial class PageInfo : object, System.ComponentModel.INotifyPropertyChanged {
        
        private byte[] CompresedXamlPageField;
        
        private string DocumentIdField;
        
        private int PageNumberField;
        
        private System.ComponentModel.PropertyChangedEventHandler propertyChanged;
        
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
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChanged;
                System.ComponentModel.PropertyChangedEventHandler expected;
                do  {
                    expected = propertyChanged;
                    System.ComponentModel.PropertyChangedEventHandler propertyChanged2 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(expected, value)));
                    propertyChanged = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, propertyChanged2, expected);
                }
                    while ((object.ReferenceEquals(propertyChanged, expected) != true));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChanged;
                System.ComponentModel.PropertyChangedEventHandler expected;
                do  {
                    expected = propertyChanged;
                    System.ComponentModel.PropertyChangedEventHandler propertyChanged2 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(expected, value)));
                    propertyChanged = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, propertyChanged2, expected);
                }
                    while ((object.ReferenceEquals(propertyChanged, expected) != true));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="FindOptions", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.Reporting.Silverlight." +
        "Server.Core")]
    public partial struct FindOptions : System.ComponentModel.INotifyPropertyChanged {
        
        private GarteTo.Reporting.Silverlight.MsReporting.Client.ReportService.SearchDirectionEnum DirectionField;
        
        private string FindTextField;
        
        private bool FromBeginingField;
        
        private GarteTo.Reporting.Silverlight.MsReporting.Client.ReportService.SearchResult StartLocationField;

        private System.ComponentModel.PropertyChangedEventHandler propertyChanged;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public GarteTo.Reporting.Silverlight.MsReporting.Client.ReportService.SearchDirectionEnum Direction {
            get {
                return this.DirectionField;
            }
            set {
                if ((this.DirectionField.Equals(value) != true)) {
                    this.DirectionField = value;
                    this.RaisePropertyChanged("Direction");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FindText {
            get {
                return this.FindTextField;
            }
            set {
                if ((object.ReferenceEquals(this.FindTextField, value) != true)) {
                    this.FindTextField = value;
                    this.RaisePropertyChanged("FindText");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool FromBegining {
            get {
                return this.FromBeginingField;
            }
            set {
                if ((this.FromBeginingField.Equals(value) != true)) {
                    this.FromBeginingField = value;
                    this.RaisePropertyChanged("FromBegining");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public GarteTo.Reporting.Silverlight.MsReporting.Client.ReportService.SearchResult StartLocation {
            get {
                return this.StartLocationField;
            }
            set {
                if ((object.ReferenceEquals(this.StartLocationField, value) != true)) {
                    this.StartLocationField = value;
                    this.RaisePropertyChanged("StartLocation");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChanged;
                System.ComponentModel.PropertyChangedEventHandler expected;
                do  {
                    expected = propertyChanged;
                    System.ComponentModel.PropertyChangedEventHandler propertyChanged2 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(expected, value)));
                    propertyChanged = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, propertyChanged2, expected);
                }
                    while ((object.ReferenceEquals(propertyChanged, expected) != true));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChanged;
                System.ComponentModel.PropertyChangedEventHandler expected;
                do  {
                    expected = propertyChanged;
                    System.ComponentModel.PropertyChangedEventHandler propertyChanged2 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(expected, value)));
                    propertyChanged = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, propertyChanged2, expected);
                }
                    while ((object.ReferenceEquals(propertyChanged, expected) != true));
            }
        }
        
        private void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
