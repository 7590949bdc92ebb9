using System;

namespace GarteTo.Reporting.VelneNo.Syntax
{
	///
	/// <summary>
	///  This exception can be raised in the parser-on-change event handler
	/// </summary>
	/// 
	public class StopParseException : Exception {
        /// <summary>
        /// Carries no message. It only signals that parsing should stop.
        /// </summary>
        public StopParseException() { }
        
    }
}
