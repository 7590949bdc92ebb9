/*
 * Orders Card objects for sorting by one chosen key. CardComparer.Compare handles nulls, then
 * passes two non-null cards to CompareInternal. CardComparerWithDirection stores a
 * ListSortDirection and flips the sign of a subclass's raw result. Three other comparers keep
 * their own direction field and apply it only to the main key, breaking ties by UserCode in
 * ascending order whatever the direction. Each instance's direction is fixed when it is
 * constructed.
 */
using JobFile;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace JobFile
{
    public abstract class CardComparer : IComparer<Card>
    {
        protected abstract Int32 CompareInternal(Card left, Card right);
        /// <summary>
        /// A null card sorts after any non-null card, and two nulls compare equal; because
        /// direction is applied later inside CompareInternal, nulls stay at the end in descending
        /// sorts too.
        /// </summary>
        public Int32 Compare(Card left, Card right)
        {
            Int32 comparison;
            if (left == null)
            {
                comparison = (right == null) ? 0 : 1;
            }
            else
            {
                comparison = (right == null) ? -1 : this.CompareInternal(left, right);
            }
            return comparison;
        }
    }

    public abstract class CardComparerWithDirection : CardComparer
    {
        /// <summary>
        /// Set once in the constructor and read by CompareInternal on every comparison.
        /// </summary>
        private ListSortDirection _direction;

        protected abstract Int32 CompareWithoutDirection(Card left, Card right);

        public CardComparerWithDirection(ListSortDirection direction)
        {
            this._direction = direction;
        }

        public ListSortDirection Direction
        {
            get {
                return this._direction;
            }
        }

        protected override Int32 CompareInternal(Card left, Card right)
        {
            // Descending negates the raw result, so a raw -1 becomes 1 and the right card is
            // placed first.
            var withoutDirection = this.CompareWithoutDirection(left, right);
            if (this._direction == ListSortDirection.Ascending)
                return withoutDirection;
            else
                return -withoutDirection;
        }
    }

    public class UserCodeComparer : CardComparerWithDirection
    {
        public UserCodeComparer(ListSortDirection direction) : base(direction) { }

        protected override Int32 CompareWithoutDirection(Card left, Card right)
        {
            Int32 userCodeLeft;
            // Codes that are empty or not whole numbers become Int32.MinValue, so they tie with
            // each other and come before every numeric code in ascending order; comparing as
            // numbers puts "9" before "10", unlike a string sort.
            if (String.IsNullOrEmpty(left.UserCode) || Int32.TryParse(left.UserCode, out userCodeLeft) == false)
            {
                userCodeLeft = Int32.MinValue;
            }

            Int32 userCodeRight;
            if (String.IsNullOrEmpty(right.UserCode) || Int32.TryParse(right.UserCode, out userCodeRight) == false)
            {
                userCodeRight = Int32.MinValue;
            }

            // Both sides use the same fallback, so a code of "-2147483648" compares equal to an
            // unparseable one.
            return userCodeLeft.CompareTo(userCodeRight);
        }
    }

    public class BatchNumberComparer : CardComparerWithDirection
    {
        public BatchNumberComparer(ListSortDirection direction) : base(direction) { }

        protected override Int32 CompareWithoutDirection(Card left, Card right)
        {
            return left.BatchNumber.CompareTo(right.BatchNumber);
        }
    }

    public class CardNumberComparer : CardComparerWithDirection
    {
        public CardNumberComparer(ListSortDirection direction) : base(direction) { }

        protected override Int32 CompareWithoutDirection(Card left, Card right)
        {
            return left.CardNumber.CompareTo(right.CardNumber);
        }
    }

    public class CodeTypeComparer : CardComparer
    {
        private ListSortDirection _direction;

        public CodeTypeComparer(ListSortDirection direction)
        {
            this._direction = direction;
        }

        public ListSortDirection Direction
        {
            get {
                return this._direction;
            }
        }

        protected override Int32 CompareInternal(Card left, Card right)
        {
            var comparison = left.CodeType.CompareTo(right.CodeType);
            // Ties go to a UserCode string comparison before the direction check, so cards with
            // equal code types stay in ascending user code order even when sorting descending.
            if (comparison == 0)
            {
                // Compare by user code, always ascending.
                return left.UserCode.CompareTo(right.UserCode);
            }
            if (this._direction == ListSortDirection.Ascending)
                return comparison;
            else
                return -comparison;
        }
    }

    public class UserNameComparer : CardComparer
    {
        private ListSortDirection _direction;

        public UserNameComparer(ListSortDirection direction)
        {
            this._direction = direction;
        }

        public ListSortDirection Direction
        {
            get {
                return this._direction;
            }
        }

        protected override Int32 CompareInternal(Card left, Card right)
        {
            var comparison = left.UserName.CompareTo(right.UserName);
            // As with code type, only the name order is reversed; cards with equal names keep
            // ascending user codes.
            if (comparison == 0)
            {
                // Compare by user code, always ascending.
                return left.UserCode.CompareTo(right.UserCode);
            }
            if (this._direction == ListSortDirection.Ascending)
                return comparison;
            else
                return -comparison;
        }
    }

    public class InElevatorFileComparer : CardComparer
    {
        private ListSortDirection _direction;

        public InElevatorFileComparer(ListSortDirection direction)
        {
            this._direction = direction;
        }

        public ListSortDirection Direction
        {
            get {
                return this._direction;
            }
        }

        protected override Int32 CompareInternal(Card left, Card right)
        {
            // The card in the elevator file comes first.  We need to reverse the comparison
            // because false sorts before true.  In other words, a card not in the file comes
            // after a card that is in the file.
            var comparison = right.InElevatorFile.CompareTo(left.InElevatorFile);
            // Direction is applied only to the elevator-file flag; both tie-breaks, card number
            // then user code, stay ascending.
            if (comparison == 0)
            {
                // Compare by card number.
                comparison = left.CardNumber.CompareTo(right.CardNumber);
                if (comparison == 0)
                {
                    // Then compare by user code, always ascending.
                    comparison = left.UserCode.CompareTo(right.UserCode);
                }
            }
            else if (this._direction == ListSortDirection.Descending)
            {
                // Ascending with left in the file and right not gives false.CompareTo(true), a
                // negative value, so left comes first; descending negates it and puts left last.
                comparison = -comparison;
            }
            return comparison;
        }
    }
}
