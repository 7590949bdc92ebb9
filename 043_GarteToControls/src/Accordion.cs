/*
 * An ItemsControl that shows its entries as expandable AccordionItem containers and keeps four
 * views of the selection in step: SelectedItem, SelectedIndex, SelectedItems and SelectedIndices.
 * A change can start in any of them: a property callback, a collection handler, or a container
 * reporting through OnAccordionItemSelected or OnAccordionItemUnselected. Each change is routed
 * into SelectItem, UnselectItem or ChangeSelectedIndex, which expand or collapse containers and
 * update the other views. SelectionMode decides whether the selection may be empty and whether it
 * may hold more than one entry, and the callbacks revert or replace values that break those rules.
 * Shared boolean flags and nesting counters stop these paths from reacting to the control's own
 * writes, and changes to Items shift stored indices so they keep naming the same entries.
 */
using GarteTo.Controls.Licensing;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Threading;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Data;
using GarteTo.WinRT.Framework.Licensing;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

namespace GarteTo.Controls
{
	/// <summary>
	/// The template part is an optional Grid; OnApplyTemplate only hands it to
	/// TrialHelper.SetTrialMode when the license is a trial.
	/// </summary>
	[LicenseOption("Win8UIControls")]
	[TemplatePart(Name = LayoutRootName, Type = typeof(Grid))]
	public class Accordion : ItemsControl
	{
		#region Private members.

		/// <summary>
		/// OnItemsChanged(object) passes Items and the typed OnItemsChanged overload to this
		/// helper's Redirect, so item changes reach the typed handler below.
		/// </summary>
		private readonly ItemsChangedHelper itemsChangedHelper = new ItemsChangedHelper();

		private const string LayoutRootName = "LayoutRoot";
		/// <summary>
		/// Static and shared by every Accordion instance; the constructor passes it with
		/// licenseInfo to TrialHelper.ValidateLicense.
		/// </summary>
		private static readonly object licenseSyncObject = new object();
		/// <summary>
		/// Passed by ref to ValidateLicense in the constructor and dereferenced in OnApplyTemplate,
		/// so it must hold a value before any template is applied.
		/// </summary>
		private static GarteToLicenseInfo licenseInfo;

		/// <summary>
		/// These two flags are true only inside the private setters of SelectedItems and
		/// SelectedIndices; the property callbacks restore the old list and throw when they are
		/// false, so outside code cannot replace the collections.
		/// </summary>
		private bool isAllowedToWriteSelectedItems;
		private bool isAllowedToWriteSelectedIndices;

		/// <summary>
		/// These two flags are raised while the control edits the collections itself. The
		/// collection handlers return at once while they are set, and so does the SelectedIndex
		/// callback for the indices flag, so internal index shifts are not taken for user
		/// selection.
		/// </summary>
		private bool isIgnoringSelectedIndicesChanges;
		private bool isIgnoringSelectedItemsChanges;
		/// <summary>
		/// These two flags are true while a collection handler runs. SelectItem and UnselectItem
		/// throw if they would edit that same collection again from inside its own handler.
		/// </summary>
		private bool isInSelectedItemsCollectionChanged;
		private bool isInSelectedIndicesCollectionChanged;

		/// <summary>
		/// Only used as the target for trial-mode display.
		/// </summary>
		private Grid layoutRoot;

		/// <summary>
		/// Indicates the nesting level of nested selections on SelectedItem.
		/// </summary>
		private int selectedItemNestedLevel;

		/// <summary>
		/// Indicates the nesting level of nested selections on SelectedIndex.
		/// </summary>
		private int selectedIndexNestedLevel;

		#endregion
		#region Public constructors.

		/// <summary>
		/// Initializes a new instance of the <see cref="Accordion"/> class. 
		/// </summary>
		public Accordion()
		{
			// The default style key makes the control pick up the Accordion style from the theme
			// resources.
			DefaultStyleKey = typeof(Accordion);
			// License validation runs first, before any helper or collection exists.
			TrialHelper.ValidateLicense(typeof(Accordion), licenseSyncObject, ref licenseInfo);

			ItemsControlHelper = new ItemsControlHelper(this);
			// Each instance gets its own collections, because the registered metadata default for
			// both properties is null. They are assigned through the private setters, the only
			// writes the property callbacks accept, and their change handlers turn edits by user
			// code into selection changes.
			ObservableCollection<object> selectedItems = new ObservableCollection<object>();
			ObservableCollection<int> selectedIndices = new ObservableCollection<int>();
			SelectedItems = selectedItems;
			SelectedIndices = selectedIndices;
			selectedItems.CollectionChanged += OnSelectedItemsCollectionChanged;
			selectedIndices.CollectionChanged += OnSelectedIndicesCollectionChanged;
			Interaction = new InteractionHelper(this);
		}

		#endregion
		#region Public properties.

		internal bool IsResizing { get; private set; }

		/// <summary>
		/// Only used by UpdateVisualState.
		/// </summary>
		private InteractionHelper Interaction { get; set; }

		internal ItemsControlHelper ItemsControlHelper { get; private set; }

		/// <summary>
		/// Invoked whenever application code or internal processes (such as a rebuilding layout pass) call
		/// ApplyTemplate. In simplest terms, this means the method
		/// is called just before a UI element displays in an application.
		/// </summary>
		protected override void OnApplyTemplate()
		{
			// The helper is called before the base implementation and before the template part is
			// looked up.
			ItemsControlHelper.OnApplyTemplate();
			base.OnApplyTemplate();
			// The cast gives null when the template has no element of that name or it is not a
			// Grid.
			layoutRoot = GetTemplateChild(LayoutRootName) as Grid;

			if (licenseInfo.IsTrial)
			{
				TrialHelper.SetTrialMode(this, layoutRoot);
			}
		}

		#endregion

		#region SelectionMode

		/// <summary>
		/// Gets or sets a value that indicates the strategy that the Accordion 
		/// uses when selecting multiple items.
		/// </summary>
		public AccordionSelectionMode SelectionMode
		{
			get { return (AccordionSelectionMode)GetValue(SelectionModeProperty); }
			set { SetValue(SelectionModeProperty, value); }
		}

		/// <summary>
		/// Enforces the new mode on the current selection. A mode that needs at least one selection
		/// selects Items[0] when nothing is selected. A mode that allows at most one unselects
		/// every index except SelectedIndex. Example: switching to One with SelectedIndices {0, 2}
		/// and SelectedIndex 2 calls UnselectItem(0, null), which collapses item 0 if it is an
		/// expanded AccordionItem, or else removes it from both collections.
		/// </summary>
		private static void OnSelectionModePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			Accordion accordion = (Accordion)d;
			if (accordion.IsMinimumOneSelected && accordion.GetValue(SelectedItemProperty) == null && accordion.Items.Count > 0)
			{
				accordion.SetValue(SelectedItemProperty, accordion.Items[0]);
			}
			if (accordion.IsMaximumOneSelected && accordion.SelectedIndices.Count > 1)
			{
				// A copy is iterated because UnselectItem removes entries from SelectedIndices.
				List<int> indices = accordion.SelectedIndices.ToList();
				foreach (int selectedIndex in indices)
				{
					if (selectedIndex != accordion.SelectedIndex)
					{
						accordion.UnselectItem(selectedIndex, null);
					}
				}
			}
		}

		/// <summary>
		/// True for One and OneOrMore: while Items is not empty, the selection may not become null
		/// or -1.
		/// </summary>
		private bool IsMinimumOneSelected
		{
			get { return SelectionMode == AccordionSelectionMode.One || SelectionMode == AccordionSelectionMode.OneOrMore; }
		}

		/// <summary>
		/// True for One and ZeroOrOne: ChangeSelectedIndex collapses the previous item, and the
		/// collection handlers reject a second entry.
		/// </summary>
		private bool IsMaximumOneSelected
		{
			get { return SelectionMode == AccordionSelectionMode.One || SelectionMode == AccordionSelectionMode.ZeroOrOne; }
		}

		#endregion 
		#region SelectedItem

		/// <summary>
		/// Gets or sets the selected item.
		/// </summary>
		public object SelectedItem
		{
			get { return GetValue(SelectedItemProperty); }
			set { SetValue(SelectedItemProperty, value); }
		}

		/// <summary>
		/// Validates a new SelectedItem, resolves its index and raises SelectionChanged. Writes
		/// made while selectedItemNestedLevel is above zero are accepted without syncing or raising
		/// the event.
		/// </summary>
		private static void OnSelectedItemPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			Accordion accordion = (Accordion)d;
			object oldValue = e.OldValue;
			object newValue = e.NewValue;
			// SelectionChangedEventArgs takes lists, so a null value becomes an empty array.
			object[] newItems = newValue == null ? new object[0] : new[] { newValue };
			object[] oldItems = oldValue == null ? new object[0] : new[] { oldValue };

			// A value that Equals the old one only raises the event; the index and the collections
			// stay as they are.
			if (oldValue != null && oldValue.Equals(newValue))
			{
				accordion.OnSelectedItemChanged(new SelectionChangedEventArgs(oldItems, newItems));
				return;
			}

			// An invalid value is written back to the old one. The nesting counter makes the
			// nested callback skip index syncing and the event, so the rejected write leaves no
			// trace.
			if (!accordion.IsValidItemForSelection(newValue))
			{
				accordion.selectedItemNestedLevel++;
				accordion.SetValue(SelectedItemProperty, oldValue);
				accordion.selectedItemNestedLevel--;
				return;
			}

			if (accordion.selectedItemNestedLevel == 0)
			{
				int newItemIndex;
				
				if (newValue == null)
				{
					accordion.SelectedIndex = -1;
				}
				else
				{
					// The current SelectedIndex is kept when it already points at an equal item,
					// which matters when Items contains duplicates.
					newItemIndex = accordion.SelectedIndex;
					if (newItemIndex < 0 || newItemIndex > accordion.Items.Count || !newValue.Equals(accordion.Items[newItemIndex]))
					{
						// An already selected index holding an equal item is preferred over the
						// first match from IndexOf. Example: Items [a, b, a], SelectedIndices {2},
						// SelectedIndex 1 and SelectedItem set to a; index 2 is chosen rather than
						// 0.
						IEnumerable<int> indexes = accordion.SelectedIndices.Where(i => i >= 0 && i < accordion.Items.Count && newValue.Equals(accordion.Items[i]));
						newItemIndex = indexes.Count() > 0 ? indexes.First() : accordion.Items.IndexOf(newValue);
					}

					// Setting the index runs its callback, which expands or collapses containers
					// through ChangeSelectedIndex.
					accordion.SelectedIndex = newItemIndex;
				}
				accordion.OnSelectedItemChanged(new SelectionChangedEventArgs(oldItems, newItems));
			}
		}

		/// <summary>
		/// Null is valid only when the mode allows an empty selection or Items is empty. Any other
		/// value must be an entry of Items, compared by Equals.
		/// </summary>
		private bool IsValidItemForSelection(object newValue)
		{
			if (newValue == null)
			{
				return !IsMinimumOneSelected || Items.Count == 0;
			}
			return Items.OfType<object>().Contains(newValue);
		}

		#endregion 
		#region SelectedIndex

		/// <summary>
		/// Gets or sets the index of the selected item.
		/// </summary>
		public int SelectedIndex
		{
			get { return (int)GetValue(SelectedIndexProperty); }
			set { SetValue(SelectedIndexProperty, value); }
		}

		/// <summary>
		/// Validates a new SelectedIndex, then syncs SelectedItem and the containers. The callback
		/// does nothing while internal code is shifting indices.
		/// </summary>
		private static void OnSelectedIndexPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			Accordion accordion = (Accordion)d;
			int oldIndex = (int)e.OldValue;
			int newIndex = (int)e.NewValue;
			if (accordion.isIgnoringSelectedIndicesChanges)
			{
				return;
			}

			// An invalid index is replaced. If the old index is still valid it is restored under
			// the nesting counter, so nothing else changes. Otherwise a proposed candidate is
			// written, and that nested write goes through this callback at level zero and performs
			// the full sync. Example: mode One, three items, old -1, new 5; both are invalid, so
			// ProposeSelectedIndexCandidate(5) gives the first other selected index, or 0.
			if (!accordion.IsValidIndexForSelection(newIndex))
			{
				if (accordion.IsValidIndexForSelection(oldIndex))
				{
					accordion.selectedIndexNestedLevel++;
					accordion.SetValue(SelectedIndexProperty, oldIndex);
					accordion.selectedIndexNestedLevel--;
				}
				else
				{
					accordion.SetValue(SelectedIndexProperty, accordion.ProposeSelectedIndexCandidate(newIndex));
				}
				return;
			}
			if (accordion.selectedIndexNestedLevel == 0)
			{
				// ElementAtOrDefault gives null for -1. SelectedItem's callback then finds
				// SelectedIndex already naming that item, so apart from raising SelectionChanged
				// it does not move the index.
				accordion.SelectedItem = accordion.Items.ElementAtOrDefault(newIndex);
				accordion.ChangeSelectedIndex(oldIndex, newIndex);
			}
		}

		/// <summary>
		/// -1 follows the same rule as a null SelectedItem. Any other value must lie in
		/// 0..Items.Count-1, so values such as -2 are always invalid.
		/// </summary>
		private bool IsValidIndexForSelection(int newValue)
		{
			if (newValue == -1)
			{
				return !IsMinimumOneSelected || Items.Count == 0;
			}
			return (newValue >= 0 && newValue < Items.Count);
		}

		#endregion 
		#region SelectedItems

		/// <summary>
		/// Gets a collection of the selected items.
		/// </summary>
		public IList SelectedItems
		{
			get { return GetValue(SelectedItemsProperty) as IList; }
			private set
			{
				isAllowedToWriteSelectedItems = true;
				SetValue(SelectedItemsProperty, value);
				isAllowedToWriteSelectedItems = false;
			}
		}

		/// <summary>
		/// Runs for every write of the property. A write that did not come through the private
		/// setter is undone by writing the old list through the setter, and the callback then
		/// throws.
		/// </summary>
		private static void OnSelectedItemsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			Accordion accordion = (Accordion)d;
			if (!accordion.isAllowedToWriteSelectedItems)
			{
				accordion.SelectedItems = e.OldValue as IList;
				throw new InvalidOperationException("Invalide write");
			}
		}

		#endregion
		#region SelectedIndices

		/// <summary>
		/// Gets a collection of indices of selected items.
		/// </summary>
		public IList<int> SelectedIndices
		{
			get { return GetValue(SelectedIndicesProperty) as IList<int>; }
			private set
			{
				isAllowedToWriteSelectedIndices = true;
				SetValue(SelectedIndicesProperty, value);
				isAllowedToWriteSelectedIndices = false;
			}
		}

		/// <summary>
		/// Same guard as OnSelectedItemsChanged, for the index collection.
		/// </summary>
		private static void OnSelectedIndicesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			Accordion accordion = (Accordion)d;
			if (!accordion.isAllowedToWriteSelectedIndices)
			{
				accordion.SelectedIndices = e.OldValue as IList<int>;
				throw new InvalidOperationException("Invalide write");
			}
		}

		#endregion

		#region ItemContainerStyle

		/// <summary>
		/// Called when the value of the ItemContainerStyle property changes.
		/// </summary>
		/// <param name="oldItemContainerStyle">The old <see cref="P:Windows.UI.Xaml.Controls.ItemsControl.ItemContainerStyle"/> value.</param>
		/// <param name="newItemContainerStyle">The new <see cref="P:Windows.UI.Xaml.Controls.ItemsControl.ItemContainerStyle"/> value.</param>
		protected override void OnItemContainerStyleChanged(Style oldItemContainerStyle, Style newItemContainerStyle)
		{
			base.OnItemContainerStyleChanged(oldItemContainerStyle, newItemContainerStyle);
			// The new style is passed on to ItemsControlHelper after the base handling.
			ItemsControlHelper.UpdateItemContainerStyle(newItemContainerStyle);
		}

		#endregion 
		#region Events
		#region SelectionChanged

		private SelectionChangedEventHandler selectionChanged;

		/// <summary>
		/// Occurs when the <see cref="SelectedItem"/> value is changed.
		/// </summary>
		public event SelectionChangedEventHandler SelectionChanged
		{
			// Lock-free add: if another thread replaced the delegate between the read and
			// CompareExchange, the loop retries with the new value. The remove accessor and
			// SelectedItemsChanged use the same pattern.
			add
			{
				SelectionChangedEventHandler oldHandler;
				SelectionChangedEventHandler currentHandler = selectionChanged;
				do
				{
					oldHandler = currentHandler;
					SelectionChangedEventHandler newHandler = (SelectionChangedEventHandler)Delegate.Combine(oldHandler, value);
					currentHandler = Interlocked.CompareExchange<SelectionChangedEventHandler>(ref selectionChanged, newHandler, oldHandler);
				} while (currentHandler != oldHandler);
			}

			remove
			{
				SelectionChangedEventHandler oldHandler;
				SelectionChangedEventHandler currentHandler = selectionChanged;
				do
				{
					oldHandler = currentHandler;
					SelectionChangedEventHandler newHandler = (SelectionChangedEventHandler)Delegate.Remove(oldHandler, value);
					currentHandler = Interlocked.CompareExchange<SelectionChangedEventHandler>(ref selectionChanged, newHandler, oldHandler);
				} while (currentHandler != oldHandler);
			}
		}

		#endregion
		#region SelectedItemsChanged

		/// <summary>
		/// Backs SelectedItemsChanged. It is raised only after OnSelectedItemsCollectionChanged has
		/// accepted an edit, not for edits made while the control ignores changes.
		/// </summary>
		private NotifyCollectionChangedEventHandler collectionChanged;

		/// <summary>
		/// Occurs when selected items were changed (not for edit).
		/// </summary>
		public event NotifyCollectionChangedEventHandler SelectedItemsChanged
		{
			add
			{
				NotifyCollectionChangedEventHandler oldHandler;
				NotifyCollectionChangedEventHandler currentHandler = collectionChanged;
				do
				{
					oldHandler = currentHandler;
					NotifyCollectionChangedEventHandler newHandler = (NotifyCollectionChangedEventHandler)Delegate.Combine(oldHandler, value);
					currentHandler = Interlocked.CompareExchange<NotifyCollectionChangedEventHandler>(ref collectionChanged, newHandler, oldHandler);
				} while (currentHandler != oldHandler);
			}

			remove
			{
				NotifyCollectionChangedEventHandler oldHandler;
				NotifyCollectionChangedEventHandler currentHandler = collectionChanged;
				do
				{
					oldHandler = currentHandler;
					NotifyCollectionChangedEventHandler newHandler = (NotifyCollectionChangedEventHandler)Delegate.Remove(oldHandler, value);
					currentHandler = Interlocked.CompareExchange<NotifyCollectionChangedEventHandler>(ref collectionChanged, newHandler, oldHandler);
				} while (currentHandler != oldHandler);
			}
		}

		#endregion 
		#endregion [events]
		#region Protected methods.

		/// <summary>
		/// Creates the element that is used to display a given item.
		/// </summary>
		/// <returns>
		/// The element that is used to display the given item.
		/// </returns>
		protected override DependencyObject GetContainerForItemOverride()
		{
			// Entries that are not AccordionItem objects get a new AccordionItem as their
			// container.
			return new AccordionItem();
		}

		/// <summary>
		/// Determines whether the specified item is (or is eligible to be) its own container.
		/// </summary>
		/// <param name="item">The item to check.</param>
		/// <returns>
		/// <c>true</c> if the item is (or is eligible to be) its own container;otherwise,<c>false</c>.
		/// </returns>
		protected override bool IsItemItsOwnContainerOverride(object item)
		{
			// AccordionItem entries act as their own containers. GetItem and
			// UpdateAccordionItemsSelection depend on this, since they cast entries of Items
			// directly.
			return item is AccordionItem;
		}

		/// <summary>
		/// Prepares the specified element to display the specified item.
		/// </summary>
		/// <param name="element">The element to access.</param>
		/// <param name="item">The item to access.</param>
		protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
		{
			AccordionItem accordionItem = element as AccordionItem;
			if (accordionItem != null)
			{
				//store AccordionItem data templates
				DataTemplate itemTemplate = accordionItem.ContentTemplate;

				//call base method
				base.PrepareContainerForItemOverride(element, item);
				// The base call and the helper may overwrite ContentTemplate, which is why it was
				// captured above.
				ItemsControlHelper.PrepareContainerForItemOverride(accordionItem, ItemContainerStyle);

				//restore Data templates values after PrepareContainerForItemOverride (where DataTemplate can be <null> erased)
				DataTemplate oldTemplate = accordionItem.ContentTemplate;
				// The template the container had before preparation wins; the one the base call
				// produced is kept in oldTemplate for the DisplayMemberPath case below.
				accordionItem.ContentTemplate = itemTemplate;

				//if expander's ContentTemplate is <null> bind it to the accordion.ContentTemplate
				if (accordionItem.ContentTemplate == null)
				{
					// A container without its own content template follows this control's
					// ContentTemplate property one-way.
					accordionItem.SetBinding(
						ContentControl.ContentTemplateProperty,
						new Binding()
						{
							Path = new PropertyPath("ContentTemplate"),
							Source = this,
							Mode = BindingMode.OneWay
						});
				}

				//if expander's HeaderTemplate is <null> bind it to the accordion.ItemTemplate
				if (accordionItem.HeaderTemplate == null)
				{
					// A header without a template follows the accordion's ItemTemplate one-way.
					accordionItem.SetBinding(
						Expander.HeaderTemplateProperty,
						new Binding()
						{
							Path = new PropertyPath("ItemTemplate"),
							Source = this,
							Mode = BindingMode.OneWay
						});
				}

				// When DisplayMemberPath is set and the base call produced a template, that
				// template fills any content or header template that is still null.
				if (oldTemplate != null && !string.IsNullOrEmpty(DisplayMemberPath))
				{
					if (accordionItem.ContentTemplate == null)
					{
						accordionItem.ContentTemplate = oldTemplate;
					}
					if (accordionItem.HeaderTemplate == null)
					{
						accordionItem.HeaderTemplate = oldTemplate;
					}
				}

				// Link back to this accordion, cleared again in ClearContainerForItemOverride.
				accordionItem.ParentAccordion = this;

				//Ensure right appearence (Expanded or Collapsed)
				int itemIndex = GetIndex(accordionItem);

				// An index already in SelectedIndices expands the container, so a selection made
				// before the container existed becomes visible.
				if (!accordionItem.IsExpanded && SelectedIndices.Contains(itemIndex))
				{
					accordionItem.IsExpanded = true;
				}

				// An expanded container makes its item the SelectedItem, and the item and its
				// index are then added to the collections if they are missing.
				if (accordionItem.IsExpanded)
				{
					SelectedItem = item;
				}

				if (accordionItem.IsExpanded)
				{
					if (!SelectedItems.OfType<object>().Contains(item))
					{
						SelectedItems.Add(item);
					}

					if (!SelectedIndices.Contains(itemIndex))
					{
						SelectedIndices.Add(itemIndex);
					}
				}
			}
			else
			{
				// Containers of any other type only get the base and helper preparation.
				base.PrepareContainerForItemOverride(element, item);
				ItemsControlHelper.PrepareContainerForItemOverride(element, ItemContainerStyle);
			}
		}

		/// <summary>
		/// Undoes the effects of the <see cref="PrepareContainerForItemOverride"/> method.
		/// </summary>
		/// <param name="element">The container element.</param>
		/// <param name="item">The item.</param>
		protected override void ClearContainerForItemOverride(DependencyObject element, object item)
		{
			AccordionItem accordionItem = element as AccordionItem;
			if (accordionItem != null)
			{
				// Undoes the expanded state and the parent link set during preparation.
				accordionItem.IsExpanded = false;
				accordionItem.ParentAccordion = null;
			}

			base.ClearContainerForItemOverride(element, item);
		}

		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Args are not used.")]
		protected override void OnItemsChanged(object e)
		{
			// The base handler runs first; the helper then calls the typed overload.
			base.OnItemsChanged(e);
			itemsChangedHelper.Redirect(Items, OnItemsChanged);
		}

		/// <summary>
		/// Called when the items in an ItemsControl change.
		/// </summary>
		/// <param name="e">Event data for a collection change.</param>
		protected void OnItemsChanged(NotifyCollectionChangedEventArgs e)
		{
			// Keeps the selection pointing at the same entries when Items changes. Add and Remove
			// read only the first new or old item, so each change is handled as a single-item
			// change.
			int index;

			switch (e.Action)
			{
				case NotifyCollectionChangedAction.Add:
					//Change SelectedIndices of Accordion to fix them on inserted items. 
					//Updat both SelectedItems and SelectedIndex after that. 
					try
					{
						// Selected indices at or after the insert position move up by one.
						// Example: {1, 3} with an insert at 2 becomes {1, 4}. The flag keeps the
						// handler and the SelectedIndex callback from treating the shifts as
						// selections.
						isIgnoringSelectedIndicesChanges = true;
						for (index = 0; index < SelectedIndices.Count; index++)
						{
							if (SelectedIndices[index] >= e.NewStartingIndex)
							{
								SelectedIndices[index] = SelectedIndices[index] + 1;
							}
						}
					}
					finally
					{
						isIgnoringSelectedIndicesChanges = false;
					}

					// SelectedIndex is shifted on its own, with the callback active.
					if (SelectedIndex >= e.NewStartingIndex && SelectedIndex > -1)
					{
						SelectedIndex += 1;
					}

					// The first item added to an empty accordion whose mode needs at least one
					// selection becomes selected. Adding it to SelectedItems already assigns
					// SelectedItem through the handler; the explicit assignment covers an item
					// that was already in the list.
					if (SelectedItem == null && IsMinimumOneSelected)
					{
						if (!SelectedItems.OfType<object>().Contains(e.NewItems[0]))
						{
							SelectedItems.Add(e.NewItems[0]);
						}
						SelectedItem = e.NewItems[0];
					}

					break;
				case NotifyCollectionChangedAction.Reset:
					//Clear selection collections to avoid changes on empty collection
					try
					{
						// Both flags silence the collection handlers and the SelectedIndex
						// callback while everything is cleared. SelectedItem = null still passes
						// through its own callback's validation.
						isIgnoringSelectedIndicesChanges = true;
						isIgnoringSelectedItemsChanges = true;

						SelectedItems.Clear();
						SelectedIndices.Clear();
						SelectedItem = null;
						SelectedIndex = -1;
					}
					finally
					{
						isIgnoringSelectedIndicesChanges = false;
						isIgnoringSelectedItemsChanges = false;
					}

					//Reset values and select items in case required
					InitializeNewItemsSource();
					break;
				case NotifyCollectionChangedAction.Remove:
					int removedIndex = e.OldStartingIndex;
					object removedItem = e.OldItems[0];

					//Change SelectedIndices of accordion, update SelectedItems collection
					try
					{
						// The removed index is dropped and later indices move down by one.
						// Example: {1, 3, 5} with removal at 3 becomes {1, 4}.
						isIgnoringSelectedIndicesChanges = true;

						if (SelectedIndices.Contains(removedIndex))
						{
							SelectedIndices.Remove(removedIndex);
						}

						for (index = 0; index < SelectedIndices.Count; index++)
						{
							if (SelectedIndices[index] > removedIndex)
							{
								SelectedIndices[index] = SelectedIndices[index] - 1;
							}
						}
					}
					finally
					{
						isIgnoringSelectedIndicesChanges = false;
					}

					try
					{
						isIgnoringSelectedItemsChanges = true;
						// The item leaves SelectedItems only if no remaining selected index still
						// holds an equal item, so a selected duplicate keeps it listed.
						if (SelectedItems.Contains(removedItem)
							&& SelectedIndices.Count(i => i >= 0 && i < Items.Count && Items[i].Equals(removedItem)) == 0)
						{
							SelectedItems.Remove(removedItem);
						}
					}
					finally
					{
						isIgnoringSelectedItemsChanges = false;
					}

					//Update SelectedIndex
					if (SelectedIndex == removedIndex)
					{
						// In at-least-one modes with items, -1 is written without the callback and
						// another index is then proposed, so the callback syncs the selection.
						if (IsMinimumOneSelected && Items.Count > 0)
						{
							try
							{
								isIgnoringSelectedIndicesChanges = true;
								SelectedIndex = -1;
							}
							finally
							{
								isIgnoringSelectedIndicesChanges = false;
							}
							// ProposeSelectedIndexCandidate(-1) gives the first remaining selected
							// index, or 0 if none remain.
							SelectedIndex = ProposeSelectedIndexCandidate(-1);
						}
						else
						{
							SelectedIndex = -1;
						}
					}
					else if (SelectedIndex > e.OldStartingIndex && SelectedIndex > -1)
					{
						// Example: SelectedIndex 4 and removal at 2 gives 3, the same entry's new
						// position.
						SelectedIndex -= 1;
					}
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Adding Items[0] to SelectedItems first runs its handler, which assigns SelectedItem. The
		/// assignment below covers the case where it was already listed.
		/// </summary>
		private void InitializeNewItemsSource()
		{
			if (IsMinimumOneSelected && SelectedItem == null && Items.Count > 0)
			{
				//Select first item
				if (!SelectedItems.OfType<object>().Contains(Items[0]))
				{
					SelectedItems.Add(Items[0]);
				}
				SelectedItem = Items[0];
			}
		}

		#endregion 
		#region Internal methods.

		/// <summary>
		/// Is invoked when item is unselected.
		/// </summary>
		/// <param name="accordionItem">Unselected item.</param>
		internal void OnAccordionItemUnselected(AccordionItem accordionItem)
		{
			// GetIndex gives -1 unless the container is itself an entry of Items; UnselectItem
			// ignores -1.
			UnselectItem(GetIndex(accordionItem), accordionItem);
		}


		/// <summary>
		/// Unselects item with specified index.
		/// </summary>
		/// <param name="index">Index.</param>
		/// <param name="item">Item at the index or <c>null</c>.</param>
		private void UnselectItem(int index, object item)
		{
			// Any index outside Items, including -1, is ignored.
			if (index < 0 || index >= Items.Count)
			{
				return;
			}

			AccordionItem accordionItem = index >= 0 && index < Items.Count ? GetItem(index) : null;

			// If the entry is an expanded AccordionItem, collapsing it is all this call does. The
			// collection updates below run only for entries that are not expanded containers.
			if (accordionItem != null && accordionItem.IsExpanded)
			{
				accordionItem.IsExpanded = false;
				return;
			}

			item = item ?? Items[index];

			int proposedSelectedIndex = -1;

			// When the current index is unselected, SelectedIndex moves to a candidate, which may
			// be 0 or -1.
			if (SelectedIndex > -1 && SelectedIndex == index)
			{
				proposedSelectedIndex = ProposeSelectedIndexCandidate(index);
				SelectedIndex = proposedSelectedIndex;
			}

			// The item leaves SelectedItems only if it is not the new SelectedIndex entry, does
			// not equal the resulting SelectedItem, and no other selected index holds an equal
			// item.
			if (SelectedItems.OfType<object>().Contains(item) 
				&& index != proposedSelectedIndex 
				&& !item.Equals(SelectedItem)
				&& SelectedIndices.Count(i => i != index && i < Items.Count && Items[i].Equals(item)) == 0)
			{
				// Editing SelectedItems from inside its own handler is refused.
				if (isInSelectedItemsCollectionChanged)
				{
					throw new InvalidOperationException("Invalid Manipulation Of Selection Collections");
				}
				SelectedItems.Remove(item);
			}

			if (SelectedIndices.Contains(index))
			{
				if (isInSelectedIndicesCollectionChanged)
				{
					throw new InvalidOperationException("Invalid Manipulation Of Selection Collections");
				}

				SelectedIndices.Remove(index);
			}
		}

		/// <summary>
		/// Is invoked when the item is selected.
		/// </summary>
		/// <param name="accordionItem">Selected item.</param>
		internal void OnAccordionItemSelected(AccordionItem accordionItem)
		{
			// GetIndex gives -1 unless the container is itself an entry of Items.
			SelectItem(GetIndex(accordionItem));
		}

		/// <summary>
		/// Selects item with specified index.
		/// </summary>
		/// <param name="index">Index.</param>
		private void SelectItem(int index)
		{
			// A collapsed AccordionItem is only expanded here. Otherwise the index becomes
			// SelectedIndex and is added to both collections; index must be a valid position,
			// since Items[index] is read.
			AccordionItem accordionItem = index >= 0 && index < Items.Count ? GetItem(index) : null;
			if (accordionItem != null && !accordionItem.IsExpanded)
			{
				accordionItem.IsExpanded = true;
				return;
			}
			SelectedIndex = index;

			object item = Items[index];
			// Null entries are not added to the collections.
			if (item != null)
			{
				if (!SelectedItems.OfType<object>().Contains(item))
				{
					if (isInSelectedItemsCollectionChanged)
					{
						throw new InvalidOperationException("Invalid Manipulation Of Selection Collections");
					}
					SelectedItems.Add(item);
				}

				if (!SelectedIndices.Contains(index))
				{
					if (isInSelectedIndicesCollectionChanged)
					{
						throw new InvalidOperationException("Invalid Manipulation Of Selection Collections");
					}
					SelectedIndices.Add(index);
				}
			}
		}

		/// <summary>
		/// Changes selected index.
		/// </summary>
		/// <param name="oldIndex">Old selected index.</param>
		/// <param name="newIndex">New selected index.</param>
		private void ChangeSelectedIndex(int oldIndex, int newIndex)
		{
			// GetItem gives null for -1, for out-of-range indices and for entries that are not
			// AccordionItem objects. Those cases fall back to UnselectItem and SelectItem.
			AccordionItem oldAccordionItem = GetItem(oldIndex);
			AccordionItem newAccordionItem = GetItem(newIndex);

			if (oldIndex != newIndex)
			{
				//collapse the old item if only one item may be selected or newIndex is -1
				if (IsMaximumOneSelected || newIndex == -1)
				{
					if (oldAccordionItem != null)
					{
						oldAccordionItem.IsExpanded = false;
					}
					else if(oldIndex > -1)
					{
						UnselectItem(oldIndex, null);
					}
				}
			}

			if (newAccordionItem != null)
			{
				newAccordionItem.IsExpanded = true;
			}
			else if(newIndex != -1)
			{
				SelectItem(newIndex);
			}
			// newIndex is written again so the property ends on it, whatever the nested calls
			// above did.
			SelectedIndex = newIndex;
		}

		#endregion
		#region OnSelectedItemsCollectionChanged

		/// <summary>
		/// Turns edits that user code makes to SelectedItems into selection changes. Move, Replace
		/// and any other action throw, and an edit that breaks the mode rules throws.
		/// </summary>
		private void OnSelectedItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			if (isIgnoringSelectedItemsChanges)
			{
				return;
			}
			isInSelectedItemsCollectionChanged = true;
			try
			{
			// Unselects every selected index holding an item equal to the removed one; if there is
			// none, it unselects the item's first position in Items.
			Action<object> removeItemAndUnselect = (item) =>
				{
					List<int> indexes = SelectedIndices.Where(i => i < Items.Count && item.Equals(Items[i])).ToList();
					if (indexes.Count > 0)
					{
						foreach (int index in indexes)
						{
							UnselectItem(index, item);
						}
					}
					else
					{
						UnselectItem(Items.IndexOf(item), item);
					}
				};

			switch (e.Action)
			{
				case NotifyCollectionChangedAction.Add:
					// With at most one selection, an add throws when another item is already
					// selected. SelectItem sets SelectedIndex, and so SelectedItem, before adding,
					// so its own adds pass.
					if (IsMaximumOneSelected && SelectedItem != null && !e.NewItems.Contains(SelectedItem))
					{
						throw new InvalidOperationException("Invalid Manipulation Of Selection Collections");
					}

					// Each added item becomes SelectedItem in turn, so the last one added wins.
					foreach (var item in e.NewItems)
					{
						SelectedItem = item;
					}
					break;
				case NotifyCollectionChangedAction.Remove:
					// Removing the current SelectedItem is refused when the selection may not be
					// empty.
					if (IsMinimumOneSelected && e.OldItems.Contains(SelectedItem))
					{
						throw new InvalidOperationException("Invalid Manipulation Of Selection Collections");
					}

					foreach (var item in e.OldItems)
					{
						removeItemAndUnselect(item);
					}
					break;
				case NotifyCollectionChangedAction.Reset:
					if (IsMinimumOneSelected && Items.Count > 0)
					{
						throw new InvalidOperationException("Invalid Manipulation Of Selection Collections");
					}

					// Runs backward because UnselectItem removes entries from SelectedIndices.
					for (int i = SelectedIndices.Count - 1; i >= 0; i--)
					{
						int index = SelectedIndices[i];
						if (index < Items.Count)
						{
							var item = Items[index];
							removeItemAndUnselect(item);
						}
					}
					break;
				default:
					throw new NotSupportedException(string.Format(CultureInfo.InvariantCulture, "Unsupported Collection Action: {0}", e.Action));
			}
			// Subscribers hear about an edit only after it has been applied.
			RaiseOnSelectedItemsCollectionChanged(e);
			}
			finally
			{
				isInSelectedItemsCollectionChanged = false;
			}
		}

		#endregion
		#region OnSelectedIndicesCollectionChanged

		/// <summary>
		/// Turns edits of SelectedIndices into selection changes. Indices outside Items are
		/// skipped, and an edit that breaks the mode rules throws.
		/// </summary>
		private void OnSelectedIndicesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			if (isIgnoringSelectedIndicesChanges)
			{
				return;
			}

			isInSelectedIndicesCollectionChanged = true;
			try
			{

			switch (e.Action)
			{
				case NotifyCollectionChangedAction.Add:
					// With at most one selection, an add throws if it brings several indices while
					// an item is selected, or if the first index names an item other than
					// SelectedItem. Example: mode One, SelectedItem is Items[0], adding 2 throws;
					// SelectItem avoids this by setting SelectedIndex before adding.
					if (IsMaximumOneSelected)
					{
						if (SelectedItem != null && e.NewItems.Count != 1 
							|| (int)e.NewItems[0] < Items.Count && !Items[(int)e.NewItems[0]].Equals(SelectedItem))
						{
							throw new InvalidOperationException("Invalid Manipulation Of Selection Collections");
						}
					}

					// Each valid index becomes SelectedIndex in turn, so the last one wins.
					foreach (int index in e.NewItems)
					{
						if (index < Items.Count)
						{
							SelectedIndex = index;
						}
					}
					break;
				case NotifyCollectionChangedAction.Remove:
					// Refused when the selection may not be empty and this removal takes away the
					// current SelectedIndex, leaving the collection empty.
					if (IsMinimumOneSelected && e.OldItems.Contains(SelectedIndex) && SelectedIndex < Items.Count 
						&& Items[SelectedIndex].Equals(SelectedItem) && SelectedIndices.Count == 0)
					{
						throw new InvalidOperationException("Invalid Manipulation Of Selection Collections");
					}
					foreach (int index in e.OldItems)
					{
						if (index < Items.Count)
						{
							UnselectItem(index, null);
						}
					}
					break;
				case NotifyCollectionChangedAction.Reset:
					if (IsMinimumOneSelected && Items.Count > 0)
					{
						throw new InvalidOperationException("Invalid Manipulation Of Selection Collections");
					}

					// Runs backward because UnselectItem removes entries from SelectedItems.
					for (int index = SelectedItems.Count - 1; index >= 0; index--)
					{
						UnselectItem(Items.IndexOf(SelectedItems[index]), SelectedItems[index]);
					}
					break;
				default:
					string msg = string.Format(CultureInfo.InvariantCulture, "Unsupported collection action: {0}", e.Action);
					throw new NotSupportedException(msg);
			}

			}
			finally
			{
				isInSelectedIndicesCollectionChanged = false;
			}
		}

		#endregion

		/// <summary>
		/// Picks the next SelectedIndex when nonCandidateIndex is being dropped. It returns the
		/// first selected index that differs from it and does not hold an equal item; failing that,
		/// 0 if the mode needs a selection and Items is not empty; otherwise -1. Example:
		/// SelectedIndices {2, 4} with distinct items and nonCandidateIndex 2 gives 4.
		/// </summary>
		private int ProposeSelectedIndexCandidate(int nonCandidateIndex)
		{
			object item = nonCandidateIndex >= 0 && nonCandidateIndex < Items.Count ? Items[nonCandidateIndex] : null;
			IEnumerable<int> otherselectedIndices = SelectedIndices.Where(i => i != nonCandidateIndex && (item == null || !item.Equals(Items[i])));
			if (otherselectedIndices.Count() > 0)
			{
				return otherselectedIndices.First();
			}
			if (IsMinimumOneSelected && Items.Count > 0)
			{
				return 0;
			}
			return -1;
		}

		#region Public methods.

		/// <summary>
		/// Selects all items.
		/// </summary>
		public void SelectAll()
		{
			UpdateAccordionItemsSelection(true);
		}

		/// <summary>
		/// Unselects all items.
		/// </summary>
		public void UnselectAll()
		{
			UpdateAccordionItemsSelection(false);
		}

		/// <summary>
		/// Only entries of Items that are themselves AccordionItem objects are expanded or
		/// collapsed; items shown in generated containers are skipped.
		/// </summary>
		private void UpdateAccordionItemsSelection(bool expandedValue)
		{
			foreach (object item in Items)
			{
				AccordionItem accordionItem = item as AccordionItem;
				if (accordionItem != null)
				{
					accordionItem.IsExpanded = expandedValue;
				}
			}
		}

		#endregion
		#region Private raising methods.

		private void OnSelectedItemChanged(SelectionChangedEventArgs e)
		{
			// The delegate is copied to a local first, so a handler removed on another thread
			// between the null check and the call cannot cause a null call.
			SelectionChangedEventHandler selectionChangedEvent = selectionChanged;
			if (selectionChangedEvent != null)
			{
				selectionChangedEvent(this, e);
			}
		}

		private void RaiseOnSelectedItemsCollectionChanged(NotifyCollectionChangedEventArgs e)
		{
			// The same local-copy pattern as OnSelectedItemChanged.
			NotifyCollectionChangedEventHandler handler = collectionChanged;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		#endregion 
		#region Private methods.

		/// <summary>
		/// Gets AccordionItem at a specified index or <c>null</c>.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <returns></returns>
		private AccordionItem GetItem(int index)
		{
			// Gives null for an out-of-range index or an entry that is not an AccordionItem.
			return (index >= 0 && index < Items.Count ? Items[index] : null) as AccordionItem;
		}

		/// <summary>
		/// Gets the index of an accordion item.
		/// </summary>
		/// <param name="item">The item.</param>
		/// <returns></returns>
		private int GetIndex(AccordionItem item)
		{
			// Looks up the container itself in Items. This gives a real position only when the
			// AccordionItem is an entry of Items, and -1 for a generated container.
			return Items.IndexOf(item);
		}

		#endregion 
		#region Visual states

		internal virtual void UpdateVisualState(bool useTransitions)
		{
			// Visual states are handled by InteractionHelper.
			Interaction.UpdateVisualState(useTransitions);
		}
	
		#endregion 
		#region Properties.

		/// <summary>
		/// The identifier for the <see cref="SelectionMode"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty SelectionModeProperty =
			DependencyProperty.Register("SelectionMode", typeof(AccordionSelectionMode), typeof(Accordion),
			new PropertyMetadata(AccordionSelectionMode.One, OnSelectionModePropertyChanged));

		/// <summary>
		/// Identifies the SelectedItem dependency property.
		/// </summary>
		/// <value>The selected item dependency property.</value>
		public static readonly DependencyProperty SelectedItemProperty =
			DependencyProperty.Register("SelectedItem", typeof(object), typeof(Accordion), new PropertyMetadata(null, OnSelectedItemPropertyChanged));

		/// <summary>
		/// Gets the identifier for the <see cref="SelectedIndex"/> dependency property.
		/// </summary>
		/// <value>The selected index dependency property.</value>
		public static readonly DependencyProperty SelectedIndexProperty =
			DependencyProperty.Register("SelectedIndex", typeof(int), typeof(Accordion), new PropertyMetadata(-1, OnSelectedIndexPropertyChanged));

		/// <summary>
		/// Identifies the SelectedItems Dependency Property.
		/// </summary>
		/// <value>The selected items dependency property.</value>
		public static readonly DependencyProperty SelectedItemsProperty =
			DependencyProperty.Register("SelectedItems", typeof(IList), typeof(Accordion), new PropertyMetadata(null, OnSelectedItemsChanged));

		/// <summary>
		/// Identifies the SelectedIndices <see cref="DependencyProperty"/>.
		/// </summary>
		/// <value>The selected indices dependency property.</value>
		public static readonly DependencyProperty SelectedIndicesProperty =
			DependencyProperty.Register("SelectedIndices", typeof(IList<int>), typeof(Accordion), new PropertyMetadata(null, OnSelectedIndicesChanged));

		#endregion
	}
}
