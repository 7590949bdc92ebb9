/*
 * Offers the types held in a registry field of the property type, instead of scanning the assembly
 * for subclasses.
 */
using System;
using System.Collections;
using System.Reflection;
using GarteTo.Framework.Utilities;

namespace GarteTo.Framework.Utilities
{
    public class RegisterTypeEditor : FactoryTypeEditor
    {
        protected override ArrayList GetList(Type t)
        {
            ArrayList myTypes = new ArrayList();

            if (!t.IsAbstract)
                myTypes.Add(t);

            // The property type must declare a private static field named "_drawStyleTypeList"
            // holding an IList; otherwise GetField returns null and this line throws.
            IList list = t.GetField("_drawStyleTypeList", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null) as IList;

            // The result is a copy of the registered list alone.
            myTypes = new ArrayList(list);
            return myTypes;
        }
    }
}
