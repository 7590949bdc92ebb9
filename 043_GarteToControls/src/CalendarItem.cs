/*
 * Holds a date and a validity flag, true from construction, with value equality over both, so
 * matching items compare equal and hash alike.
 */
using System;

namespace GarteTo.Controls
{
    public class CalendarItem
    {
        public CalendarItem()
        {
            Valid = true;
        }

        public DateTime Date { get; set; }
        public bool Valid { get; set; }

        protected bool Equals(CalendarItem other)
        {
            return Date.Equals(other.Date) && Valid.Equals(other.Valid);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Exact type match: a derived instance never equals a base one.
            if (obj.GetType() != GetType()) return false;
            return Equals((CalendarItem) obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Unchecked lets the multiply wrap rather than throw.
                return (Date.GetHashCode()*397) ^ Valid.GetHashCode();
            }
        }
    }
}
