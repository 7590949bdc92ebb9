/*
 * Event data for find events that carries a FindTextArgument. The argument can be replaced through
 * the property after construction.
 */
using System;
using GarteTo.Reporting.Export;
using GarteTo.Reporting.DOM;


namespace GarteTo.Reporting.View
{
    public class FindEventArgs : EventArgs
    {        
        private FindTextArgument findTextArgument;
                
        public FindEventArgs(FindTextArgument argument)
        {
            findTextArgument = argument;
        }

        public FindTextArgument FindTextArgument
        {
            get
            {
                return findTextArgument;
            }
            set
            {
                findTextArgument = value;
            }
        }        
    }
}
