/*
 * Emits at run time, once per reflected property, a MetaProperty subclass whose GetValue, SetValue
 * and ShouldSerialize call that property's accessors through generated IL. GetMetaProperty first
 * checks a static table keyed by declaring type and property name. On a miss it defines the type
 * in the one dynamic module made by the static constructor, creates an instance with the
 * PropertyInfo so the base constructor reads the property's attributes, and caches it for later
 * calls.
 */
using System;
using System.Reflection;
using System.Reflection.Emit;
using System.Collections;

namespace GarteTo.Framework.Serialization
{
  [ExcludeDocumentation]
  public class MetaPropertyProvider
  {
    /// <summary>
    /// Maps "DeclaringType.FullName+PropertyName" to the MetaProperty made for it; entries are
    /// never removed.
    /// </summary>
    private static Hashtable metaProperties = new Hashtable();
    private static AssemblyBuilder assembly = null;
    private static ModuleBuilder module = null;
    /// <summary>
    /// Counter appended to every generated type name so names stay unique within the module, even
    /// when two declaring types share a short Name.
    /// </summary>
    private static int count = 0;

    #region Constructors

    static MetaPropertyProvider()
    {
      AppDomain currentDomain = System.Threading.Thread.GetDomain();
      AssemblyName assemblyName = new AssemblyName();
      assemblyName.Name = "DynamicMetaProperties";

      assembly = currentDomain.DefineDynamicAssembly(assemblyName, AssemblyBuilderAccess.Run);
      module = assembly.DefineDynamicModule("DynamicMetaProperties");
    }

    #endregion Constructors

    #region Methods

    private static void CreateConstructor(TypeBuilder type)
    {
      ConstructorBuilder constructor = type.DefineConstructor(
                MethodAttributes.Public,
                CallingConventions.Standard,
                new Type[] { typeof(PropertyInfo) });

      constructor.DefineParameter(1, ParameterAttributes.None, "info");

      ILGenerator generator = constructor.GetILGenerator();

      generator.Emit(OpCodes.Ldarg_0);
      generator.Emit(OpCodes.Ldarg_1);
      generator.Emit(OpCodes.Call, typeof(MetaProperty).GetConstructor(new Type[] { typeof(PropertyInfo) }));
      generator.Emit(OpCodes.Ret);
    }

    private static void CreateGetValue(TypeBuilder type, PropertyInfo property)
    {
      // FamANDAssem | Family combine to the bit value of Public, so with Virtual and no NewSlot
      // this overrides the public virtual GetValue of MetaProperty.
      MethodBuilder method = type.DefineMethod("GetValue",
        MethodAttributes.FamANDAssem | MethodAttributes.Family | MethodAttributes.Virtual,
        typeof(object), new Type[] { typeof(object) });

      method.DefineParameter(1, ParameterAttributes.None, "obj");
      ILGenerator generator = method.GetILGenerator();

      generator.Emit(OpCodes.Ldarg_1);
      // Casts the untyped target to the declaring type and then calls the getter; value-type
      // results are boxed so they fit the object return type.
      generator.Emit(OpCodes.Castclass, property.DeclaringType);
      generator.EmitCall(OpCodes.Callvirt, property.GetGetMethod(), null);

      if (property.PropertyType.IsValueType)
      {
        generator.Emit(OpCodes.Box, property.PropertyType);
      }

      generator.Emit(OpCodes.Ret);
    }

    private static void CreateSetValue(TypeBuilder type, PropertyInfo property)
    {
      MethodBuilder method = type.DefineMethod("SetValue",
        MethodAttributes.FamANDAssem | MethodAttributes.Family | MethodAttributes.Virtual,
        null, new Type[] { typeof(object), typeof(object) });

      method.DefineParameter(1, ParameterAttributes.None, "obj");
      method.DefineParameter(2, ParameterAttributes.None, "value");

      ILGenerator generator = method.GetILGenerator();

      generator.Emit(OpCodes.Ldarg_1);
      generator.Emit(OpCodes.Castclass, property.DeclaringType);
      generator.Emit(OpCodes.Ldarg_2);

      // Value types are unboxed and copied, so a boxed value of another type throws
      // InvalidCastException; reference values pass through isinst, so one of the wrong type
      // reaches the setter as null.
      if (property.PropertyType.IsValueType)
      {
        generator.Emit(OpCodes.Unbox, property.PropertyType);
        generator.Emit(OpCodes.Ldobj, property.PropertyType);
      }
      else
      {
        generator.Emit(OpCodes.Isinst, property.PropertyType);
      }

      generator.EmitCall(OpCodes.Callvirt, property.GetSetMethod(), null);
      generator.Emit(OpCodes.Ret);
    }

    private static void CreateShouldSerialize(TypeBuilder type, PropertyInfo property)
    {
      // Emitted only if the declaring type has a public method named ShouldSerialize plus the
      // property name; NeedSerialize does the same lookup before calling ShouldSerialize, so the
      // throwing base version is not reached from there.
      MethodInfo shouldSerializeMethod = property.DeclaringType.GetMethod("ShouldSerialize" + property.Name);
      if (shouldSerializeMethod != null)
      {
        MethodBuilder method = type.DefineMethod("ShouldSerialize",
          MethodAttributes.FamANDAssem | MethodAttributes.Family | MethodAttributes.Virtual,
          typeof(bool), new Type[] { typeof(object) });

        method.DefineParameter(1, ParameterAttributes.None, "obj");
        ILGenerator generator = method.GetILGenerator();
                                                        
        generator.Emit(OpCodes.Ldarg_1);
        generator.Emit(OpCodes.Castclass, property.DeclaringType);
        generator.EmitCall(OpCodes.Callvirt, shouldSerializeMethod, null);
        generator.Emit(OpCodes.Ret);
      }
    }

    private static Type CreateMetaPropertyType(PropertyInfo property, string typeName)
    {
      TypeBuilder metapropertyType = module.DefineType(typeName,
        TypeAttributes.Public, typeof(MetaProperty), PackingSize.Unspecified);

      CreateConstructor(metapropertyType);
      // A property without a getter or setter keeps the base GetValue or SetValue, which throws
      // NotSupportedException.
      if (property.CanRead)
      {
        CreateGetValue(metapropertyType, property);
      }
      if (property.CanWrite)
      {
        CreateSetValue(metapropertyType, property);
      }

      CreateShouldSerialize(metapropertyType, property);
      return metapropertyType.CreateType();
    }

    public static MetaProperty GetMetaProperty(PropertyInfo property)
    {
      // For example, property Width on My.Shape gets the key "My.Shape+Width" and, if it is the
      // third miss so far, the type name "Dynamic.ShapeWidthMetaProperty3".
      string propertyName = property.DeclaringType.FullName + "+" + property.Name;
      MetaProperty metaProperty = (MetaProperty)metaProperties[propertyName];

      if (metaProperty == null)
      {
        count++;
        Type t = CreateMetaPropertyType(property, "Dynamic." + property.DeclaringType.Name + property.Name + "MetaProperty" + count.ToString());

        metaProperty = (MetaProperty)Activator.CreateInstance(t, new object[] { property });
        metaProperties.Add(propertyName, metaProperty);
      }

      return metaProperty;
    }

    #endregion Methods
  }
}
