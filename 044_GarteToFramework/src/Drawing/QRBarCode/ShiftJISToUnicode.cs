/*
 * Declares part of a class that holds one static integer-to-integer lookup table.
 */
namespace GarteTo.Framework.Drawing.QRBarCode
{
    using System.Collections.Generic;

    internal partial class ShiftJISToUnicode
    {
        /// <summary>
        /// Being static, one table serves every instance of the class.
        /// </summary>
        private static Dictionary<int, int> JIStoUnicode;
    }
}
