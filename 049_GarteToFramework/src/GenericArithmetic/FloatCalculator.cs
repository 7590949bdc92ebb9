namespace GarteTo.Framework.GenericArithmetic
{
    using System;

    /// <summary>
    /// Calculator for float.
    /// </summary>
    internal struct FloatCalculator : ICalculator<float>
    {
        public float Add(float a, float b)
        {
            return a + b;
        }

        /// <summary>
        /// The int is converted to float, which rounds magnitudes above 16777216 (2^24).
        /// </summary>
        public float Add(float a, int b)
        {
            return a + b;
        }

        public float Substract(float a, float b)
        {
            return a - b;
        }

        public float Substract(float a, int b)
        {
            return a - b;
        }

        /// <summary>
        /// CompareTo orders NaN before every number and treats NaN as equal to itself.
        /// </summary>
        public int Compare(float a, float b)
        {
            return a.CompareTo(b);
        }

        public float Multiply(float a, float b)
        {
            return a * b;
        }

        public float Multiply(float a, int b)
        {
            return a * b;
        }

        public float Divide(float a, float b)
        {
            return a / b;
        }

        public float Divide(float a, int b)
        {
            return a / b;
        }

        public float Sqrt(float a)
        {
            // Math.Sqrt works in double and the result is narrowed back to float; a negative
            // argument gives NaN.
            return (float)Math.Sqrt(a);
        }

        public float Abs(float a)
        {
            return Math.Abs(a);
        }
    }
}
