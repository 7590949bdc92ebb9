namespace GarteTo.WinRT.Viewer.GarteTo_WinRT_Viewer_XamlTypeInfo
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics;
    using Windows.UI.Xaml;
    using Windows.UI.Xaml.Markup;

    [DebuggerNonUserCode]
    [GeneratedCode("Microsoft.Windows.UI.Xaml.Build.Tasks", "4.0.0.0")]
    internal partial class XamlTypeInfoProvider
    {
        private System.Collections.Generic.List<IXamlMetadataProvider> _otherProviders;

        public IXamlType GetXamlTypeByType(Type type)
        {
            string standardName;

            IXamlType returnValue = null;

            if(_xamlTypeToStandardName.TryGetValue(type, out standardName))
            {
                returnValue = GetXamlTypeByName(standardName);
            }
            else
            {
                returnValue = GetXamlTypeByName(type.FullName);
            }

            if (returnValue == null)
            {
               returnValue = CheckOtherMetadataProvidersForType(type);
            }

            return returnValue;
        }

        public IXamlType GetXamlTypeByName(string typeName)
        {
            IXamlType returnValue;

            if (String.IsNullOrEmpty(typeName))
            {
                return null;
            }

            if (_xamlTypes.TryGetValue(typeName, out returnValue))
            {
                return returnValue;
            }

            returnValue = CreateXamlType(typeName);
            if (returnValue == null)
            {
                returnValue = CheckOtherMetadataProvidersForName(typeName);
            }

            if (returnValue != null)
            {
                _xamlTypes.Add(typeName, returnValue);
            }

            return returnValue;
        }

        public IXamlMember GetMemberByLongName(string longMemberName)
        {
            IXamlMember returnValue;

            if (String.IsNullOrEmpty(longMemberName))
            {
                return null;
            }

            if (_xamlMembers.TryGetValue(longMemberName, out returnValue))
            {
                return returnValue;
            }

            returnValue = CreateXamlMember(longMemberName);
            if (returnValue != null)
            {
                _xamlMembers.Add(longMemberName, returnValue);
            }

            return returnValue;
        }

        #region String caching for framework type to standard name

        private void AddToMapOfTypeToStandardName(Type t, string str)
        {
            if (!_xamlTypeToStandardName.ContainsKey(t))
                _xamlTypeToStandardName.Add(t, str);
        }
        #endregion

        #region Activators
        private object Activate_0_LocalizationProvider()
        {
            return new global::GarteTo.WinRT.Viewer.Controls.Localization.LocalizationProvider();
        }

        private object Activate_1_DefaultValueConverter()
        {
            return new global::GarteTo.WinRT.Viewer.Controls.Localization.DefaultValueConverter();
        }

        private object Activate_2_EnumToBooleanConverter()
        {
            return new global::GarteTo.WinRT.Viewer.Controls.EnumToBooleanConverter();
        }

        private object Activate_3_ParametersPanel()
        {
            return new global::GarteTo.WinRT.Viewer.Controls.ParametersPanel();
        }

        private object Activate_4_LocalizableButton()
        {
            return new global::GarteTo.WinRT.Viewer.Controls.LocalizableButton();
        }

        private object Activate_5_ViewerItemsControl()
        {
            return new global::GarteTo.WinRT.Viewer.Controls.ViewerItemsControl();
        }

        private object Activate_6_ViewerGridItem()
        {
            return new global::GarteTo.WinRT.Viewer.Controls.CustomItems.ViewerGridItem();
        }

        private object Activate_9_ViewerFlipItem()
        {
            return new global::GarteTo.WinRT.Viewer.Controls.CustomItems.ViewerFlipItem();
        }

        private object Activate_11_OrphanGrid()
        {
            return new global::GarteTo.WinRT.Viewer.Controls.OrphanGrid();
        }

        private object Activate_12_SearchResult()
        {
            return new global::GarteTo.WinRT.Viewer.Model.SearchResult();
        }

        private object Activate_13_BookmarkDefinition()
        {
            return new global::GarteTo.WinRT.Viewer.ViewModel.BookmarkDefinition();
        }

        private object Activate_14_ExcelOptionsPresenter()
        {
            return new global::GarteTo.WinRT.Viewer.Controls.CustomItems.ExcelOptionsPresenter();
        }

        private object Activate_15_PDFOptionsPresenter()
        {
            return new global::GarteTo.WinRT.Viewer.Controls.CustomItems.PDFOptionsPresenter();
        }

        private object Activate_16_StringParameterControl()
        {
            return new global::GarteTo.WinRT.Viewer.Controls.ReportParameterControls.StringParameterControl();
        }

        private object Activate_19_List()
        {
            return new global::System.Collections.Generic.List<global::GarteTo.WinRT.Viewer.Model.ValidValue>();
        }

        private object Activate_20_ValidValue()
        {
            return new global::GarteTo.WinRT.Viewer.Model.ValidValue();
        }

        private object Activate_24_BooleanParameterControl()
        {
            return new global::GarteTo.WinRT.Viewer.Controls.ReportParameterControls.BooleanParameterControl();
        }

        private object Activate_25_SingleValidValueParameterControl()
        {
            return new global::GarteTo.WinRT.Viewer.Controls.ReportParameterControls.SingleValidValueParameterControl();
        }

        private object Activate_26_MultiValueParameterControl()
        {
            return new global::GarteTo.WinRT.Viewer.Controls.ReportParameterControls.MultiValueParameterControl();
        }

        private object Activate_27_MultiValidValueParameterControl()
        {
            return new global::GarteTo.WinRT.Viewer.Controls.ReportParameterControls.MultiValidValueParameterControl();
        }

        private object Activate_28_CredentialParameterControl()
        {
            return new global::GarteTo.WinRT.Viewer.Controls.ReportParameterControls.CredentialParameterControl();
        }

        private object Activate_29_DateTimeParameterControl()
        {
            return new global::GarteTo.WinRT.Viewer.Controls.ReportParameterControls.DateTimeParameterControl();
        }

        private object Activate_30_NoReportPresenter()
        {
            return new global::GarteTo.WinRT.Viewer.Controls.CustomItems.NoReportPresenter();
        }

        private object Activate_31_ReportParametersMenu()
        {
            return new global::GarteTo.WinRT.Viewer.Controls.ReportParametersMenu();
        }

        private object Activate_34_ReportSearchPanel()
        {
            return new global::GarteTo.WinRT.Viewer.Controls.ReportSearchPanel();
        }

        private object Activate_35_ReportNavigationPanel()
        {
            return new global::GarteTo.WinRT.Viewer.Controls.ReportNavigationPanel();
        }

        private object Activate_36_ExportButton()
        {
            return new global::GarteTo.WinRT.Viewer.Controls.ExportButton();
        }

        private object Activate_38_ReportExportPanel()
        {
            return new global::GarteTo.WinRT.Viewer.Controls.ReportExportPanel();
        }

        private object Activate_40_BookmarkTreePresenter()
        {
            return new global::GarteTo.WinRT.Viewer.Controls.BookmarkTreePresenter();
        }

        private object Activate_42_ViewModelBase()
        {
            return new global::GarteTo.WinRT.Viewer.ViewModel.ViewModelBase();
        }

        private object Activate_43_ReportViewModePanel()
        {
            return new global::GarteTo.WinRT.Viewer.Controls.ReportViewModePanel();
        }

        private object Activate_44_ReportPrintPanel()
        {
            return new global::GarteTo.WinRT.Viewer.Controls.ReportPrintPanel();
        }

        private object Activate_45_ThumbnailsPanel()
        {
            return new global::GarteTo.WinRT.Viewer.Controls.ThumbnailsPanel();
        }

        private object Activate_46_BookmarkPanel()
        {
            return new global::GarteTo.WinRT.Viewer.Controls.BookmarkPanel();
        }

        private object Activate_48_ErrorPresenter()
        {
            return new global::GarteTo.WinRT.Viewer.Controls.CustomItems.ErrorPresenter();
        }

        private object Activate_49_ComboBoxSelectAll()
        {
            return new global::GarteTo.WinRT.Viewer.Controls.ComboBoxSelectAll();
        }

        private object Activate_50_ExportControlsSet()
        {
            return new global::GarteTo.WinRT.Viewer.Controls.ExportControlsSet();
        }

        private object Activate_51_Dictionary()
        {
            return new global::System.Collections.Generic.Dictionary<global::System.String, global::GarteTo.WinRT.Viewer.Controls.ButtonTemplateSet>();
        }

        private object Activate_52_ButtonTemplateSet()
        {
            return new global::GarteTo.WinRT.Viewer.Controls.ButtonTemplateSet();
        }

        private object Activate_56_Dictionary()
        {
            return new global::System.Collections.Generic.Dictionary<global::GarteTo.WinRT.Viewer.Model.ExportsEnum, global::Windows.UI.Xaml.Visibility>();
        }

        private object Activate_59_TextBlockEx()
        {
            return new global::GarteTo.WinRT.Viewer.Extenders.TextBlockEx();
        }

        private object Activate_61_AlignmentPanel()
        {
            return new global::GarteTo.WinRT.Viewer.Extenders.AlignmentPanel();
        }

        private object Activate_62_TileCanvas()
        {
            return new global::GarteTo.WinRT.Viewer.Extenders.TileCanvas();
        }

        private object Activate_64_RotatableContainer()
        {
            return new global::GarteTo.WinRT.Viewer.Extenders.RotatableContainer();
        }

        private object Activate_65_Clip()
        {
            return new global::GarteTo.WinRT.Viewer.Controls.Clip();
        }

        private object Activate_71_SemanticZoomFlipView()
        {
            return new global::GarteTo.WinRT.Viewer.Controls.SemanticZoomFlipView();
        }

        private object Activate_73_BooleanToVisibilityConverter()
        {
            return new global::GarteTo.WinRT.Viewer.Controls.BooleanToVisibilityConverter();
        }

        private object Activate_74_LogoControl()
        {
            return new global::GarteTo.WinRT.Viewer.Controls.LogoControl();
        }

        private object Activate_75_ImmediateUpdateTextBox()
        {
            return new global::GarteTo.WinRT.Viewer.Controls.ImmediateUpdateTextBox();
        }

        private object Activate_76_DatePicker()
        {
            return new global::GarteTo.Controls.DatePicker();
        }

        private object Activate_78_TabControl()
        {
            return new global::GarteTo.Controls.TabControl();
        }

        private object Activate_80_TabItem()
        {
            return new global::GarteTo.Controls.TabItem();
        }

        private object Activate_81_BoolInvertConverter()
        {
            return new global::GarteTo.WinRT.Viewer.Utils.BoolInvertConverter();
        }

        private object Activate_82_NumericUpDown()
        {
            return new global::GarteTo.Controls.NumericUpDown();
        }

        private object Activate_83_MaskedTextBox()
        {
            return new global::GarteTo.Controls.MaskedTextBox();
        }

        private object Activate_87_Collection()
        {
            return new global::System.Collections.ObjectModel.Collection<global::Windows.UI.Xaml.FrameworkElement>();
        }

        private object Activate_89_Accordion()
        {
            return new global::GarteTo.Controls.Accordion();
        }

        private object Activate_93_AccordionItem()
        {
            return new global::GarteTo.Controls.AccordionItem();
        }

        private object Activate_94_Expander()
        {
            return new global::GarteTo.Controls.Expander();
        }

        #endregion

        #region Vector Helpers

        private void VectorAdd_19_List(object instance, object item)
        {
            global::System.Collections.Generic.ICollection<global::GarteTo.WinRT.Viewer.Model.ValidValue> collection = (global::System.Collections.Generic.ICollection<global::GarteTo.WinRT.Viewer.Model.ValidValue>)instance;
            global::GarteTo.WinRT.Viewer.Model.ValidValue newItem = (global::GarteTo.WinRT.Viewer.Model.ValidValue)item;
            collection.Add(newItem);
        }

        #endregion

        #region MapAdds

        private void MapAdd_50_ExportControlsSet(object instance, object key
            , object item)
        {
            global::System.Collections.Generic.IDictionary
                <global::System.String
                , global::GarteTo.WinRT.Viewer.Controls.ButtonTemplateSet>
                dictionary = (global::System.Collections.Generic.IDictionary
                <global::System.String
                , global::GarteTo.WinRT.Viewer.Controls.ButtonTemplateSet>
                )instance;
            global::System.String newKey = (global::System.String)key;
            global::GarteTo.WinRT.Viewer.Controls.ButtonTemplateSet newItem = (global::GarteTo.WinRT.Viewer.Controls.ButtonTemplateSet)item;
            dictionary.Add(newKey, newItem);
        }
        private void MapAdd_51_Dictionary(object instance, object key
            , object item)
        {
            global::System.Collections.Generic.IDictionary
                <global::System.String
                , global::GarteTo.WinRT.Viewer.Controls.ButtonTemplateSet>
                dictionary = (global::System.Collections.Generic.IDictionary
                <global::System.String
                , global::GarteTo.WinRT.Viewer.Controls.ButtonTemplateSet>
                )instance;
            global::System.String newKey = (global::System.String)key;
            global::GarteTo.WinRT.Viewer.Controls.ButtonTemplateSet newItem = (global::GarteTo.WinRT.Viewer.Controls.ButtonTemplateSet)item;
            dictionary.Add(newKey, newItem);
        }
        private void MapAdd_56_Dictionary(object instance, object key
            , object item)
        {
            global::System.Collections.Generic.IDictionary
                <global::GarteTo.WinRT.Viewer.Model.ExportsEnum
                , global::Windows.UI.Xaml.Visibility>
                dictionary = (global::System.Collections.Generic.IDictionary
                <global::GarteTo.WinRT.Viewer.Model.ExportsEnum
                , global::Windows.UI.Xaml.Visibility>
                )instance;
            global::GarteTo.WinRT.Viewer.Model.ExportsEnum newKey = (global::GarteTo.WinRT.Viewer.Model.ExportsEnum)key;
            global::Windows.UI.Xaml.Visibility newItem = (global::Windows.UI.Xaml.Visibility)item;
            dictionary.Add(newKey, newItem);
        }

        #endregion

        #region VectorAdds

        private void VectorAdd_69_Dictionary(object instance, object item)
        {
            global::System.Collections.Generic.ICollection<global::System.String> collection = (global::System.Collections.Generic.ICollection<global::System.String>)instance;
            global::System.String newItem = (global::System.String)item;
            collection.Add(newItem);
        }

        private void VectorAdd_70_Dictionary(object instance, object item)
        {
            global::System.Collections.Generic.ICollection<global::GarteTo.WinRT.Viewer.Controls.ButtonTemplateSet> collection = (global::System.Collections.Generic.ICollection<global::GarteTo.WinRT.Viewer.Controls.ButtonTemplateSet>)instance;
            global::GarteTo.WinRT.Viewer.Controls.ButtonTemplateSet newItem = (global::GarteTo.WinRT.Viewer.Controls.ButtonTemplateSet)item;
            collection.Add(newItem);
        }

        private void VectorAdd_87_Collection(object instance, object item)
        {
            global::System.Collections.Generic.ICollection<global::Windows.UI.Xaml.FrameworkElement> collection = (global::System.Collections.Generic.ICollection<global::Windows.UI.Xaml.FrameworkElement>)instance;
            global::Windows.UI.Xaml.FrameworkElement newItem = (global::Windows.UI.Xaml.FrameworkElement)item;
            collection.Add(newItem);
        }

        private void VectorAdd_92_IList(object instance, object item)
        {
            global::System.Collections.Generic.ICollection<global::System.Int32> collection = (global::System.Collections.Generic.ICollection<global::System.Int32>)instance;
            global::System.Int32 newItem = (global::System.Int32)item;
            collection.Add(newItem);
        }

        #endregion
    }
}
