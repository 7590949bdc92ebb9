/*
 * Implements ICalculator<decimal> with the built-in decimal operators, so generic code can do
 * decimal arithmetic through the interface. The struct has no fields and keeps no state between
 * calls.
 */
namespace GarteTo.Framework.GenericArithmetic
{
    using System;

    internal struct DecimalCalculator : ICalculator<decimal>
    {
        public decimal Add(decimal a, decimal b)
        {
            return a + b;
        }

        public decimal Add(decimal a, int b)
        {
            return a + b;
        }

        public decimal Substract(decimal a, decimal b)
        {
            return a - b;
        }

        public decimal Substract(decimal a, int b)
        {
            return a - b;
        }

        /// <summary>
        /// Returns only -1, 0 or 1, never the size of the difference.
        /// </summary>
        public int Compare(decimal a, decimal b)
        {
            if (a > b)
                return 1;
            if (a < b)
                return -1;
            return 0;
        }

        public decimal Multiply(decimal a, decimal b)
        {
            return a * b;
        }

        public decimal Multiply(decimal a, int b)
        {
            return a * b;
        }

        /// <summary>
        /// Decimal division by zero throws DivideByZeroException instead of returning an infinity.
        /// </summary>
        public decimal Divide(decimal a, decimal b)
        {
            return a / b;
        }

        public decimal Divide(decimal a, int b)
        {
            return a / b;
        }

        /// <summary>
        /// The root is computed in double, so the result keeps at most about 15 significant digits.
        /// A negative input gives NaN, and casting NaN to decimal throws OverflowException.
        /// </summary>
        public decimal Sqrt(decimal a)
        {
            return (decimal)Math.Sqrt((double)a);
        }

        public decimal Abs(decimal a)
        {
            return Math.Abs(a);
        }
    }
}
