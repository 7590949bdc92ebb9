/*
 * Holds a job's cards as a bindable list that refuses a second card with the same card number and
 * user code. It also adds bulk and sorting helpers that work on the wrapped List<Card> directly.
 * The constructor keeps a typed reference to the list that BindingList wraps, so Sort, ConvertAll
 * and AddRange can use List<T> methods, while Add and Insert still pass through the duplicate
 * check.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace JobFile
{
    public class CardCollection : BindingList<Card>
    {
        /// <summary>
        /// This is the same list object the base class wraps, cast to List&lt;Card&gt;. Changes
        /// made through it bypass InsertItem and raise list events only where a method raises one
        /// itself.
        /// </summary>
        private List<Card> itemList;

        #region BindingList

        public CardCollection()
          : base(new List<Card>())
        {
            itemList = (List<Card>)this.Items;
        }

        /// <summary>
        /// Add and Insert both route here. A card whose card number and user code both match an
        /// existing card is dropped without error, so these calls never add such a duplicate.
        /// </summary>
        protected override void InsertItem(int index, Card item)
        {
            if (FindMatchingCard(item) == null)
                base.InsertItem(index, item);
        }
        #endregion

        #region Custom
        /// <summary>
        /// Linear search comparing CardNumber and UserCode with ==. It returns the first match, or
        /// null when nothing matches or toMatch is null.
        /// </summary>
        public Card FindMatchingCard(Card toMatch)
        {
            if (toMatch == null)
                return null;
            foreach (Card c in this)
                if (c.CardNumber == toMatch.CardNumber && c.UserCode == toMatch.UserCode)
                    return c;
            return null;
        }
        #endregion

        /// <summary>
        /// Sorts the wrapped list in place with the comparer for the chosen column. A property not
        /// handled by the switch leaves the order unchanged.
        /// </summary>
        public void Sort(JobSortProperty property, ListSortDirection direction)
        {
            CardComparer comparer = null;
            switch (property)
            {
                case JobSortProperty.UserCode:
                    comparer = new UserCodeComparer(direction);
                    break;

                case JobSortProperty.BatchNumber:
                    comparer = new BatchNumberComparer(direction);
                    break;

                case JobSortProperty.CardNumber:
                    comparer = new CardNumberComparer(direction);
                    break;

                case JobSortProperty.CodeType:
                    comparer = new CodeTypeComparer(direction);
                    break;

                case JobSortProperty.UserName:
                    comparer = new UserNameComparer(direction);
                    break;

                case JobSortProperty.InElevatorFile:
                    comparer = new InElevatorFileComparer(direction);
                    break;
            }
            if (comparer != null)
                itemList.Sort(comparer);
        }

        #region List<T>

        public List<T> ConvertAll<T>(Converter<Card, T> converter)
        {
            return itemList.ConvertAll(converter);
        }

        /// <summary>
        /// Appends straight to the wrapped list, so the duplicate check in InsertItem is not
        /// applied. It then raises a single Reset, so bound views reload once rather than once per
        /// item.
        /// </summary>
        public void AddRange(IEnumerable<Card> collection)
        {
            itemList.AddRange(collection);
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        #endregion
    }
}
