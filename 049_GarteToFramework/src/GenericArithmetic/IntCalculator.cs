namespace GarteTo.Framework.GenericArithmetic
{
    using System;

    /// <summary>
    /// Calculator for int.
    /// </summary>
    internal struct IntCalculator : ICalculator<int>
    {
        // The (int, int) members serve both the T and the int overloads of ICalculator<int>.

        public int Add(int a, int b)
        {
            return a + b;
        }

        public int Substract(int a, int b)
        {
            return a - b;
        }

        public int Compare(int a, int b)
        {
            return a.CompareTo(b);
        }

        public int Multiply(int a, int b)
        {
            return a * b;
        }

        public int Divide(int a, int b)
        {
            return a / b;
        }

        public int Sqrt(int a)
        {
            // The root is truncated to an integer.
            return (int)Math.Sqrt(a);
        }

        public int Abs(int a)
        {
            return Math.Abs(a);
        }
    }
}
