/*
 * Checks whether a name is unique and derives a unique name, optionally also avoiding a given list
 * of used names.
 */
using System.Collections.Generic;

namespace GarteTo.Reporting.Designer
{
    public interface IUniqueNameService
    {
        bool IsUnique(string name);
        string GetUniqueName(string name);
        string GetUniqueName(string name, IList<string> usedNames);
    }
}
