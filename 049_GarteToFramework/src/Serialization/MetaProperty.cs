using System;
using System.ComponentModel;
using System.Reflection;
using GarteTo.Framework.Utilities;

namespace GarteTo.Framework.Serialization
{
  /// <summary>
  /// Base for per-property accessors. GetValue, SetValue and ShouldSerialize throw
  /// NotSupportedException here. MetaPropertyProvider emits a subclass for each property that
  /// overrides whichever of them the property supports.
  /// </summary>
  [ExcludeDocumentation]
  public abstract class MetaProperty
  {
    #region Variables
    // -------------------------------------------------------------------------
    private static UnknownTypeSerializer unknownTypeSerializer = new UnknownTypeSerializer();

    private XSerializer  serializer = null;
    private PropertyInfo propertyInfo = null;
    private string       name;
    private ReferencePersistMode referenceMode;

    private bool         hasDefaultValue = false;
    private object       defaultValue;

    private bool         hasShouldSerializeMethod = false;
    private MethodInfo   shouldSerializeMethod;
    
    private TypeConverter converter;
    
    
    #endregion Variables
  
    #region Constructors and Destructor
    /// <summary>
    /// Initializes static members of the MetaProperty class.
    /// </summary>
    static MetaProperty()
    {
      // The static constructor runs once, so the handler is attached once per domain. It answers
      // resolution requests from assemblies already loaded and matched by exact full name, which
      // includes assemblies that exist only in memory.
      AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(AssemblyResolve);
    }

    /// <summary>
    /// Initializes a new instance of the MetaProperty class.
    /// </summary>
    /// <param name="info"></param>
    public MetaProperty(PropertyInfo info)
    // --------------------------------------------------------------------------
    {
      this.propertyInfo = info;

      XSerializableAttribute serializationAttribute = (XSerializableAttribute)Attribute.GetCustomAttribute(this.propertyInfo, typeof(XSerializableAttribute));
      if(serializationAttribute != null)
      {
        this.referenceMode = serializationAttribute.ReferenceMode;
      }
      else
      {
        // Without the attribute the mode is whatever a parameterless XSerializableAttribute holds,
        // which is the enum's default value.
        this.referenceMode = new XSerializableAttribute().ReferenceMode;
      }

      XSerializerAttribute serializerAttribute = (XSerializerAttribute)Attribute.GetCustomAttribute(this.propertyInfo, typeof(XSerializerAttribute));
      // An explicit XSerializer attribute wins. Properties typed object get the shared
      // unknown-type serializer, and any other property leaves Serializer null.
      if (serializerAttribute != null)
      {
        serializer = serializerAttribute.Serializer;
      }
      else if(propertyInfo.PropertyType == typeof(object))
      {
        serializer = unknownTypeSerializer;        
      }

      this.name = this.propertyInfo.Name;

      // Default value
      DefaultValueAttribute defautlValueAttribute = (DefaultValueAttribute)Attribute.GetCustomAttribute(this.propertyInfo, typeof(DefaultValueAttribute));
      // NeedSerialize compares this value with object.Equals, so the boxed type must match the
      // property type exactly. For example, DefaultValue(0) on a double property never equals 0.0.
      if(defautlValueAttribute != null)
      {
        this.hasDefaultValue = true;
        this.defaultValue    = defautlValueAttribute.Value;
      }
      else
      {
        this.hasDefaultValue = false;
      }   

      // Should serialize method
      MethodInfo shouldSerializeMethod = this.propertyInfo.DeclaringType.GetMethod("ShouldSerialize" + this.propertyInfo.Name);
      // GetMethod(string) finds only public methods, and it throws AmbiguousMatchException when
      // ShouldSerializeX is overloaded.
      if(shouldSerializeMethod != null)
      {
        this.hasShouldSerializeMethod = true;
        this.shouldSerializeMethod = shouldSerializeMethod;
      }
      else
      {
        this.hasShouldSerializeMethod = false;
      }

      converter = TypeDescriptor.GetConverter(propertyInfo.PropertyType);
    }
    #endregion Constructors and Destructor

    #region Properties
    // -------------------------------------------------------------------------
    /// <summary>
    /// Gets a <see cref="XSerializer"/> to use to serialize the property.
    /// </summary>
    /// <value>
    /// A <see cref="XSerializer"/> to use to serialize the property.
    /// </value>
    public XSerializer Serializer
    {
      get { return this.serializer; }
    }

    /// <summary>
    /// Gets the property descriptor's value.
    /// </summary>
    /// <value>
    /// A <see cref="System.Reflection.PropertyInfo"/> with the value
    /// of the property descriptor's value.
    /// </value>
    public PropertyInfo PropertyInfo
    {
      get { return this.propertyInfo; }
    }

    /// <summary>
    /// Gets the name of the property.
    /// </summary>
    /// <value>
    /// A <see cref="System.String"/> with the name of the property.
    /// </value>
    public string Name
    {
      get { return this.name; }
    }

    public ReferencePersistMode ReferenceMode
    {
      get { return referenceMode; }
    }

    private bool HasDefaultValue
    {
      get { return this.hasDefaultValue; }
    }

    private object DefaultValue
    {
      get { return this.defaultValue; }
    }

    private bool HasShouldSerializeMethod
    {
      get { return this.hasShouldSerializeMethod; }
    }

    private MethodInfo ShouldSerializeMethod
    {
      get { return this.shouldSerializeMethod; }
    }

    public TypeConverter Converter
    {
      get { return converter; }
    }
    
    #endregion Properties
    
    #region Methods

    
    // -------------------------------------------------------------------------
    /// <summary>
    /// Indicates whether a component should be serialized.
    /// </summary>
    /// <param name="obj">Object to shouold serialize.</param>
    /// <returns>true if the field or property should be serialized.</returns>
    public virtual bool ShouldSerialize(object obj)
    {
      throw new NotSupportedException();
    }

    /// <summary>
    /// A DefaultValue attribute takes precedence: when one is present the ShouldSerialize method is
    /// never consulted. Without either, the property is always written.
    /// </summary>
    public bool NeedSerialize(object obj)
    {
      if(hasDefaultValue)
      {
        return !object.Equals(this.GetValue(obj), defaultValue);
      }
      else
      {
        return (!HasShouldSerializeMethod || ShouldSerialize(obj));
      }
    }

    /// <summary>
    /// Sets the current value of the property on a component.
    /// </summary>
    /// <param name="obj">The component with the property value that is to be set. </param>
    /// <param name="value">The new value</param>
    public virtual void SetValue(object obj, object value)
    {
      throw new NotSupportedException();
    }

    public virtual object GetValue(object obj)
    {
      throw new NotSupportedException();
    }
    #endregion Methods

    #region Static methods

    /// <summary>
    /// Returning null leaves the runtime to report the failed load as usual.
    /// </summary>
    private static Assembly AssemblyResolve(object sender, ResolveEventArgs args)
    {
      foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
      {
        if (assembly.FullName == args.Name)
        {
          return assembly;
        }
      }
      return null;
    }

    #endregion
  }
}
