/*
 * Holds a string with an integer index; ToString returns only the string.
 */
using System;

namespace GarteTo.Reporting.VelneNo.Syntax
{
    class MemberItem
    {
		public String String;
		public int Index;

		public MemberItem (string s, int index)
		{
			String = s;
			Index = index;
		}
		
		override public String ToString ()
		{
			return String;
		}
	}
}
