using System;

namespace GarteTo.Controls
{
	#region Usings
#if WINDOWS_PHONE
using System.Windows;
using System.Windows.Automation.Peers;
#else
using Windows.UI.Xaml;
using Windows.UI.Xaml.Automation.Peers;
#endif
	#endregion

	public class AccordionItem : Expander
	{
		public AccordionItem()
		{
			IsExpandedChanged += OnIsExpandedChanged;
		}

		private void OnIsExpandedChanged(object sender, EventArgs e)
		{
			AccordionItem accordionItem = (AccordionItem)sender;
			Accordion accordion = accordionItem.ParentAccordion;
			if (accordion == null)
				return;
			if (accordionItem.IsExpanded)
				accordion.OnAccordionItemSelected(accordionItem);
			else
				accordion.OnAccordionItemUnselected(accordionItem);
		}

		internal Accordion ParentAccordion { get; set; }

		protected override bool CanChangeIsExpanded(bool newValue)
		{
			if (ParentAccordion != null && !newValue && ((ParentAccordion.SelectionMode == AccordionSelectionMode.One && ParentAccordion.SelectedItem == this) || (ParentAccordion.SelectionMode == AccordionSelectionMode.OneOrMore && ParentAccordion.SelectedItems.Count == 1 && ParentAccordion.SelectedItems[0] == this)))
				return false;
			return true;
		}
	}
}
