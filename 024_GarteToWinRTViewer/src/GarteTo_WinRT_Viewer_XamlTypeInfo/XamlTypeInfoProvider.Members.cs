namespace GarteTo.WinRT.Viewer.GarteTo_WinRT_Viewer_XamlTypeInfo
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using Windows.UI.Xaml;
    using Windows.UI.Xaml.Markup;

    /// <summary>
    /// Hands the viewer's XAML types to the XAML parser of the application.
    /// </summary>
    public sealed class XamlMetaDataProvider : IXamlMetadataProvider
    {
        private XamlTypeInfoProvider _provider;

        /// <summary>
        /// Created on first request and kept, so later lookups through this provider reuse the same
        /// instance.
        /// </summary>
        private XamlTypeInfoProvider Provider
        {
            get
            {
                if (_provider == null)
                    _provider = new XamlTypeInfoProvider();
                return _provider;
            }
        }

        public IXamlType GetXamlType(Type type)
        {
            return Provider.GetXamlTypeByType(type);
        }

        public IXamlType GetXamlType(string fullName)
        {
            return Provider.GetXamlTypeByName(fullName);
        }

        public XmlnsDefinition[] GetXmlnsDefinitions()
        {
            // No XML namespace definitions are offered, so types are found only by Type or by full
            // name.
            return new XmlnsDefinition[0];
        }
    }

    /// <summary>
    /// The members of the types listed in CreateXamlType, found by name on the type: a property, or
    /// for an attached property the static Get and Set methods.
    /// </summary>
    internal partial class XamlTypeInfoProvider
    {
        private IXamlType CheckOtherMetadataProvidersForType(Type type)
        {
            if (_otherProviders == null)
                return null;
            // Providers are asked in list order, and Select is lazy, so the ones after the first
            // non-null answer are never asked.
            return _otherProviders.Select(p => p.GetXamlType(type)).FirstOrDefault(t => t != null);
        }

        private IXamlType CheckOtherMetadataProvidersForName(string typeName)
        {
            if (_otherProviders == null)
                return null;
            return _otherProviders.Select(p => p.GetXamlType(typeName)).FirstOrDefault(t => t != null);
        }

        /// <summary>
        /// "Namespace.Type.Member" gives the member of the type; an unknown one gives null.
        /// </summary>
        private IXamlMember CreateXamlMember(string longMemberName)
        {
            // The last dot splits type from member: "A.B.Panel.Width" gives type "A.B.Panel" and
            // member "Width". No dot, or only a leading one, gives null.
            int dot = longMemberName.LastIndexOf('.');
            if (dot <= 0)
                return null;
            var declaringType = GetXamlTypeByName(longMemberName.Substring(0, dot));
            if (declaringType == null)
                return null;
            string name = longMemberName.Substring(dot + 1);
            var type = declaringType.UnderlyingType;

            // Indexers are skipped because they need arguments. A plain property is tried before
            // the attached Get/Set pair, so it wins when a type has both.
            var property = type.GetRuntimeProperties().FirstOrDefault(p => p.Name == name && p.GetIndexParameters().Length == 0);
            if (property != null)
            {
                var member = new XamlMember(this, name, property.PropertyType);
                // A non-public get accessor leaves Getter null, so GetValue throws for this
                // member.
                if (property.GetMethod != null && property.GetMethod.IsPublic)
                    member.Getter = instance => property.GetValue(instance);
                if (property.SetMethod != null && property.SetMethod.IsPublic)
                    member.Setter = (instance, value) => property.SetValue(instance, value);
                else
                    member.SetIsReadOnly();
                return member;
            }

            // Attached form: a public static GetName(target) method. Its parameter type becomes
            // TargetType and its return type becomes the member type.
            var getMethod = type.GetRuntimeMethods().FirstOrDefault(m => m.IsStatic && m.IsPublic && m.Name == "Get" + name && m.GetParameters().Length == 1);
            if (getMethod != null)
            {
                var member = new XamlMember(this, name, getMethod.ReturnType);
                member.SetIsAttachable();
                member.TargetType = GetXamlTypeByType(getMethod.GetParameters()[0].ParameterType);
                // The methods are static, so Invoke gets a null target and the element goes in as
                // the first argument.
                member.Getter = instance => getMethod.Invoke(null, new[] { instance });
                // SetName(target, value) must take exactly two parameters. Without it the member
                // is read-only.
                var setMethod = type.GetRuntimeMethods().FirstOrDefault(m => m.IsStatic && m.IsPublic && m.Name == "Set" + name && m.GetParameters().Length == 2);
                if (setMethod != null)
                    member.Setter = (instance, value) => setMethod.Invoke(null, new[] { instance, value });
                else
                    member.SetIsReadOnly();
                return member;
            }
            return null;
        }
    }

    /// <summary>
    /// A member of a XAML type, read and written through the getter and setter it is given.
    /// </summary>
    internal class XamlMember : IXamlMember
    {
        private readonly XamlTypeInfoProvider _provider;
        private readonly string _name;
        private readonly Type _memberType;
        private bool _isAttachable;
        private bool _isReadOnly;

        public XamlMember(XamlTypeInfoProvider provider, string name, Type memberType)
        {
            _provider = provider;
            _name = name;
            _memberType = memberType;
        }

        public string Name
        {
            get { return _name; }
        }

        public IXamlType Type
        {
            // Resolved through the provider on every read rather than stored.
            get { return _provider.GetXamlTypeByType(_memberType); }
        }

        public IXamlType TargetType { get; set; }

        public bool IsAttachable
        {
            get { return _isAttachable; }
        }

        public bool IsDependencyProperty
        {
            // Always false, even for attached members.
            get { return false; }
        }

        public bool IsReadOnly
        {
            get { return _isReadOnly; }
        }

        public Getter Getter { get; set; }

        public Setter Setter { get; set; }

        public void SetIsAttachable()
        {
            _isAttachable = true;
        }

        public void SetIsReadOnly()
        {
            _isReadOnly = true;
        }

        public object GetValue(object instance)
        {
            // A member built without a getter throws here rather than returning null.
            if (Getter == null)
                throw new InvalidOperationException("GetValue");
            return Getter(instance);
        }

        public void SetValue(object instance, object value)
        {
            if (Setter == null)
                throw new InvalidOperationException("SetValue");
            Setter(instance, value);
        }
    }
}
