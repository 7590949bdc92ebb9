namespace GarteTo.Framework.GenericArithmetic
{
    using System;

    /// <summary>
    /// Calculator for double.
    /// </summary>
    internal struct DoubleCalculator : ICalculator<double>
    {
        public double Add(double a, double b)
        {
            return a + b;
        }

        public double Add(double a, int b)
        {
            return a + b;
        }

        public double Substract(double a, double b)
        {
            return a - b;
        }

        public double Substract(double a, int b)
        {
            return a - b;
        }

        /// <summary>
        /// CompareTo orders NaN before every number and treats NaN as equal to itself, unlike the
        /// &lt; and == operators.
        /// </summary>
        public int Compare(double a, double b)
        {
            return a.CompareTo(b);
        }

        public double Multiply(double a, double b)
        {
            return a * b;
        }

        public double Multiply(double a, int b)
        {
            return a * b;
        }

        /// <summary>
        /// Dividing by zero gives Infinity or NaN rather than throwing.
        /// </summary>
        public double Divide(double a, double b)
        {
            return a / b;
        }

        public double Divide(double a, int b)
        {
            return a / b;
        }

        /// <summary>
        /// A negative argument gives NaN.
        /// </summary>
        public double Sqrt(double a)
        {
            return Math.Sqrt(a);
        }

        public double Abs(double a)
        {
            return Math.Abs(a);
        }
    }
}
