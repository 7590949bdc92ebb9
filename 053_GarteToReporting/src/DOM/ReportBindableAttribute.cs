/*
 * Marks a property with a flag, read through IsBindable, that says whether the property can be
 * bound in a report. Match counts two instances as equal when they carry the same flag, and the
 * shared Yes and Default instances both carry true.
 */
using System.Windows.Forms.Design.Behavior;
using System;

namespace GarteTo.Reporting.DOM
{
    [AttributeUsage(AttributeTargets.Property)]
    public class ReportBindableAttribute : Attribute
    {
        private static ReportBindableAttribute yes = new ReportBindableAttribute(true);

        /// <summary>
        /// Default also holds true, so Match counts it as equal to Yes.
        /// </summary>
        private static ReportBindableAttribute _default = new ReportBindableAttribute(true);

        private bool isBindable = true;

        /// <summary>
        /// This keeps the field initializer's true value, so it behaves like Yes.
        /// </summary>
        public ReportBindableAttribute()
        {
        }

        public ReportBindableAttribute(bool isBindable)
        {
            this.isBindable = isBindable;
        }

        public bool IsBindable
        {
            get
            {
                return isBindable;
            }
        }

        public override bool Match(object obj)
        {
            // A null argument or any other type fails the is test and never matches.
            if (!(obj is ReportBindableAttribute))
            {
                return false;
            }

            return isBindable == ((ReportBindableAttribute)obj).IsBindable;
        }

        public static ReportBindableAttribute Yes
        {
            get
            {
                return yes;
            }
        }

        public static ReportBindableAttribute Default
        {
            get
            {
                return _default;
            }
        }
    }
}
