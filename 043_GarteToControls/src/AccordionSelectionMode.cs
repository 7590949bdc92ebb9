namespace GarteTo.Controls
{
	/// <summary>
	/// Specifies the currently selected item and, consequently, a possibility and characteristics of selection of an item in the Accordion control.
	/// </summary>
	public enum AccordionSelectionMode
	{
		/// <summary>
		/// Exactly one <see cref="AccordionItem" /> is selected.
		/// </summary>
		One,
		/// <summary>
		/// At least one <see cref="AccordionItem" /> is selected.
		/// </summary>
		OneOrMore,
		/// <summary>
		/// The only one <see cref="AccordionItem" /> may be selected.
		/// </summary>
		ZeroOrOne,
		/// <summary>
		/// A set of selected <see cref="AccordionItem" /> may contain all the items.
		/// </summary>
		ZeroOrMore
	}
}
