/*
 * Contract for validating and listing the properties that depend on a given source property.
 */
namespace GarteTo.Reporting.DOM
{
    interface IDepencyProperties
    {
        void ValidateDependencyProperties(string sourceProperty);
        
        string[] GetDependencyProperties(string sourceProperty);        
    }
}
