namespace GarteTo.WinRT.Viewer.GarteTo_WinRT_Viewer_XamlTypeInfo
{
    internal partial class XamlTypeInfoProvider
    {
        private global::Windows.UI.Xaml.Markup.IXamlType CreateXamlType(string typeName)
        {
            XamlSystemBaseType xamlType = null;
            XamlUserType userType;
            string xamlUserTypeName = typeName;
            switch (xamlUserTypeName)
            {
                case "Object":
                    xamlType = new XamlSystemBaseType(typeName, typeof(global::System.Object));
                    break;
                case "Windows.UI.Xaml.Controls.Control":
                    xamlType = new XamlSystemBaseType(typeName, typeof(global::Windows.UI.Xaml.Controls.Control));
                    break;
                case "Windows.UI.Xaml.Controls.Panel":
                    xamlType = new XamlSystemBaseType(typeName, typeof(global::Windows.UI.Xaml.Controls.Panel));
                    break;
                case "Windows.UI.Xaml.Controls.Button":
                    xamlType = new XamlSystemBaseType(typeName, typeof(global::Windows.UI.Xaml.Controls.Button));
                    break;
                case "Windows.UI.Xaml.Controls.ContentControl":
                    xamlType = new XamlSystemBaseType(typeName, typeof(global::Windows.UI.Xaml.Controls.ContentControl));
                    break;
                case "Windows.UI.Xaml.Media.Brush":
                    xamlType = new XamlSystemBaseType(typeName, typeof(global::Windows.UI.Xaml.Media.Brush));
                    break;
                case "Boolean":
                    xamlType = new XamlSystemBaseType(typeName, typeof(global::System.Boolean));
                    break;
                case "Windows.UI.Xaml.Controls.GridViewItem":
                    xamlType = new XamlSystemBaseType(typeName, typeof(global::Windows.UI.Xaml.Controls.GridViewItem));
                    break;
                case "Double":
                    xamlType = new XamlSystemBaseType(typeName, typeof(global::System.Double));
                    break;
                case "Int32":
                    xamlType = new XamlSystemBaseType(typeName, typeof(global::System.Int32));
                    break;
                case "Windows.UI.Xaml.Controls.FlipViewItem":
                    xamlType = new XamlSystemBaseType(typeName, typeof(global::Windows.UI.Xaml.Controls.FlipViewItem));
                    break;
                case "Single":
                    xamlType = new XamlSystemBaseType(typeName, typeof(global::System.Single));
                    break;
                case "Windows.UI.Xaml.Controls.Grid":
                    xamlType = new XamlSystemBaseType(typeName, typeof(global::Windows.UI.Xaml.Controls.Grid));
                    break;
                case "Windows.UI.Xaml.Thickness":
                    xamlType = new XamlSystemBaseType(typeName, typeof(global::Windows.UI.Xaml.Thickness));
                    break;
                case "String":
                    xamlType = new XamlSystemBaseType(typeName, typeof(global::System.String));
                    break;
                case "Windows.UI.Xaml.Visibility":
                    xamlType = new XamlSystemBaseType(typeName, typeof(global::Windows.UI.Xaml.Visibility));
                    break;
                case "Windows.UI.Xaml.Controls.Primitives.ToggleButton":
                    xamlType = new XamlSystemBaseType(typeName, typeof(global::Windows.UI.Xaml.Controls.Primitives.ToggleButton));
                    break;
                case "Windows.UI.Xaml.Media.Imaging.BitmapSource":
                    xamlType = new XamlSystemBaseType(typeName, typeof(global::Windows.UI.Xaml.Media.Imaging.BitmapSource));
                    break;
                case "Windows.UI.Xaml.Style":
                    xamlType = new XamlSystemBaseType(typeName, typeof(global::Windows.UI.Xaml.Style));
                    break;
                case "Windows.UI.Xaml.Controls.ComboBox":
                    xamlType = new XamlSystemBaseType(typeName, typeof(global::Windows.UI.Xaml.Controls.ComboBox));
                    break;
                case "Windows.UI.Xaml.Controls.ItemsControl":
                    xamlType = new XamlSystemBaseType(typeName, typeof(global::Windows.UI.Xaml.Controls.ItemsControl));
                    break;
                case "Windows.UI.Xaml.Controls.ControlTemplate":
                    xamlType = new XamlSystemBaseType(typeName, typeof(global::Windows.UI.Xaml.Controls.ControlTemplate));
                    break;
                case "Windows.UI.Xaml.DependencyObject":
                    xamlType = new XamlSystemBaseType(typeName, typeof(global::Windows.UI.Xaml.DependencyObject));
                    break;
                case "Windows.UI.Xaml.TextWrapping":
                    xamlType = new XamlSystemBaseType(typeName, typeof(global::Windows.UI.Xaml.TextWrapping));
                    break;
                case "Windows.UI.Xaml.TextAlignment":
                    xamlType = new XamlSystemBaseType(typeName, typeof(global::Windows.UI.Xaml.TextAlignment));
                    break;
                case "Windows.UI.Xaml.VerticalAlignment":
                    xamlType = new XamlSystemBaseType(typeName, typeof(global::Windows.UI.Xaml.VerticalAlignment));
                    break;
                case "Windows.UI.Xaml.HorizontalAlignment":
                    xamlType = new XamlSystemBaseType(typeName, typeof(global::Windows.UI.Xaml.HorizontalAlignment));
                    break;
                case "Windows.UI.Xaml.Controls.Canvas":
                    xamlType = new XamlSystemBaseType(typeName, typeof(global::Windows.UI.Xaml.Controls.Canvas));
                    break;
                case "Windows.UI.Xaml.Media.ImageSource":
                    xamlType = new XamlSystemBaseType(typeName, typeof(global::Windows.UI.Xaml.Media.ImageSource));
                    break;
                case "Windows.UI.Xaml.Controls.FlipView":
                    xamlType = new XamlSystemBaseType(typeName, typeof(global::Windows.UI.Xaml.Controls.FlipView));
                    break;
                case "Windows.UI.Xaml.Controls.SemanticZoom":
                    xamlType = new XamlSystemBaseType(typeName, typeof(global::Windows.UI.Xaml.Controls.SemanticZoom));
                    break;
                case "Windows.UI.Xaml.Controls.HyperlinkButton":
                    xamlType = new XamlSystemBaseType(typeName, typeof(global::Windows.UI.Xaml.Controls.HyperlinkButton));
                    break;
                case "Windows.UI.Xaml.Controls.TextBlock":
                    xamlType = new XamlSystemBaseType(typeName, typeof(global::Windows.UI.Xaml.Controls.TextBlock));
                    break;
                case "Windows.UI.Xaml.Controls.TextBox":
                    xamlType = new XamlSystemBaseType(typeName, typeof(global::Windows.UI.Xaml.Controls.TextBox));
                    break;
                case "Windows.UI.Xaml.DataTemplate":
                    xamlType = new XamlSystemBaseType(typeName, typeof(global::Windows.UI.Xaml.DataTemplate));
                    break;
                case "Windows.UI.Xaml.FrameworkElement":
                    xamlType = new XamlSystemBaseType(typeName, typeof(global::Windows.UI.Xaml.FrameworkElement));
                    break;
                case "GarteTo.WinRT.Viewer.Controls.Localization.LocalizationProvider":
                    userType = new XamlUserType(this, typeName, typeof(global::GarteTo.WinRT.Viewer.Controls.Localization.LocalizationProvider), GetXamlTypeByName("Object"));
                    userType.Activator = Activate_0_LocalizationProvider;
                    xamlType = userType;
                    break;
                case "GarteTo.WinRT.Viewer.Controls.Localization.DefaultValueConverter":
                    userType = new XamlUserType(this, typeName, typeof(global::GarteTo.WinRT.Viewer.Controls.Localization.DefaultValueConverter), GetXamlTypeByName("Object"));
                    userType.Activator = Activate_1_DefaultValueConverter;
                    xamlType = userType;
                    break;
                case "GarteTo.WinRT.Viewer.Controls.EnumToBooleanConverter":
                    userType = new XamlUserType(this, typeName, typeof(global::GarteTo.WinRT.Viewer.Controls.EnumToBooleanConverter), GetXamlTypeByName("Object"));
                    userType.Activator = Activate_2_EnumToBooleanConverter;
                    xamlType = userType;
                    break;
                case "GarteTo.WinRT.Viewer.Controls.ParametersPanel":
                    userType = new XamlUserType(this, typeName, typeof(global::GarteTo.WinRT.Viewer.Controls.ParametersPanel), GetXamlTypeByName("Windows.UI.Xaml.Controls.Control"));
                    userType.Activator = Activate_3_ParametersPanel;
                    userType.AddMemberName("ContentPanel");
                    userType.AddMemberName("AcceptButton");
                    userType.AddMemberName("CancelButton");
                    userType.AddMemberName("TextForeground");
                    userType.AddMemberName("IsHidden");
                    AddToMapOfTypeToStandardName(typeof(System.Boolean), "Boolean");
                    xamlType = userType;
                    break;
                case "GarteTo.WinRT.Viewer.Controls.LocalizableButton":
                    userType = new XamlUserType(this, typeName, typeof(global::GarteTo.WinRT.Viewer.Controls.LocalizableButton), GetXamlTypeByName("Windows.UI.Xaml.Controls.Button"));
                    userType.Activator = Activate_4_LocalizableButton;
                    userType.AddMemberName("LocalizationKey");
                    AddToMapOfTypeToStandardName(typeof(System.String), "String");
                    xamlType = userType;
                    break;
                case "GarteTo.WinRT.Viewer.Controls.ViewerItemsControl":
                    userType = new XamlUserType(this, typeName, typeof(global::GarteTo.WinRT.Viewer.Controls.ViewerItemsControl), GetXamlTypeByName("Windows.UI.Xaml.Controls.Control"));
                    userType.Activator = Activate_5_ViewerItemsControl;
                    xamlType = userType;
                    break;
                case "GarteTo.WinRT.Viewer.Controls.CustomItems.ViewerGridItem":
                    userType = new XamlUserType(this, typeName, typeof(global::GarteTo.WinRT.Viewer.Controls.CustomItems.ViewerGridItem), GetXamlTypeByName("Windows.UI.Xaml.Controls.GridViewItem"));
                    userType.Activator = Activate_6_ViewerGridItem;
                    userType.AddMemberName("ImageHeight");
                    AddToMapOfTypeToStandardName(typeof(System.Double), "Double");
                    userType.AddMemberName("ImageWidth");
                    AddToMapOfTypeToStandardName(typeof(System.Double), "Double");
                    userType.AddMemberName("SwitchStyleCommand");
                    AddToMapOfTypeToStandardName(typeof(global::GarteTo.WinRT.Viewer.Commands.ReportViewerCommand<System.Int32>), "GarteTo.WinRT.Viewer.Commands.ReportViewerCommand<Int32>");
                    userType.AddMemberName("SwitchStyleParameter");
                    AddToMapOfTypeToStandardName(typeof(System.Int32), "Int32");
                    xamlType = userType;
                    break;
                case "GarteTo.WinRT.Viewer.Commands.ReportViewerCommand<Int32>":
                    userType = new XamlUserType(this, typeName, typeof(global::GarteTo.WinRT.Viewer.Commands.ReportViewerCommand<System.Int32>), GetXamlTypeByName("GarteTo.WinRT.Viewer.Commands.CommandBase"));
                    AddToMapOfTypeToStandardName(typeof(global::GarteTo.WinRT.Viewer.Commands.ReportViewerCommand<System.Int32>), "GarteTo.WinRT.Viewer.Commands.ReportViewerCommand<Int32>");
                    xamlType = userType;
                    break;
                case "GarteTo.WinRT.Viewer.Commands.CommandBase":
                    userType = new XamlUserType(this, typeName, typeof(global::GarteTo.WinRT.Viewer.Commands.CommandBase), GetXamlTypeByName("Object"));
                    xamlType = userType;
                    break;
                case "GarteTo.WinRT.Viewer.Controls.CustomItems.ViewerFlipItem":
                    userType = new XamlUserType(this, typeName, typeof(global::GarteTo.WinRT.Viewer.Controls.CustomItems.ViewerFlipItem), GetXamlTypeByName("Windows.UI.Xaml.Controls.FlipViewItem"));
                    userType.Activator = Activate_9_ViewerFlipItem;
                    userType.AddMemberName("ZoomFactor");
                    AddToMapOfTypeToStandardName(typeof(System.Single), "Single");
                    userType.AddMemberName("ContinueSearchCommand");
                    AddToMapOfTypeToStandardName(typeof(global::GarteTo.WinRT.Viewer.Commands.ReportViewerCommand<System.Object>), "GarteTo.WinRT.Viewer.Commands.ReportViewerCommand<Object>");
                    userType.AddMemberName("PageIndex");
                    AddToMapOfTypeToStandardName(typeof(System.Int32), "Int32");
                    userType.AddMemberName("PageContent");
                    userType.AddMemberName("SearchResult");
                    userType.AddMemberName("SelectedBookmarkLabel");
                    userType.AddMemberName("PageBorderBrush");
                    userType.AddMemberName("PageBorderThickness");
                    xamlType = userType;
                    break;
                case "GarteTo.WinRT.Viewer.Commands.ReportViewerCommand<Object>":
                    userType = new XamlUserType(this, typeName, typeof(global::GarteTo.WinRT.Viewer.Commands.ReportViewerCommand<System.Object>), GetXamlTypeByName("GarteTo.WinRT.Viewer.Commands.CommandBase"));
                    AddToMapOfTypeToStandardName(typeof(global::GarteTo.WinRT.Viewer.Commands.ReportViewerCommand<System.Object>), "GarteTo.WinRT.Viewer.Commands.ReportViewerCommand<Object>");
                    xamlType = userType;
                    break;
                case "GarteTo.WinRT.Viewer.Controls.OrphanGrid":
                    userType = new XamlUserType(this, typeName, typeof(global::GarteTo.WinRT.Viewer.Controls.OrphanGrid), GetXamlTypeByName("Windows.UI.Xaml.Controls.Grid"));
                    userType.Activator = Activate_11_OrphanGrid;
                    xamlType = userType;
                    break;
                case "GarteTo.WinRT.Viewer.Model.SearchResult":
                    userType = new XamlUserType(this, typeName, typeof(global::GarteTo.WinRT.Viewer.Model.SearchResult), GetXamlTypeByName("Object"));
                    userType.Activator = Activate_12_SearchResult;
                    xamlType = userType;
                    break;
                case "GarteTo.WinRT.Viewer.ViewModel.BookmarkDefinition":
                    userType = new XamlUserType(this, typeName, typeof(global::GarteTo.WinRT.Viewer.ViewModel.BookmarkDefinition), GetXamlTypeByName("Object"));
                    userType.Activator = Activate_13_BookmarkDefinition;
                    xamlType = userType;
                    break;
                case "GarteTo.WinRT.Viewer.Controls.CustomItems.ExcelOptionsPresenter":
                    userType = new XamlUserType(this, typeName, typeof(global::GarteTo.WinRT.Viewer.Controls.CustomItems.ExcelOptionsPresenter), GetXamlTypeByName("Windows.UI.Xaml.Controls.Control"));
                    userType.Activator = Activate_14_ExcelOptionsPresenter;
                    xamlType = userType;
                    break;
                case "GarteTo.WinRT.Viewer.Controls.CustomItems.PDFOptionsPresenter":
                    userType = new XamlUserType(this, typeName, typeof(global::GarteTo.WinRT.Viewer.Controls.CustomItems.PDFOptionsPresenter), GetXamlTypeByName("Windows.UI.Xaml.Controls.Control"));
                    userType.Activator = Activate_15_PDFOptionsPresenter;
                    xamlType = userType;
                    break;
                case "GarteTo.WinRT.Viewer.Controls.ReportParameterControls.StringParameterControl":
                    userType = new XamlUserType(this, typeName, typeof(global::GarteTo.WinRT.Viewer.Controls.ReportParameterControls.StringParameterControl), GetXamlTypeByName("GarteTo.WinRT.Viewer.Controls.ReportParameterControls.ReportParameterControl"));
                    userType.Activator = Activate_16_StringParameterControl;
                    userType.AddMemberName("Values");
                    AddToMapOfTypeToStandardName(typeof(global::System.Collections.Generic.List<global::GarteTo.WinRT.Viewer.Model.ValidValue>), "System.Collections.Generic.List<GarteTo.WinRT.Viewer.Model.ValidValue>");
                    userType.AddMemberName("IsNullable");
                    AddToMapOfTypeToStandardName(typeof(System.Boolean), "Boolean");
                    userType.AddMemberName("ParameterType");
                    xamlType = userType;
                    break;
                case "GarteTo.WinRT.Viewer.Controls.ReportParameterControls.ReportParameterControl":
                    userType = new XamlUserType(this, typeName, typeof(global::GarteTo.WinRT.Viewer.Controls.ReportParameterControls.ReportParameterControl), GetXamlTypeByName("GarteTo.WinRT.Viewer.Controls.ReportParameterControls.BaseParameterControl"));
                    userType.AddMemberName("PromptText");
                    AddToMapOfTypeToStandardName(typeof(System.String), "String");
                    userType.AddMemberName("IsRequired");
                    AddToMapOfTypeToStandardName(typeof(System.Boolean), "Boolean");
                    userType.AddMemberName("ValidationErrorText");
                    AddToMapOfTypeToStandardName(typeof(System.String), "String");
                    userType.AddMemberName("ValueIsInvalid");
                    AddToMapOfTypeToStandardName(typeof(System.Boolean), "Boolean");
                    userType.AddMemberName("InvalidSignVisibility");
                    userType.AddMemberName("IsNullable");
                    AddToMapOfTypeToStandardName(typeof(System.Boolean), "Boolean");
                    xamlType = userType;
                    break;
                case "GarteTo.WinRT.Viewer.Controls.ReportParameterControls.BaseParameterControl":
                    userType = new XamlUserType(this, typeName, typeof(global::GarteTo.WinRT.Viewer.Controls.ReportParameterControls.BaseParameterControl), GetXamlTypeByName("Windows.UI.Xaml.Controls.Control"));
                    userType.AddMemberName("ParametersPanel");
                    xamlType = userType;
                    break;
                case "System.Collections.Generic.List<GarteTo.WinRT.Viewer.Model.ValidValue>":
                    userType = new XamlUserType(this, typeName, typeof(global::System.Collections.Generic.List<global::GarteTo.WinRT.Viewer.Model.ValidValue>), GetXamlTypeByName("Object"));
                    AddToMapOfTypeToStandardName(typeof(global::System.Collections.Generic.List<global::GarteTo.WinRT.Viewer.Model.ValidValue>), "System.Collections.Generic.List<GarteTo.WinRT.Viewer.Model.ValidValue>");
                    userType.Activator = Activate_19_List;
                    userType.CollectionAdd = VectorAdd_19_List;
                    xamlType = userType;
                    break;
                case "GarteTo.WinRT.Viewer.Model.ValidValue":
                    userType = new XamlUserType(this, typeName, typeof(global::GarteTo.WinRT.Viewer.Model.ValidValue), GetXamlTypeByName("Object"));
                    userType.Activator = Activate_20_ValidValue;
                    userType.AddMemberName("Label");
                    AddToMapOfTypeToStandardName(typeof(System.String), "String");
                    userType.AddMemberName("Value");
                    AddToMapOfTypeToStandardName(typeof(System.String), "String");
                    xamlType = userType;
                    break;
                case "GarteTo.WinRT.Viewer.Model.ParameterTypeEnum":
                    userType = new XamlUserType(this, typeName, typeof(global::GarteTo.WinRT.Viewer.Model.ParameterTypeEnum), GetXamlTypeByName("System.Enum"));
                    userType.AddEnumValue("Boolean", global::GarteTo.WinRT.Viewer.Model.ParameterTypeEnum.Boolean);
                    userType.AddEnumValue("DateTime", global::GarteTo.WinRT.Viewer.Model.ParameterTypeEnum.DateTime);
                    userType.AddEnumValue("Integer", global::GarteTo.WinRT.Viewer.Model.ParameterTypeEnum.Integer);
                    userType.AddEnumValue("Float", global::GarteTo.WinRT.Viewer.Model.ParameterTypeEnum.Float);
                    userType.AddEnumValue("String", global::GarteTo.WinRT.Viewer.Model.ParameterTypeEnum.String);
                    xamlType = userType;
                    break;
                case "System.Enum":
                    userType = new XamlUserType(this, typeName, typeof(global::System.Enum), GetXamlTypeByName("System.ValueType"));
                    xamlType = userType;
                    break;
                case "System.ValueType":
                    userType = new XamlUserType(this, typeName, typeof(global::System.ValueType), GetXamlTypeByName("Object"));
                    xamlType = userType;
                    break;
                case "GarteTo.WinRT.Viewer.Controls.ReportParameterControls.BooleanParameterControl":
                    userType = new XamlUserType(this, typeName, typeof(global::GarteTo.WinRT.Viewer.Controls.ReportParameterControls.BooleanParameterControl), GetXamlTypeByName("GarteTo.WinRT.Viewer.Controls.ReportParameterControls.ReportParameterControl"));
                    userType.Activator = Activate_24_BooleanParameterControl;
                    userType.AddMemberName("Values");
                    AddToMapOfTypeToStandardName(typeof(global::System.Collections.Generic.List<global::GarteTo.WinRT.Viewer.Model.ValidValue>), "System.Collections.Generic.List<GarteTo.WinRT.Viewer.Model.ValidValue>");
                    userType.AddMemberName("IsNullable");
                    AddToMapOfTypeToStandardName(typeof(System.Boolean), "Boolean");
                    xamlType = userType;
                    break;
                case "GarteTo.WinRT.Viewer.Controls.ReportParameterControls.SingleValidValueParameterControl":
                    userType = new XamlUserType(this, typeName, typeof(global::GarteTo.WinRT.Viewer.Controls.ReportParameterControls.SingleValidValueParameterControl), GetXamlTypeByName("GarteTo.WinRT.Viewer.Controls.ReportParameterControls.ReportParameterControl"));
                    userType.Activator = Activate_25_SingleValidValueParameterControl;
                    userType.AddMemberName("Values");
                    AddToMapOfTypeToStandardName(typeof(global::System.Collections.Generic.List<global::GarteTo.WinRT.Viewer.Model.ValidValue>), "System.Collections.Generic.List<GarteTo.WinRT.Viewer.Model.ValidValue>");
                    userType.AddMemberName("ValidValues");
                    AddToMapOfTypeToStandardName(typeof(global::System.Collections.Generic.List<global::GarteTo.WinRT.Viewer.Model.ValidValue>), "System.Collections.Generic.List<GarteTo.WinRT.Viewer.Model.ValidValue>");
                    xamlType = userType;
                    break;
                case "GarteTo.WinRT.Viewer.Controls.ReportParameterControls.MultiValueParameterControl":
                    userType = new XamlUserType(this, typeName, typeof(global::GarteTo.WinRT.Viewer.Controls.ReportParameterControls.MultiValueParameterControl), GetXamlTypeByName("GarteTo.WinRT.Viewer.Controls.ReportParameterControls.ReportParameterControl"));
                    userType.Activator = Activate_26_MultiValueParameterControl;
                    userType.AddMemberName("Values");
                    AddToMapOfTypeToStandardName(typeof(global::System.Collections.Generic.List<global::GarteTo.WinRT.Viewer.Model.ValidValue>), "System.Collections.Generic.List<GarteTo.WinRT.Viewer.Model.ValidValue>");
                    userType.AddMemberName("HelpText");
                    AddToMapOfTypeToStandardName(typeof(System.String), "String");
                    xamlType = userType;
                    break;
                case "GarteTo.WinRT.Viewer.Controls.ReportParameterControls.MultiValidValueParameterControl":
                    userType = new XamlUserType(this, typeName, typeof(global::GarteTo.WinRT.Viewer.Controls.ReportParameterControls.MultiValidValueParameterControl), GetXamlTypeByName("GarteTo.WinRT.Viewer.Controls.ReportParameterControls.ReportParameterControl"));
                    userType.Activator = Activate_27_MultiValidValueParameterControl;
                    userType.AddMemberName("Values");
                    AddToMapOfTypeToStandardName(typeof(global::System.Collections.Generic.List<global::GarteTo.WinRT.Viewer.Model.ValidValue>), "System.Collections.Generic.List<GarteTo.WinRT.Viewer.Model.ValidValue>");
                    userType.AddMemberName("ValidValues");
                    AddToMapOfTypeToStandardName(typeof(global::System.Collections.Generic.List<global::GarteTo.WinRT.Viewer.Model.ValidValue>), "System.Collections.Generic.List<GarteTo.WinRT.Viewer.Model.ValidValue>");
                    xamlType = userType;
                    break;
                case "GarteTo.WinRT.Viewer.Controls.ReportParameterControls.CredentialParameterControl":
                    userType = new XamlUserType(this, typeName, typeof(global::GarteTo.WinRT.Viewer.Controls.ReportParameterControls.CredentialParameterControl), GetXamlTypeByName("GarteTo.WinRT.Viewer.Controls.ReportParameterControls.BaseParameterControl"));
                    userType.Activator = Activate_28_CredentialParameterControl;
                    userType.AddMemberName("PromptText");
                    AddToMapOfTypeToStandardName(typeof(System.String), "String");
                    userType.AddMemberName("UsernameText");
                    AddToMapOfTypeToStandardName(typeof(System.String), "String");
                    userType.AddMemberName("PasswordText");
                    AddToMapOfTypeToStandardName(typeof(System.String), "String");
                    userType.AddMemberName("UsernameValue");
                    AddToMapOfTypeToStandardName(typeof(System.String), "String");
                    userType.AddMemberName("PasswordValue");
                    AddToMapOfTypeToStandardName(typeof(System.String), "String");
                    xamlType = userType;
                    break;
                case "GarteTo.WinRT.Viewer.Controls.ReportParameterControls.DateTimeParameterControl":
                    userType = new XamlUserType(this, typeName, typeof(global::GarteTo.WinRT.Viewer.Controls.ReportParameterControls.DateTimeParameterControl), GetXamlTypeByName("GarteTo.WinRT.Viewer.Controls.ReportParameterControls.ReportParameterControl"));
                    userType.Activator = Activate_29_DateTimeParameterControl;
                    userType.AddMemberName("Values");
                    AddToMapOfTypeToStandardName(typeof(global::System.Collections.Generic.List<global::GarteTo.WinRT.Viewer.Model.ValidValue>), "System.Collections.Generic.List<GarteTo.WinRT.Viewer.Model.ValidValue>");
                    userType.AddMemberName("IsNullable");
                    AddToMapOfTypeToStandardName(typeof(System.Boolean), "Boolean");
                    xamlType = userType;
                    break;
                case "GarteTo.WinRT.Viewer.Controls.CustomItems.NoReportPresenter":
                    userType = new XamlUserType(this, typeName, typeof(global::GarteTo.WinRT.Viewer.Controls.CustomItems.NoReportPresenter), GetXamlTypeByName("Windows.UI.Xaml.Controls.Control"));
                    userType.Activator = Activate_30_NoReportPresenter;
                    userType.AddMemberName("Text");
                    AddToMapOfTypeToStandardName(typeof(System.String), "String");
                    xamlType = userType;
                    break;
                case "GarteTo.WinRT.Viewer.Controls.ReportParametersMenu":
                    userType = new XamlUserType(this, typeName, typeof(global::GarteTo.WinRT.Viewer.Controls.ReportParametersMenu), GetXamlTypeByName("GarteTo.WinRT.Viewer.Controls.ReportViewerPanel"));
                    userType.Activator = Activate_31_ReportParametersMenu;
                    userType.AddMemberName("ParametersButtonVisibility");
                    userType.AddMemberName("CredentialsButtonVisibility");
                    userType.AddMemberName("RefreshButtonVisibility");
                    xamlType = userType;
                    break;
                case "GarteTo.WinRT.Viewer.Controls.ReportViewerPanel":
                    userType = new XamlUserType(this, typeName, typeof(global::GarteTo.WinRT.Viewer.Controls.ReportViewerPanel), GetXamlTypeByName("Windows.UI.Xaml.Controls.Control"));
                    userType.AddMemberName("AttachedReportViewer");
                    xamlType = userType;
                    break;
                case "GarteTo.WinRT.Viewer.ReportViewerBase":
                    userType = new XamlUserType(this, typeName, typeof(global::GarteTo.WinRT.Viewer.ReportViewerBase), GetXamlTypeByName("Windows.UI.Xaml.Controls.Control"));
                    userType.AddMemberName("ExportLogos");
                    userType.AddMemberName("GridStyle");
                    userType.AddMemberName("FlipStyle");
                    userType.AddMemberName("StaticStyle");
                    userType.AddMemberName("ErrorStyle");
                    userType.AddMemberName("NoReportStyle");
                    userType.AddMemberName("WaitingStyle");
                    userType.AddMemberName("ListStyle");
                    userType.AddMemberName("BookmarkStyle");
                    userType.AddMemberName("SemanticZoomStyle");
                    userType.AddMemberName("XlsxOptionsStyle");
                    userType.AddMemberName("PdfOptionsStyle");
                    userType.AddMemberName("PreloadedPageCount");
                    AddToMapOfTypeToStandardName(typeof(System.Int32), "Int32");
                    userType.AddMemberName("PageBufferLengthAfter");
                    AddToMapOfTypeToStandardName(typeof(System.Int32), "Int32");
                    userType.AddMemberName("PageBufferLengthBefore");
                    AddToMapOfTypeToStandardName(typeof(System.Int32), "Int32");
                    userType.AddMemberName("UsePageBuffer");
                    AddToMapOfTypeToStandardName(typeof(System.Boolean), "Boolean");
                    userType.AddMemberName("CurrentPage");
                    AddToMapOfTypeToStandardName(typeof(System.Int32), "Int32");
                    userType.AddMemberName("RestoreBookmarks");
                    AddToMapOfTypeToStandardName(typeof(System.Boolean), "Boolean");
                    userType.AddMemberName("IsWaiting");
                    AddToMapOfTypeToStandardName(typeof(System.Boolean), "Boolean");
                    userType.AddMemberName("ParametersMenuElement");
                    userType.AddMemberName("ReportViewerStyleKey");
                    AddToMapOfTypeToStandardName(typeof(System.String), "String");
                    userType.AddMemberName("Parameters");
                    userType.AddMemberName("SearchText");
                    AddToMapOfTypeToStandardName(typeof(System.String), "String");
                    userType.AddMemberName("IsSearching");
                    AddToMapOfTypeToStandardName(typeof(System.Boolean), "Boolean");
                    userType.AddMemberName("SearchStateIsNotFound");
                    AddToMapOfTypeToStandardName(typeof(System.Boolean), "Boolean");
                    userType.AddMemberName("ParametersMenuVisibility");
                    userType.AddMemberName("SearchPanelVisibility");
                    userType.AddMemberName("NavigationPanelVisibility");
                    userType.AddMemberName("HideDefaultToolbars");
                    AddToMapOfTypeToStandardName(typeof(System.Boolean), "Boolean");
                    userType.AddMemberName("DebugMode");
                    userType.AddMemberName("NeedShowCredentialsPanel");
                    AddToMapOfTypeToStandardName(typeof(System.Boolean), "Boolean");
                    userType.AddMemberName("NeedShowParametersPanel");
                    AddToMapOfTypeToStandardName(typeof(System.Boolean), "Boolean");
                    userType.AddMemberName("Commands");
                    userType.AddMemberName("ReportName");
                    AddToMapOfTypeToStandardName(typeof(System.String), "String");
                    userType.AddMemberName("ViewerItemsControl");
                    userType.AddMemberName("AvailableExportList");
                    AddToMapOfTypeToStandardName(typeof(global::System.Collections.Generic.Dictionary<global::GarteTo.WinRT.Viewer.Model.ExportsEnum, global::Windows.UI.Xaml.Visibility>), "System.Collections.Generic.Dictionary<GarteTo.WinRT.Viewer.Model.ExportsEnum, Windows.UI.Xaml.Visibility>");
                    userType.AddMemberName("ExportMode");
                    userType.AddMemberName("HasContentToBeShared");
                    AddToMapOfTypeToStandardName(typeof(System.Boolean), "Boolean");
                    xamlType = userType;
                    break;
                case "GarteTo.WinRT.Viewer.Controls.ReportSearchPanel":
                    userType = new XamlUserType(this, typeName, typeof(global::GarteTo.WinRT.Viewer.Controls.ReportSearchPanel), GetXamlTypeByName("GarteTo.WinRT.Viewer.Controls.ReportViewerPanel"));
                    userType.Activator = Activate_34_ReportSearchPanel;
                    xamlType = userType;
                    break;
                case "GarteTo.WinRT.Viewer.Controls.ReportNavigationPanel":
                    userType = new XamlUserType(this, typeName, typeof(global::GarteTo.WinRT.Viewer.Controls.ReportNavigationPanel), GetXamlTypeByName("GarteTo.WinRT.Viewer.Controls.ReportViewerPanel"));
                    userType.Activator = Activate_35_ReportNavigationPanel;
                    xamlType = userType;
                    break;
                case "GarteTo.WinRT.Viewer.Controls.ExportButton":
                    userType = new XamlUserType(this, typeName, typeof(global::GarteTo.WinRT.Viewer.Controls.ExportButton), GetXamlTypeByName("Windows.UI.Xaml.Controls.Primitives.ToggleButton"));
                    userType.Activator = Activate_36_ExportButton;
                    userType.AddMemberName("Text");
                    AddToMapOfTypeToStandardName(typeof(System.String), "String");
                    userType.AddMemberName("Image");
                    userType.AddMemberName("ExportDefinition");
                    xamlType = userType;
                    break;
                case "GarteTo.WinRT.Viewer.Model.ExportDefinition":
                    userType = new XamlUserType(this, typeName, typeof(global::GarteTo.WinRT.Viewer.Model.ExportDefinition), GetXamlTypeByName("Object"));
                    xamlType = userType;
                    break;
                case "GarteTo.WinRT.Viewer.Controls.ReportExportPanel":
                    userType = new XamlUserType(this, typeName, typeof(global::GarteTo.WinRT.Viewer.Controls.ReportExportPanel), GetXamlTypeByName("GarteTo.WinRT.Viewer.Controls.ReportViewerPanel"));
                    userType.Activator = Activate_38_ReportExportPanel;
                    userType.AddMemberName("Background");
                    userType.AddMemberName("BorderBrush");
                    userType.AddMemberName("ItemsControlStyle");
                    xamlType = userType;
                    break;
                case "GarteTo.WinRT.Viewer.Controls.CustomItems.BookmarkItemPresenter":
                    userType = new XamlUserType(this, typeName, typeof(global::GarteTo.WinRT.Viewer.Controls.CustomItems.BookmarkItemPresenter), GetXamlTypeByName("Windows.UI.Xaml.Controls.GridViewItem"));
                    xamlType = userType;
                    break;
                case "GarteTo.WinRT.Viewer.Controls.BookmarkTreePresenter":
                    userType = new XamlUserType(this, typeName, typeof(global::GarteTo.WinRT.Viewer.Controls.BookmarkTreePresenter), GetXamlTypeByName("Windows.UI.Xaml.Controls.Control"));
                    userType.Activator = Activate_40_BookmarkTreePresenter;
                    userType.AddMemberName("SelectedBookmark");
                    userType.AddMemberName("CollapseCommand");
                    AddToMapOfTypeToStandardName(typeof(global::GarteTo.WinRT.Viewer.Commands.ReportViewerCommand<System.Object>), "GarteTo.WinRT.Viewer.Commands.ReportViewerCommand<Object>");
                    xamlType = userType;
                    break;
                case "GarteTo.WinRT.Viewer.ViewModel.ItemBookmarkViewModel":
                    userType = new XamlUserType(this, typeName, typeof(global::GarteTo.WinRT.Viewer.ViewModel.ItemBookmarkViewModel), GetXamlTypeByName("GarteTo.WinRT.Viewer.ViewModel.ViewModelBase"));
                    xamlType = userType;
                    break;
                case "GarteTo.WinRT.Viewer.ViewModel.ViewModelBase":
                    userType = new XamlUserType(this, typeName, typeof(global::GarteTo.WinRT.Viewer.ViewModel.ViewModelBase), GetXamlTypeByName("Object"));
                    userType.Activator = Activate_42_ViewModelBase;
                    xamlType = userType;
                    break;
                case "GarteTo.WinRT.Viewer.Controls.ReportViewModePanel":
                    userType = new XamlUserType(this, typeName, typeof(global::GarteTo.WinRT.Viewer.Controls.ReportViewModePanel), GetXamlTypeByName("GarteTo.WinRT.Viewer.Controls.ReportViewerPanel"));
                    userType.Activator = Activate_43_ReportViewModePanel;
                    userType.AddMemberName("BookmarksButtonVisibility");
                    userType.AddMemberName("ThumbnailsButtonVisibility");
                    userType.AddMemberName("PrintButtonVisibility");
                    userType.AddMemberName("GridViewButtonVisibility");
                    userType.AddMemberName("FlipViewButtonVisibility");
                    userType.AddMemberName("SemanticZoomViewButtonVisibility");
                    xamlType = userType;
                    break;
                case "GarteTo.WinRT.Viewer.Controls.ReportPrintPanel":
                    userType = new XamlUserType(this, typeName, typeof(global::GarteTo.WinRT.Viewer.Controls.ReportPrintPanel), GetXamlTypeByName("GarteTo.WinRT.Viewer.Controls.ReportViewerPanel"));
                    userType.Activator = Activate_44_ReportPrintPanel;
                    userType.AddMemberName("ProgressBarVisibility");
                    AddToMapOfTypeToStandardName(typeof(System.Boolean), "Boolean");
                    xamlType = userType;
                    break;
                case "GarteTo.WinRT.Viewer.Controls.ThumbnailsPanel":
                    userType = new XamlUserType(this, typeName, typeof(global::GarteTo.WinRT.Viewer.Controls.ThumbnailsPanel), GetXamlTypeByName("Windows.UI.Xaml.Controls.Control"));
                    userType.Activator = Activate_45_ThumbnailsPanel;
                    userType.AddMemberName("IsHidden");
                    AddToMapOfTypeToStandardName(typeof(System.Boolean), "Boolean");
                    xamlType = userType;
                    break;
                case "GarteTo.WinRT.Viewer.Controls.BookmarkPanel":
                    userType = new XamlUserType(this, typeName, typeof(global::GarteTo.WinRT.Viewer.Controls.BookmarkPanel), GetXamlTypeByName("GarteTo.WinRT.Viewer.Controls.ReportViewerPanel"));
                    userType.Activator = Activate_46_BookmarkPanel;
                    userType.AddMemberName("SelectedBookmark");
                    userType.AddMemberName("ContentPanel");
                    userType.AddMemberName("ForegroundForHyperlink");
                    userType.AddMemberName("ForegroundForDelimeter");
                    xamlType = userType;
                    break;
                case "Windows.UI.Color":
                    userType = new XamlUserType(this, typeName, typeof(global::Windows.UI.Color), GetXamlTypeByName("System.ValueType"));
                    xamlType = userType;
                    break;
                case "GarteTo.WinRT.Viewer.Controls.CustomItems.ErrorPresenter":
                    userType = new XamlUserType(this, typeName, typeof(global::GarteTo.WinRT.Viewer.Controls.CustomItems.ErrorPresenter), GetXamlTypeByName("Windows.UI.Xaml.Controls.Control"));
                    userType.Activator = Activate_48_ErrorPresenter;
                    userType.AddMemberName("Text");
                    AddToMapOfTypeToStandardName(typeof(System.String), "String");
                    userType.AddMemberName("Caption");
                    AddToMapOfTypeToStandardName(typeof(System.String), "String");
                    xamlType = userType;
                    break;
                case "GarteTo.WinRT.Viewer.Controls.ComboBoxSelectAll":
                    userType = new XamlUserType(this, typeName, typeof(global::GarteTo.WinRT.Viewer.Controls.ComboBoxSelectAll), GetXamlTypeByName("Windows.UI.Xaml.Controls.ComboBox"));
                    userType.Activator = Activate_49_ComboBoxSelectAll;
                    userType.AddMemberName("IsUserAction");
                    AddToMapOfTypeToStandardName(typeof(System.Boolean), "Boolean");
                    xamlType = userType;
                    break;
                case "GarteTo.WinRT.Viewer.Controls.ExportControlsSet":
                    userType = new XamlUserType(this, typeName, typeof(global::GarteTo.WinRT.Viewer.Controls.ExportControlsSet), GetXamlTypeByName("System.Collections.Generic.Dictionary<String, GarteTo.WinRT.Viewer.Controls.ButtonTemplateSet>"));
                    userType.Activator = Activate_50_ExportControlsSet;
                    userType.DictionaryAdd = MapAdd_50_ExportControlsSet;
                    xamlType = userType;
                    break;
                case "System.Collections.Generic.Dictionary<String, GarteTo.WinRT.Viewer.Controls.ButtonTemplateSet>":
                    userType = new XamlUserType(this, typeName, typeof(global::System.Collections.Generic.Dictionary<System.String, global::GarteTo.WinRT.Viewer.Controls.ButtonTemplateSet>), GetXamlTypeByName("Object"));
                    AddToMapOfTypeToStandardName(typeof(global::System.Collections.Generic.Dictionary<System.String, global::GarteTo.WinRT.Viewer.Controls.ButtonTemplateSet>), "System.Collections.Generic.Dictionary<String, GarteTo.WinRT.Viewer.Controls.ButtonTemplateSet>");
                    userType.Activator = Activate_51_Dictionary;
                    userType.DictionaryAdd = MapAdd_51_Dictionary;
                    userType.AddMemberName("Comparer");
                    AddToMapOfTypeToStandardName(typeof(global::System.Collections.Generic.IEqualityComparer<System.String>), "System.Collections.Generic.IEqualityComparer<String>");
                    userType.AddMemberName("Count");
                    AddToMapOfTypeToStandardName(typeof(System.Int32), "Int32");
                    userType.AddMemberName("Keys");
                    AddToMapOfTypeToStandardName(typeof(global::System.Collections.Generic.Dictionary<System.String, global::GarteTo.WinRT.Viewer.Controls.ButtonTemplateSet>.KeyCollection), "System.Collections.Generic.Dictionary<String, GarteTo.WinRT.Viewer.Controls.ButtonTemplateSet>.KeyCollection");
                    userType.AddMemberName("Values");
                    AddToMapOfTypeToStandardName(typeof(global::System.Collections.Generic.Dictionary<System.String, global::GarteTo.WinRT.Viewer.Controls.ButtonTemplateSet>.ValueCollection), "System.Collections.Generic.Dictionary<String, GarteTo.WinRT.Viewer.Controls.ButtonTemplateSet>.ValueCollection");
                    xamlType = userType;
                    break;
                case "GarteTo.WinRT.Viewer.Controls.ButtonTemplateSet":
                    userType = new XamlUserType(this, typeName, typeof(global::GarteTo.WinRT.Viewer.Controls.ButtonTemplateSet), GetXamlTypeByName("Object"));
                    userType.Activator = Activate_52_ButtonTemplateSet;
                    userType.AddMemberName("NormalTemplate");
                    userType.AddMemberName("PressedTemplate");
                    userType.AddMemberName("HoverTemplate");
                    xamlType = userType;
                    break;
                case "GarteTo.WinRT.Viewer.Model.ReportParametersCollection":
                    userType = new XamlUserType(this, typeName, typeof(global::GarteTo.WinRT.Viewer.Model.ReportParametersCollection), GetXamlTypeByName("Object"));
                    xamlType = userType;
                    break;
                case "GarteTo.WinRT.Viewer.Utils.DebugModeEnum":
                    userType = new XamlUserType(this, typeName, typeof(global::GarteTo.WinRT.Viewer.Utils.DebugModeEnum), GetXamlTypeByName("System.Enum"));
                    userType.AddEnumValue("Simple", global::GarteTo.WinRT.Viewer.Utils.DebugModeEnum.Simple);
                    userType.AddEnumValue("Full", global::GarteTo.WinRT.Viewer.Utils.DebugModeEnum.Full);
                    userType.AddEnumValue("Message", global::GarteTo.WinRT.Viewer.Utils.DebugModeEnum.Message);
                    xamlType = userType;
                    break;
                case "GarteTo.WinRT.Viewer.Commands.ViewerCommandsCollection":
                    userType = new XamlUserType(this, typeName, typeof(global::GarteTo.WinRT.Viewer.Commands.ViewerCommandsCollection), GetXamlTypeByName("Windows.UI.Xaml.DependencyObject"));
                    xamlType = userType;
                    break;
                case "System.Collections.Generic.Dictionary<GarteTo.WinRT.Viewer.Model.ExportsEnum, Windows.UI.Xaml.Visibility>":
                    userType = new XamlUserType(this, typeName, typeof(global::System.Collections.Generic.Dictionary<global::GarteTo.WinRT.Viewer.Model.ExportsEnum, global::Windows.UI.Xaml.Visibility>), GetXamlTypeByName("Object"));
                    AddToMapOfTypeToStandardName(typeof(global::System.Collections.Generic.Dictionary<global::GarteTo.WinRT.Viewer.Model.ExportsEnum, global::Windows.UI.Xaml.Visibility>), "System.Collections.Generic.Dictionary<GarteTo.WinRT.Viewer.Model.ExportsEnum, Windows.UI.Xaml.Visibility>");
                    userType.Activator = Activate_56_Dictionary;
                    userType.DictionaryAdd = MapAdd_56_Dictionary;
                    xamlType = userType;
                    break;
                case "GarteTo.WinRT.Viewer.Model.ExportsEnum":
                    userType = new XamlUserType(this, typeName, typeof(global::GarteTo.WinRT.Viewer.Model.ExportsEnum), GetXamlTypeByName("System.Enum"));
                    userType.AddEnumValue("Pdf", global::GarteTo.WinRT.Viewer.Model.ExportsEnum.Pdf);
                    userType.AddEnumValue("Rtf", global::GarteTo.WinRT.Viewer.Model.ExportsEnum.Rtf);
                    userType.AddEnumValue("Html", global::GarteTo.WinRT.Viewer.Model.ExportsEnum.Html);
                    userType.AddEnumValue("Xps", global::GarteTo.WinRT.Viewer.Model.ExportsEnum.Xps);
                    userType.AddEnumValue("Excel", global::GarteTo.WinRT.Viewer.Model.ExportsEnum.Excel);
                    userType.AddEnumValue("Word", global::GarteTo.WinRT.Viewer.Model.ExportsEnum.Word);
                    userType.AddEnumValue("Image", global::GarteTo.WinRT.Viewer.Model.ExportsEnum.Image);
                    userType.AddEnumValue("Csv", global::GarteTo.WinRT.Viewer.Model.ExportsEnum.Csv);
                    userType.AddEnumValue("Mhtml", global::GarteTo.WinRT.Viewer.Model.ExportsEnum.Mhtml);
                    userType.AddEnumValue("Xml", global::GarteTo.WinRT.Viewer.Model.ExportsEnum.Xml);
                    userType.AddEnumValue("Null", global::GarteTo.WinRT.Viewer.Model.ExportsEnum.Null);
                    userType.AddEnumValue("OpenXMLExcel", global::GarteTo.WinRT.Viewer.Model.ExportsEnum.OpenXMLExcel);
                    userType.AddEnumValue("OpenXMLWord", global::GarteTo.WinRT.Viewer.Model.ExportsEnum.OpenXMLWord);
                    xamlType = userType;
                    break;
                case "GarteTo.WinRT.Viewer.ExportMode":
                    userType = new XamlUserType(this, typeName, typeof(global::GarteTo.WinRT.Viewer.ExportMode), GetXamlTypeByName("System.Enum"));
                    userType.AddEnumValue("SaveToFile", global::GarteTo.WinRT.Viewer.ExportMode.SaveToFile);
                    userType.AddEnumValue("Share", global::GarteTo.WinRT.Viewer.ExportMode.Share);
                    userType.AddEnumValue("UserSelected", global::GarteTo.WinRT.Viewer.ExportMode.UserSelected);
                    xamlType = userType;
                    break;
                case "GarteTo.WinRT.Viewer.Extenders.TextBlockEx":
                    userType = new XamlUserType(this, typeName, typeof(global::GarteTo.WinRT.Viewer.Extenders.TextBlockEx), GetXamlTypeByName("Windows.UI.Xaml.Controls.ContentControl"));
                    userType.Activator = Activate_59_TextBlockEx;
                    userType.AddMemberName("Text");
                    AddToMapOfTypeToStandardName(typeof(System.String), "String");
                    userType.AddMemberName("TextWrapping");
                    userType.AddMemberName("TextTrimming");
                    userType.AddMemberName("TextAlignment");
                    userType.AddMemberName("TextDecorations");
                    AddToMapOfTypeToStandardName(typeof(System.String), "String");
                    userType.AddMemberName("ClipText");
                    AddToMapOfTypeToStandardName(typeof(System.Boolean), "Boolean");
                    xamlType = userType;
                    break;
                case "GarteTo.WinRT.Viewer.Extenders.StringTrimming":
                    userType = new XamlUserType(this, typeName, typeof(global::GarteTo.WinRT.Viewer.Extenders.StringTrimming), GetXamlTypeByName("System.Enum"));
                    userType.AddEnumValue("None", global::GarteTo.WinRT.Viewer.Extenders.StringTrimming.None);
                    userType.AddEnumValue("Character", global::GarteTo.WinRT.Viewer.Extenders.StringTrimming.Character);
                    userType.AddEnumValue("Word", global::GarteTo.WinRT.Viewer.Extenders.StringTrimming.Word);
                    userType.AddEnumValue("EllipsisCharacter", global::GarteTo.WinRT.Viewer.Extenders.StringTrimming.EllipsisCharacter);
                    userType.AddEnumValue("EllipsisWord", global::GarteTo.WinRT.Viewer.Extenders.StringTrimming.EllipsisWord);
                    userType.AddEnumValue("EllipsisPath", global::GarteTo.WinRT.Viewer.Extenders.StringTrimming.EllipsisPath);
                    xamlType = userType;
                    break;
                case "GarteTo.WinRT.Viewer.Extenders.AlignmentPanel":
                    userType = new XamlUserType(this, typeName, typeof(global::GarteTo.WinRT.Viewer.Extenders.AlignmentPanel), GetXamlTypeByName("Windows.UI.Xaml.Controls.Panel"));
                    userType.Activator = Activate_61_AlignmentPanel;
                    userType.AddMemberName("Angle");
                    AddToMapOfTypeToStandardName(typeof(System.Double), "Double");
                    userType.AddMemberName("VAlignment");
                    userType.AddMemberName("HAlignment");
                    xamlType = userType;
                    break;
                case "GarteTo.WinRT.Viewer.Extenders.TileCanvas":
                    userType = new XamlUserType(this, typeName, typeof(global::GarteTo.WinRT.Viewer.Extenders.TileCanvas), GetXamlTypeByName("Windows.UI.Xaml.Controls.Canvas"));
                    userType.Activator = Activate_62_TileCanvas;
                    userType.AddMemberName("Source");
                    userType.AddMemberName("RepeatType");
                    xamlType = userType;
                    break;
                case "GarteTo.WinRT.Viewer.Extenders.BackgroundRepeatTypes":
                    userType = new XamlUserType(this, typeName, typeof(global::GarteTo.WinRT.Viewer.Extenders.BackgroundRepeatTypes), GetXamlTypeByName("System.Enum"));
                    userType.AddEnumValue("Default", global::GarteTo.WinRT.Viewer.Extenders.BackgroundRepeatTypes.Default);
                    userType.AddEnumValue("Repeat", global::GarteTo.WinRT.Viewer.Extenders.BackgroundRepeatTypes.Repeat);
                    userType.AddEnumValue("Clip", global::GarteTo.WinRT.Viewer.Extenders.BackgroundRepeatTypes.Clip);
                    userType.AddEnumValue("RepeatX", global::GarteTo.WinRT.Viewer.Extenders.BackgroundRepeatTypes.RepeatX);
                    userType.AddEnumValue("RepeatY", global::GarteTo.WinRT.Viewer.Extenders.BackgroundRepeatTypes.RepeatY);
                    userType.AddEnumValue("Fit", global::GarteTo.WinRT.Viewer.Extenders.BackgroundRepeatTypes.Fit);
                    xamlType = userType;
                    break;
                case "GarteTo.WinRT.Viewer.Extenders.RotatableContainer":
                    userType = new XamlUserType(this, typeName, typeof(global::GarteTo.WinRT.Viewer.Extenders.RotatableContainer), GetXamlTypeByName("Windows.UI.Xaml.Controls.ContentControl"));
                    userType.Activator = Activate_64_RotatableContainer;
                    userType.AddMemberName("Angle");
                    AddToMapOfTypeToStandardName(typeof(System.Double), "Double");
                    userType.AddMemberName("IsRotatableControl");
                    AddToMapOfTypeToStandardName(typeof(System.Boolean), "Boolean");
                    xamlType = userType;
                    break;
                case "GarteTo.WinRT.Viewer.Controls.Clip":
                    userType = new XamlUserType(this, typeName, typeof(global::GarteTo.WinRT.Viewer.Controls.Clip), GetXamlTypeByName("Object"));
                    userType.Activator = Activate_65_Clip;
                    userType.AddMemberName("ToBounds");
                    AddToMapOfTypeToStandardName(typeof(System.Boolean), "Boolean");
                    xamlType = userType;
                    break;
                case "GarteTo.WinRT.Viewer.Extenders.ReportImageInfo":
                    userType = new XamlUserType(this, typeName, typeof(global::GarteTo.WinRT.Viewer.Extenders.ReportImageInfo), GetXamlTypeByName("Object"));
                    userType.AddMemberName("DocumentID");
                    AddToMapOfTypeToStandardName(typeof(System.String), "String");
                    userType.AddMemberName("ResourceID");
                    AddToMapOfTypeToStandardName(typeof(System.String), "String");
                    userType.AddMemberName("IsAdditionalResource");
                    AddToMapOfTypeToStandardName(typeof(System.Boolean), "Boolean");
                    xamlType = userType;
                    break;
                case "GarteTo.WinRT.Viewer.Extenders.ActionInfo":
                    userType = new XamlUserType(this, typeName, typeof(global::GarteTo.WinRT.Viewer.Extenders.ActionInfo), GetXamlTypeByName("Object"));
                    userType.AddMemberName("Value");
                    AddToMapOfTypeToStandardName(typeof(System.String), "String");
                    userType.AddMemberName("Bookmark");
                    AddToMapOfTypeToStandardName(typeof(System.String), "String");
                    userType.AddMemberName("Id");
                    AddToMapOfTypeToStandardName(typeof(System.String), "String");
                    xamlType = userType;
                    break;
                case "System.Collections.Generic.IEqualityComparer<String>":
                    userType = new XamlUserType(this, typeName, typeof(global::System.Collections.Generic.IEqualityComparer<System.String>), null);
                    AddToMapOfTypeToStandardName(typeof(global::System.Collections.Generic.IEqualityComparer<System.String>), "System.Collections.Generic.IEqualityComparer<String>");
                    xamlType = userType;
                    break;
                case "System.Collections.Generic.Dictionary<String, GarteTo.WinRT.Viewer.Controls.ButtonTemplateSet>.KeyCollection":
                    userType = new XamlUserType(this, typeName, typeof(global::System.Collections.Generic.Dictionary<System.String, global::GarteTo.WinRT.Viewer.Controls.ButtonTemplateSet>.KeyCollection), GetXamlTypeByName("Object"));
                    AddToMapOfTypeToStandardName(typeof(global::System.Collections.Generic.Dictionary<System.String, global::GarteTo.WinRT.Viewer.Controls.ButtonTemplateSet>.KeyCollection), "System.Collections.Generic.Dictionary<String, GarteTo.WinRT.Viewer.Controls.ButtonTemplateSet>.KeyCollection");
                    userType.CollectionAdd = VectorAdd_69_Dictionary;
                    xamlType = userType;
                    break;
                case "System.Collections.Generic.Dictionary<String, GarteTo.WinRT.Viewer.Controls.ButtonTemplateSet>.ValueCollection":
                    userType = new XamlUserType(this, typeName, typeof(global::System.Collections.Generic.Dictionary<System.String, global::GarteTo.WinRT.Viewer.Controls.ButtonTemplateSet>.ValueCollection), GetXamlTypeByName("Object"));
                    AddToMapOfTypeToStandardName(typeof(global::System.Collections.Generic.Dictionary<System.String, global::GarteTo.WinRT.Viewer.Controls.ButtonTemplateSet>.ValueCollection), "System.Collections.Generic.Dictionary<String, GarteTo.WinRT.Viewer.Controls.ButtonTemplateSet>.ValueCollection");
                    userType.CollectionAdd = VectorAdd_70_Dictionary;
                    xamlType = userType;
                    break;
                case "GarteTo.WinRT.Viewer.Controls.SemanticZoomFlipView":
                    userType = new XamlUserType(this, typeName, typeof(global::GarteTo.WinRT.Viewer.Controls.SemanticZoomFlipView), GetXamlTypeByName("Windows.UI.Xaml.Controls.FlipView"));
                    userType.Activator = Activate_71_SemanticZoomFlipView;
                    userType.AddMemberName("IsActiveView");
                    AddToMapOfTypeToStandardName(typeof(System.Boolean), "Boolean");
                    userType.AddMemberName("IsZoomedInView");
                    AddToMapOfTypeToStandardName(typeof(System.Boolean), "Boolean");
                    userType.AddMemberName("SemanticZoomOwner");
                    xamlType = userType;
                    break;
                case "GarteTo.WinRT.Viewer.Controls.BookmarkButton":
                    userType = new XamlUserType(this, typeName, typeof(global::GarteTo.WinRT.Viewer.Controls.BookmarkButton), GetXamlTypeByName("Windows.UI.Xaml.Controls.HyperlinkButton"));
                    userType.AddMemberName("HyperlinkButton");
                    userType.AddMemberName("TextBlock");
                    xamlType = userType;
                    break;
                case "GarteTo.WinRT.Viewer.Controls.BooleanToVisibilityConverter":
                    userType = new XamlUserType(this, typeName, typeof(global::GarteTo.WinRT.Viewer.Controls.BooleanToVisibilityConverter), GetXamlTypeByName("Object"));
                    userType.Activator = Activate_73_BooleanToVisibilityConverter;
                    userType.AddMemberName("Invert");
                    AddToMapOfTypeToStandardName(typeof(System.Boolean), "Boolean");
                    xamlType = userType;
                    break;
                case "GarteTo.WinRT.Viewer.Controls.LogoControl":
                    userType = new XamlUserType(this, typeName, typeof(global::GarteTo.WinRT.Viewer.Controls.LogoControl), GetXamlTypeByName("Windows.UI.Xaml.Controls.Control"));
                    userType.Activator = Activate_74_LogoControl;
                    xamlType = userType;
                    break;
                case "GarteTo.WinRT.Viewer.Controls.ImmediateUpdateTextBox":
                    userType = new XamlUserType(this, typeName, typeof(global::GarteTo.WinRT.Viewer.Controls.ImmediateUpdateTextBox), GetXamlTypeByName("Windows.UI.Xaml.Controls.TextBox"));
                    userType.Activator = Activate_75_ImmediateUpdateTextBox;
                    userType.AddMemberName("CurrentText");
                    AddToMapOfTypeToStandardName(typeof(System.String), "String");
                    xamlType = userType;
                    break;
                case "GarteTo.Controls.DatePicker":
                    userType = new XamlUserType(this, typeName, typeof(global::GarteTo.Controls.DatePicker), GetXamlTypeByName("Windows.UI.Xaml.Controls.Control"));
                    userType.Activator = Activate_76_DatePicker;
                    userType.AddMemberName("Date");
                    userType.AddMemberName("CalendarStyle");
                    userType.AddMemberName("DateFormat");
                    AddToMapOfTypeToStandardName(typeof(System.String), "String");
                    userType.AddMemberName("DateString");
                    AddToMapOfTypeToStandardName(typeof(System.String), "String");
                    userType.AddMemberName("PopupBrush");
                    userType.AddMemberName("AutoClose");
                    AddToMapOfTypeToStandardName(typeof(System.Boolean), "Boolean");
                    xamlType = userType;
                    break;
                case "System.DateTime":
                    userType = new XamlUserType(this, typeName, typeof(global::System.DateTime), GetXamlTypeByName("System.ValueType"));
                    xamlType = userType;
                    break;
                case "GarteTo.Controls.TabControl":
                    userType = new XamlUserType(this, typeName, typeof(global::GarteTo.Controls.TabControl), GetXamlTypeByName("Windows.UI.Xaml.Controls.ItemsControl"));
                    userType.Activator = Activate_78_TabControl;
                    userType.AddMemberName("SelectedItem");
                    AddToMapOfTypeToStandardName(typeof(System.Object), "Object");
                    userType.AddMemberName("SelectedIndex");
                    AddToMapOfTypeToStandardName(typeof(System.Int32), "Int32");
                    userType.AddMemberName("SelectedContent");
                    AddToMapOfTypeToStandardName(typeof(System.Object), "Object");
                    userType.AddMemberName("TabStripPlacement");
                    xamlType = userType;
                    break;
                case "GarteTo.Controls.Dock":
                    userType = new XamlUserType(this, typeName, typeof(global::GarteTo.Controls.Dock), GetXamlTypeByName("System.Enum"));
                    userType.AddEnumValue("Left", global::GarteTo.Controls.Dock.Left);
                    userType.AddEnumValue("Top", global::GarteTo.Controls.Dock.Top);
                    userType.AddEnumValue("Right", global::GarteTo.Controls.Dock.Right);
                    userType.AddEnumValue("Bottom", global::GarteTo.Controls.Dock.Bottom);
                    xamlType = userType;
                    break;
                case "GarteTo.Controls.TabItem":
                    userType = new XamlUserType(this, typeName, typeof(global::GarteTo.Controls.TabItem), GetXamlTypeByName("Windows.UI.Xaml.Controls.ContentControl"));
                    userType.Activator = Activate_80_TabItem;
                    userType.AddMemberName("Header");
                    AddToMapOfTypeToStandardName(typeof(System.Object), "Object");
                    userType.AddMemberName("HasHeader");
                    AddToMapOfTypeToStandardName(typeof(System.Boolean), "Boolean");
                    userType.AddMemberName("HeaderTemplate");
                    userType.AddMemberName("IsSelected");
                    AddToMapOfTypeToStandardName(typeof(System.Boolean), "Boolean");
                    userType.AddMemberName("TabStripPlacement");
                    userType.AddMemberName("IsFocused");
                    AddToMapOfTypeToStandardName(typeof(System.Boolean), "Boolean");
                    xamlType = userType;
                    break;
                case "GarteTo.WinRT.Viewer.Utils.BoolInvertConverter":
                    userType = new XamlUserType(this, typeName, typeof(global::GarteTo.WinRT.Viewer.Utils.BoolInvertConverter), GetXamlTypeByName("Object"));
                    userType.Activator = Activate_81_BoolInvertConverter;
                    xamlType = userType;
                    break;
                case "GarteTo.Controls.NumericUpDown":
                    userType = new XamlUserType(this, typeName, typeof(global::GarteTo.Controls.NumericUpDown), GetXamlTypeByName("Windows.UI.Xaml.Controls.Control"));
                    userType.Activator = Activate_82_NumericUpDown;
                    userType.AddMemberName("Minimum");
                    AddToMapOfTypeToStandardName(typeof(System.Double), "Double");
                    userType.AddMemberName("Maximum");
                    AddToMapOfTypeToStandardName(typeof(System.Double), "Double");
                    userType.AddMemberName("Value");
                    AddToMapOfTypeToStandardName(typeof(System.Double), "Double");
                    userType.AddMemberName("Increment");
                    AddToMapOfTypeToStandardName(typeof(System.Double), "Double");
                    xamlType = userType;
                    break;
                case "GarteTo.Controls.MaskedTextBox":
                    userType = new XamlUserType(this, typeName, typeof(global::GarteTo.Controls.MaskedTextBox), GetXamlTypeByName("Windows.UI.Xaml.Controls.TextBox"));
                    userType.Activator = Activate_83_MaskedTextBox;
                    userType.AddMemberName("AutoErrorCorrection");
                    AddToMapOfTypeToStandardName(typeof(System.Boolean), "Boolean");
                    userType.AddMemberName("Mask");
                    AddToMapOfTypeToStandardName(typeof(System.String), "String");
                    userType.AddMemberName("ErrorStyle");
                    userType.AddMemberName("ValidationRule");
                    AddToMapOfTypeToStandardName(typeof(global::System.Predicate<System.String>), "System.Predicate<String>");
                    userType.AddMemberName("Items");
                    AddToMapOfTypeToStandardName(typeof(global::System.Collections.ObjectModel.Collection<global::Windows.UI.Xaml.FrameworkElement>), "System.Collections.ObjectModel.Collection<Windows.UI.Xaml.FrameworkElement>");
                    userType.AddMemberName("ShowDeleteButton");
                    AddToMapOfTypeToStandardName(typeof(System.Boolean), "Boolean");
                    userType.AddMemberName("IsValid");
                    AddToMapOfTypeToStandardName(typeof(System.Boolean), "Boolean");
                    userType.AddMemberName("IsHighlight");
                    AddToMapOfTypeToStandardName(typeof(System.Boolean), "Boolean");
                    userType.AddMemberName("Placement");
                    xamlType = userType;
                    break;
                case "System.Predicate<String>":
                    userType = new XamlUserType(this, typeName, typeof(global::System.Predicate<System.String>), GetXamlTypeByName("System.MulticastDelegate"));
                    AddToMapOfTypeToStandardName(typeof(global::System.Predicate<System.String>), "System.Predicate<String>");
                    xamlType = userType;
                    break;
                case "System.MulticastDelegate":
                    userType = new XamlUserType(this, typeName, typeof(global::System.MulticastDelegate), GetXamlTypeByName("System.Delegate"));
                    xamlType = userType;
                    break;
                case "System.Delegate":
                    userType = new XamlUserType(this, typeName, typeof(global::System.Delegate), GetXamlTypeByName("Object"));
                    xamlType = userType;
                    break;
                case "System.Collections.ObjectModel.Collection<Windows.UI.Xaml.FrameworkElement>":
                    userType = new XamlUserType(this, typeName, typeof(global::System.Collections.ObjectModel.Collection<global::Windows.UI.Xaml.FrameworkElement>), GetXamlTypeByName("Object"));
                    AddToMapOfTypeToStandardName(typeof(global::System.Collections.ObjectModel.Collection<global::Windows.UI.Xaml.FrameworkElement>), "System.Collections.ObjectModel.Collection<Windows.UI.Xaml.FrameworkElement>");
                    userType.Activator = Activate_87_Collection;
                    userType.CollectionAdd = VectorAdd_87_Collection;
                    xamlType = userType;
                    break;
                case "GarteTo.Controls.TextBoxPlacement":
                    userType = new XamlUserType(this, typeName, typeof(global::GarteTo.Controls.TextBoxPlacement), GetXamlTypeByName("System.Enum"));
                    userType.AddEnumValue("Left", global::GarteTo.Controls.TextBoxPlacement.Left);
                    userType.AddEnumValue("Right", global::GarteTo.Controls.TextBoxPlacement.Right);
                    xamlType = userType;
                    break;
                case "GarteTo.Controls.Accordion":
                    userType = new XamlUserType(this, typeName, typeof(global::GarteTo.Controls.Accordion), GetXamlTypeByName("Windows.UI.Xaml.Controls.ItemsControl"));
                    userType.Activator = Activate_89_Accordion;
                    userType.AddMemberName("SelectionMode");
                    userType.AddMemberName("SelectedItem");
                    AddToMapOfTypeToStandardName(typeof(System.Object), "Object");
                    userType.AddMemberName("SelectedIndex");
                    AddToMapOfTypeToStandardName(typeof(System.Int32), "Int32");
                    userType.AddMemberName("SelectedItems");
                    userType.AddMemberName("SelectedIndices");
                    AddToMapOfTypeToStandardName(typeof(global::System.Collections.Generic.IList<System.Int32>), "System.Collections.Generic.IList<Int32>");
                    xamlType = userType;
                    break;
                case "GarteTo.Controls.AccordionSelectionMode":
                    userType = new XamlUserType(this, typeName, typeof(global::GarteTo.Controls.AccordionSelectionMode), GetXamlTypeByName("System.Enum"));
                    userType.AddEnumValue("One", global::GarteTo.Controls.AccordionSelectionMode.One);
                    userType.AddEnumValue("OneOrMore", global::GarteTo.Controls.AccordionSelectionMode.OneOrMore);
                    userType.AddEnumValue("ZeroOrOne", global::GarteTo.Controls.AccordionSelectionMode.ZeroOrOne);
                    userType.AddEnumValue("ZeroOrMore", global::GarteTo.Controls.AccordionSelectionMode.ZeroOrMore);
                    xamlType = userType;
                    break;
                case "System.Collections.IList":
                    userType = new XamlUserType(this, typeName, typeof(global::System.Collections.IList), null);
                    xamlType = userType;
                    break;
                case "System.Collections.Generic.IList<Int32>":
                    userType = new XamlUserType(this, typeName, typeof(global::System.Collections.Generic.IList<System.Int32>), null);
                    AddToMapOfTypeToStandardName(typeof(global::System.Collections.Generic.IList<System.Int32>), "System.Collections.Generic.IList<Int32>");
                    userType.CollectionAdd = VectorAdd_92_IList;
                    xamlType = userType;
                    break;
                case "GarteTo.Controls.AccordionItem":
                    userType = new XamlUserType(this, typeName, typeof(global::GarteTo.Controls.AccordionItem), GetXamlTypeByName("GarteTo.Controls.Expander"));
                    userType.Activator = Activate_93_AccordionItem;
                    xamlType = userType;
                    break;
                case "GarteTo.Controls.Expander":
                    userType = new XamlUserType(this, typeName, typeof(global::GarteTo.Controls.Expander), GetXamlTypeByName("Windows.UI.Xaml.Controls.ContentControl"));
                    userType.Activator = Activate_94_Expander;
                    userType.AddMemberName("Header");
                    AddToMapOfTypeToStandardName(typeof(System.Object), "Object");
                    userType.AddMemberName("IsExpanded");
                    AddToMapOfTypeToStandardName(typeof(System.Boolean), "Boolean");
                    userType.AddMemberName("HeaderTemplate");
                    xamlType = userType;
                    break;
            }
            return xamlType;
        }
    }
}


#pragma warning restore 1591
