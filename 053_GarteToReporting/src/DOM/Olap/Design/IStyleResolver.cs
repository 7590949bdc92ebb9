/*
 * Resolves a style by name and maps a style name before that style is modified.
 */
namespace GarteTo.Reporting.DOM.Olap.Design
{
	internal interface IStyleResolver
	{
		Style ResolveStyle(string name);
		string BeforeStyleModifying(string _name);
	}
}
