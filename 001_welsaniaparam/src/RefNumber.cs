/*
 * Wraps a decimal in a reference type that can be null, shared and changed in place. It adds
 * conversions, parsing that returns null instead of throwing, value equality and ordering, and a
 * typed collection for it.
 */
using System;
using System.Globalization;
using System.Collections;

namespace welsania.param
{
    /// <summary>
    /// Summary description for RefNumber.
    /// </summary>
    public class RefNumber : IFormattable, IComparable
    {
        private decimal val = new decimal(0);

        public decimal Value
        {
            get { return val; }
            set
            {
                val = value;
            }
        }

        public static implicit operator decimal(RefNumber n) {
            return n.val;
        }

        public static implicit operator RefNumber(decimal d) {
            return new RefNumber(d);
        }


        /// <summary>
        /// A null operand gives null rather than throwing. The sum goes through the constructor, so
        /// a whole result such as 2.50 + 0.50 is stored as 3.
        /// </summary>
        public static RefNumber operator +(RefNumber n, decimal d)
        {
            return n == null ? null : new RefNumber(n.val + d);
        }

        public static RefNumber operator +(decimal d, RefNumber n)
        {
            return (n + d);
        }

        /// <summary>
        /// Increments the same instance in place and returns it, so every reference to that object
        /// sees the new value; null passes through unchanged.
        /// </summary>
        public static RefNumber operator ++(RefNumber n)
        {
            if (n != null)
            {
                n.val++;
            }
            return n;
        }

        public RefNumber() : this(0) {}
        /// <summary>
        /// A whole value is replaced by its truncation, which drops trailing zeros: 5.00 is stored
        /// as 5 and prints "5", while 5.50 keeps its scale.
        /// </summary>
        public RefNumber(decimal val)
        {
            decimal i = decimal.Truncate(val);
            if (i == val)
            {
                this.val = i;
            }
            else
            {
                this.val = val;
            }
        }

        /// <summary>
        /// Parses with the current culture; any failure, including null or malformed input, returns
        /// null instead of an exception.
        /// </summary>
        public static RefNumber Parse(string s)
        {
            RefNumber n = null;

            try
            {
                n = new RefNumber(decimal.Parse(s));
            }
            catch {}

            return n;
        }

        /// <summary>
        /// Always treats "." as the decimal separator, so "12.5" parses to 12.5 whatever the
        /// current culture; failures return null.
        /// </summary>
        public static RefNumber ParseInvariant(string s)
        {
            RefNumber n = null;
            try
            {
                decimal val = decimal.Parse(s, new NumberFormatInfo(){NumberDecimalSeparator = "."});
                n = new RefNumber(val);
            }
            catch {}
            return n;
        }

        public static RefNumber Parse(string s, IFormatProvider provider)
        {
            RefNumber n = null;

            try
            {
                n = new RefNumber(decimal.Parse(s, provider));
            }
            catch{}

            return n;
        }

        /// <summary>
        /// Decimal equality ignores scale, so 5 and 5.0 are equal, and GetHashCode agrees because
        /// it hashes the same decimal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj is RefNumber) && (((RefNumber)obj).val == this.val);
        }
        public override int GetHashCode()
        {
            return val.GetHashCode();
        }
        public override string ToString()
        {
            return (val.ToString());
        }
        public string ToStringInvariant()
        {
            return (val.ToString(CultureInfo.InvariantCulture.NumberFormat));
        }
        public string ToString(string format, IFormatProvider formatProvider)
        {
            return (val.ToString(format, formatProvider));
        }

        /// <summary>
        /// Anything that is not a RefNumber, null included, ranks below this instance.
        /// </summary>
        public int CompareTo(object obj)
        {
            return obj is RefNumber ? val.CompareTo((obj as RefNumber).val) : 1;
        }
    }

    /// <summary>
    /// Remove and Contains rely on Equals, so they match entries by numeric value, not by
    /// reference.
    /// </summary>
    public class RefNumberCollection : CollectionBase
    {
        public RefNumberCollection() { }

        public RefNumber this[int index]
        {
            get { return (RefNumber)(List[index]); }
            set { List[index] = value; }
        }

        public int Add(RefNumber value)
        {
            return List.Add(value);
        }

        public void Remove(RefNumber value)
        {
            List.Remove(value);
        }

        public bool Contains(RefNumber value)
        {
            return List.Contains(value);
        }
    }
}
