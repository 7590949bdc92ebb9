#pragma warning disable 1591

namespace GarteTo.WinRT.Viewer.GarteTo_WinRT_Viewer_XamlTypeInfo
{
    using global::Windows.UI.Text;
    using global::Windows.UI.Xaml;
    using global::Windows.UI.Xaml.Automation;
    using global::Windows.UI.Xaml.Automation.Peers;
    using global::Windows.UI.Xaml.Controls;
    using global::Windows.UI.Xaml.Controls.Primitives;
    using global::Windows.UI.Xaml.Data;
    using global::Windows.UI.Xaml.Documents;
    using global::Windows.UI.Xaml.Input;
    using global::Windows.UI.Xaml.Markup;
    using global::Windows.UI.Xaml.Media;
    using global::Windows.UI.Xaml.Media.Animation;
    using global::Windows.UI.Xaml.Media.Imaging;
    using global::Windows.UI.Xaml.Navigation;
    using global::Windows.UI.Xaml.Shapes;
    using global::Windows.System;
    using global::GarteTo.WinRT.Viewer;
    using global::GarteTo.WinRT.Viewer.Managing;
    using global::GarteTo.WinRT.Viewer.Controls;
    using global::GarteTo.WinRT.Viewer.Utils;
    using global::GarteTo.WinRT.Viewer.ViewModel;
    using global::GarteTo.WinRT.Viewer.Commands;
    using global::GarteTo.WinRT.Viewer.Extenders;
    using global::System;
    using global::System.Collections.Generic;
    using global::System.IO;

    internal partial class XamlTypeInfoProvider
    {
        private Dictionary<string, global::Windows.UI.Xaml.Markup.IXamlType> _xamlTypes = new Dictionary<string, global::Windows.UI.Xaml.Markup.IXamlType>();
        private Dictionary<string, global::Windows.UI.Xaml.Markup.IXamlMember> _xamlMembers = new Dictionary<string, global::Windows.UI.Xaml.Markup.IXamlMember>();
        private Dictionary<global::System.Type, string> _xamlTypeToStandardName = new Dictionary<global::System.Type, string>();

        public XamlTypeInfoProvider()
        {

        }

    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Windows.UI.Xaml.Build.Tasks","4.0.0.0")]
    internal class XamlSystemBaseType : global::Windows.UI.Xaml.Markup.IXamlType
    {
        string _fullName;
        global::System.Type _underlyingType;

        public XamlSystemBaseType(string fullName, global::System.Type underlyingType)
        {
            _fullName = fullName;
            _underlyingType = underlyingType;
        }

        public string FullName { get { return _fullName; } }

        public global::System.Type UnderlyingType
        {
            get { return _underlyingType; }
        }

        public virtual global::Windows.UI.Xaml.Markup.IXamlType BaseType
        {
            get { throw new global::System.NotImplementedException(); }
        }

        public virtual global::Windows.UI.Xaml.Markup.IXamlMember ContentProperty
        {
            get { throw new global::System.NotImplementedException(); }
        }

        public virtual global::Windows.UI.Xaml.Markup.IXamlMember GetMember(string name)
        {
            throw new global::System.NotImplementedException(); 
        }

        public virtual bool IsArray
        {
            get { throw new global::System.NotImplementedException(); }

        }

        public virtual bool IsCollection
        {
            get { throw new global::System.NotImplementedException(); }
        }

        public virtual bool IsConstructible
        {
            get { throw new global::System.NotImplementedException(); }
        }

        public virtual bool IsDictionary
        {
            get { throw new global::System.NotImplementedException(); }
        }

        public virtual bool IsMarkupExtension
        {
            get { throw new global::System.NotImplementedException(); }
        }
        
        public virtual bool IsBindable
        {
            get { throw new global::System.NotImplementedException(); }
        }

        public virtual global::Windows.UI.Xaml.Markup.IXamlType ItemType
        {
            get { throw new global::System.NotImplementedException(); }
        }

        public virtual global::Windows.UI.Xaml.Markup.IXamlType KeyType
        {
            get { throw new global::System.NotImplementedException(); }
        }

        public virtual object ActivateInstance()
        {
            throw new global::System.NotImplementedException();
        }

        public virtual void AddToMap(object instance, object key, object item)
        {
            throw new global::System.NotImplementedException();
        }

        public virtual void AddToVector(object instance, object item)
        {
            throw new global::System.NotImplementedException();
        }

        public virtual void RunInitializer()
        {
            throw new global::System.NotImplementedException();
        }
        
        public virtual object CreateFromString(string input)
        {
            throw new global::System.NotImplementedException();
        }

    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Windows.UI.Xaml.Build.Tasks","4.0.0.0")]
    internal class XamlUserType : XamlSystemBaseType
    {
        XamlTypeInfoProvider _provider;
        global::Windows.UI.Xaml.Markup.IXamlType _baseType;
        bool _isArray;
        bool _isMarkupExtension;
        bool _isBindable;
        string _contentPropertyName;
        string _itemTypeName;
        string _keyTypeName;
        Dictionary<string, string> _memberNames;
        Dictionary<string, object> _enumValues;
        public XamlUserType(XamlTypeInfoProvider provider, string fullName, global::System.Type fullType, global::Windows.UI.Xaml.Markup.IXamlType baseType) : base (fullName, fullType)
        {
            _provider = provider;
            _baseType = baseType;
        }

        public override global::Windows.UI.Xaml.Markup.IXamlType BaseType
        {
            get { return _baseType; }
        }

        public override bool IsArray
        {
            get { return _isArray; }
        }

        public override bool IsCollection
        {
            get { return CollectionAdd != null; }
        }
        
        public override bool IsConstructible
        {
            get { return Activator != null; }
        }

        public override bool IsDictionary {
            get { return DictionaryAdd != null; }
        }

        public override bool IsMarkupExtension
        {
            get { return _isMarkupExtension; }
        }

        public override bool IsBindable
        {
            get { return _isBindable; }
        }

        public override global::Windows.UI.Xaml.Markup.IXamlMember ContentProperty
        {
            get { return _provider.GetMemberByLongName(_contentPropertyName); }
        }

        public override global::Windows.UI.Xaml.Markup.IXamlType ItemType
        {
            get { return _provider.GetXamlTypeByName(_itemTypeName); }
        }

        public override global::Windows.UI.Xaml.Markup.IXamlType KeyType
        {
            get { return _provider.GetXamlTypeByName(_keyTypeName); }
        }

        public override object ActivateInstance()
        {
            return Activator();
        }

        public override global::Windows.UI.Xaml.Markup.IXamlMember GetMember(string name)
        {
            if (_memberNames == null)
                return null;
            string longMemberName;
            if (_memberNames.TryGetValue(name, out longMemberName))
            {
                return _provider.GetMemberByLongName(longMemberName);
            }

            return null;
        }

        public override void AddToMap(object instance, object key, object item)
        {
            DictionaryAdd(instance, key, item);
        }

        public override void AddToVector(object instance, object item)
        {
            CollectionAdd(instance, item);
        }

        public override void RunInitializer()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(UnderlyingType.TypeHandle);
        }

        public override object CreateFromString(string input)
        {
            if (_enumValues != null)
            {
                var combinedValue = 0;
                var enumMemberValues = input.Split(',');
                foreach (var enumMemberValue in enumMemberValues)
                {
                    var currentEnumMemberValue = 0;
                    try
                    {
                        object obj;
                        if (_enumValues.TryGetValue(enumMemberValue.Trim(), out obj))
                        {
                            currentEnumMemberValue = global::System.Convert.ToInt32(obj);
                        }
                        else
                        {
                            try
                            {
                                currentEnumMemberValue = global::System.Convert.ToInt32(enumMemberValue.Trim());
                            }
                            catch (global::System.FormatException)
                            {
                                foreach (var key in _enumValues.Keys)
                                {
                                    if (string.Compare(enumMemberValue.Trim(), key, global::System.StringComparison.OrdinalIgnoreCase) == 0 
                                        && _enumValues.TryGetValue(key.Trim(), out obj))
                                    {
                                        currentEnumMemberValue = global::System.Convert.ToInt32(obj);
                                        break;
                                    }
                                }
                            
                            }
                        }

                        combinedValue = combinedValue | currentEnumMemberValue;
                    } catch (global::System.FormatException)
                    {
                        throw new global::System.ArgumentException(input, FullName);
                    }
                }
                return combinedValue;
            }
            throw new global::System.ArgumentException(input, FullName);
        }

        public GarteTo_WinRT_Viewer_XamlTypeInfo.Activator Activator { get; set; }
        public AddToCollection CollectionAdd { get; set; }
        public AddToDictionary DictionaryAdd { get; set; }

        public void SetContentPropertyName(string contentPropertyName)
        {
            _contentPropertyName = contentPropertyName;
        }

        public void SetIsArray()
        {
            _isArray = true;
        }

        public void SetIsMarkupExtension()
        {
            _isMarkupExtension = true;
        }

        public void SetIsBindable()
        {
            _isBindable = true;
        }

        public void SetItemTypeName(string itemTypeName)
        {
            _itemTypeName = itemTypeName;
        }

        public void SetKeyTypeName(string keyTypeName)
        {
            _keyTypeName = keyTypeName;
        }

        public void AddMemberName(string shortName)
        {
            if(_memberNames == null)
                _memberNames = new Dictionary<string, string>();
            _memberNames.Add(shortName, FullName + "." + shortName);
        }

        public void AddEnumValue(string name, object value)
        {
            if (_enumValues == null)
                _enumValues = new Dictionary<string, object>();
            _enumValues.Add(name, value);
        }
    }

    internal delegate object Activator();
    internal delegate void AddToCollection(object instance, object item);
    internal delegate void AddToDictionary(object instance, object key, object item);
    internal delegate object Getter(object instance);
    internal delegate void Setter(object instance, object value);
}

#pragma warning restore 1591
