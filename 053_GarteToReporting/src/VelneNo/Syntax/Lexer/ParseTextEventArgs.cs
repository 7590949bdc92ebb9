/*
 * Carries a text string and a short array, ColorData, as event data.
 */
using System;using System.Collections.Generic;using System.Text;

namespace GarteTo.Reporting.VelneNo.Syntax.Lexer
{
    public class ParseTextEventArgs : EventArgs {
        public string String;
        public short[] ColorData;
    }
}
