/*
 * Translates between .NET types and COM variant type codes in either direction by a linear search
 * of one static table. Each scalar type has a twin entry for its one-dimensional array type, whose
 * code carries the VT_ARRAY flag. Lookups therefore match only the exact combined code or the
 * exact Type.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace GarteTo.Framework.Utilities
{
    public sealed class COMUtilities
    {
        #region methods
        /// <summary>
        /// Private, so the class, which holds only static members, cannot be instantiated.
        /// </summary>
        private COMUtilities()
        {
        }

        /// <summary>
        /// Returns the type of the first entry whose code equals the argument, or null when none
        /// does. Flags other than VT_ARRAY are not stripped, so VT_I4 | VT_BYREF finds nothing.
        /// </summary>
        public static Type GetType(VarEnum varEnum)
        {
            for (int i = 0; i < map.Length; i++)
            {
                if (map[i].varEnum == varEnum)
                    return map[i].type;
            }
            return null;
        }
        /// <summary>
        /// Matches only the exact types in the table. For example, typeof(int[]) gives VT_ARRAY |
        /// VT_I4, while typeof(char) or a type derived from a listed one falls through.
        /// </summary>
        public static VarEnum GetVarEnum(Type type)
        {
            for (int i = 0; i < map.Length; i++)
            {
                if (map[i].type == type)
                    return map[i].varEnum;
            }
            // VT_EMPTY also serves as the not-found result, since no table entry uses it.
            return VarEnum.VT_EMPTY;
        }
        #endregion

        #region struct
        struct VarEnum2Type
        {
            public Type type;
            public VarEnum varEnum;
            public VarEnum2Type(Type type, VarEnum varEnum)
            {
                this.type = type;
                this.varEnum = varEnum;
            }
        }
        /// <summary>
        /// Scalar entries come first and array entries second. Order would matter only if a code or
        /// type appeared twice, in which case the earlier entry would win.
        /// </summary>
        static VarEnum2Type[] map = 
            new VarEnum2Type[]
            {
                new VarEnum2Type(typeof(System.SByte), VarEnum.VT_I1),
                new VarEnum2Type(typeof(System.Int16), VarEnum.VT_I2),
                new VarEnum2Type(typeof(System.Int32), VarEnum.VT_I4),
                new VarEnum2Type(typeof(System.Int64), VarEnum.VT_I8),
                new VarEnum2Type(typeof(System.Byte), VarEnum.VT_UI1),
                new VarEnum2Type(typeof(System.UInt16), VarEnum.VT_UI2),
                new VarEnum2Type(typeof(System.UInt32), VarEnum.VT_UI4),
                new VarEnum2Type(typeof(System.UInt64), VarEnum.VT_UI8),
                new VarEnum2Type(typeof(System.Single), VarEnum.VT_R4),
                new VarEnum2Type(typeof(System.Double), VarEnum.VT_R8),
                new VarEnum2Type(typeof(System.Boolean), VarEnum.VT_BOOL),
                new VarEnum2Type(typeof(System.DateTime), VarEnum.VT_DATE),
                new VarEnum2Type(typeof(System.Decimal), VarEnum.VT_DECIMAL),
                new VarEnum2Type(typeof(System.String), VarEnum.VT_BSTR),

                new VarEnum2Type(typeof(System.SByte[]), VarEnum.VT_ARRAY | VarEnum.VT_I1),
                new VarEnum2Type(typeof(System.Int16[]), VarEnum.VT_ARRAY | VarEnum.VT_I2),
                new VarEnum2Type(typeof(System.Int32[]), VarEnum.VT_ARRAY | VarEnum.VT_I4),
                new VarEnum2Type(typeof(System.Int64[]), VarEnum.VT_ARRAY | VarEnum.VT_I8),
                new VarEnum2Type(typeof(System.Byte[]), VarEnum.VT_ARRAY | VarEnum.VT_UI1),
                new VarEnum2Type(typeof(System.UInt16[]), VarEnum.VT_ARRAY | VarEnum.VT_UI2),
                new VarEnum2Type(typeof(System.UInt32[]), VarEnum.VT_ARRAY | VarEnum.VT_UI4),
                new VarEnum2Type(typeof(System.UInt64[]), VarEnum.VT_ARRAY | VarEnum.VT_UI8),
                new VarEnum2Type(typeof(System.Single[]), VarEnum.VT_ARRAY | VarEnum.VT_R4),
                new VarEnum2Type(typeof(System.Double[]), VarEnum.VT_ARRAY | VarEnum.VT_R8),
                new VarEnum2Type(typeof(System.Boolean[]), VarEnum.VT_ARRAY | VarEnum.VT_BOOL),
                new VarEnum2Type(typeof(System.DateTime[]), VarEnum.VT_ARRAY | VarEnum.VT_DATE),
                new VarEnum2Type(typeof(System.Decimal[]), VarEnum.VT_ARRAY | VarEnum.VT_DECIMAL),
                new VarEnum2Type(typeof(System.String[]), VarEnum.VT_ARRAY | VarEnum.VT_BSTR),
            };
        #endregion
    }
}
