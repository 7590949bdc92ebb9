namespace GarteTo.Framework.GenericArithmetic
{
    using System;

    /// <summary>
    /// Number wrapper.
    /// </summary>
    /// <typeparam name="T">Type of number</typeparam>
    public class Number<T>
    {
        /// <summary>
        /// Value of wrapper.
        /// </summary>
        private T _value;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public Number()
        {
        }

        public Number(T value)
        {
            this._value = value;
        }

        /// <summary>
        /// Maps T to its calculator type. Only int, float, double and decimal have a mapping here; any other
        /// T yields null.
        /// </summary>
        protected static Type GetCalculatorType()
        {
            Type type = typeof (T);
            Type calculatorType = null;
            if (type == typeof (int))
            {
                calculatorType = typeof (IntCalculator);
            }
            else if (type == typeof (float))
            {
                calculatorType = typeof (FloatCalculator);
            }
            else if (type == typeof (double))
            {
                calculatorType = typeof (DoubleCalculator);
            }
            else if (type == typeof (decimal))
            {
                calculatorType = typeof (DecimalCalculator);
            }
            return calculatorType;
        }

        /// <summary>
        /// Makes calculator or returns exist.
        /// </summary>
        public static ICalculator<T> Calculator
        {
            get
            {
                // Created on first use and then reused. Static fields are separate for each closed
                // type, so Number<int> and Number<double> each hold their own calculator.
                if (_fCalculator == null)
                    MakeCalculator();
                return _fCalculator;
            }
        }

        /// <summary>
        /// Makes calculator.
        /// </summary>
        protected static void MakeCalculator()
        {
            Type calculatorType = GetCalculatorType();
            // The as cast gives null instead of throwing when the created type does not implement
            // ICalculator<T>.
            _fCalculator = Activator.CreateInstance(calculatorType) as ICalculator<T>;
        }

        /// <summary>
        /// Calculator of arithmetic operations.
        /// </summary>
        private static ICalculator<T> _fCalculator;

        /// <summary>
        /// Addition operation.
        /// </summary>
        /// <param name="a">Value of first operand.</param>
        /// <param name="b">Value of second operand.</param>
        /// <returns>
        /// Operation result.
        /// </returns>
        public static T Sum(T a, T b)
        {
            return Calculator.Add(a, b);
        }

        /// <summary>
        /// Substraction operation.
        /// </summary>
        /// <param name="a">Value of first operand.</param>
        /// <param name="b">Value of second operand.</param>
        /// <returns>
        /// Operation result.
        /// </returns>
        public static T Difference(T a, T b)
        {
            return Calculator.Substract(a, b);
        }


        public static int Compare(T a, T b)
        {
            return Calculator.Compare(a, b);
        }

        /// <summary>
        /// Multiplication operation.
        /// </summary>
        /// <param name="a">Value of first operand.</param>
        /// <param name="b">Value of second operand.</param>
        /// <returns>
        /// Operation result.
        /// </returns>
        public static T Multiply(T a, T b)
        {
            return Calculator.Multiply(a, b);
        }

        /// <summary>
        /// Divisioning operation.
        /// </summary>
        /// <param name="a">Value of first operand.</param>
        /// <param name="b">Value of second operand.</param>
        /// <returns>
        /// Operation result.
        /// </returns>
        public static T Divide(T a, T b)
        {
            return Calculator.Divide(a, b);
        }

        /// <summary>
        /// The divisor stays an int, so Number&lt;double&gt;.Divide(7.0, 2) hands 2 to the
        /// calculator's int overload.
        /// </summary>
        public static T Divide(T a, int b)
        {
            return Calculator.Divide(a, b);
        }

        /// <summary>
        /// Lets a plain T stand where a Number&lt;T&gt; is expected, for example Number&lt;int&gt;
        /// n = 5.
        /// </summary>
        public static implicit operator Number<T>(T a)
        {
            return new Number<T>(a);
        }

        /// <summary>
        /// Unwraps the stored value. A wrapper made by the default constructor yields default(T),
        /// which is 0 for int.
        /// </summary>
        public static implicit operator T(Number<T> a)
        {
            return a._value;
        }

        public static Number<T> operator +(Number<T> a, Number<T> b)
        {
            // The result goes back through the implicit conversion, so every operator returns a
            // new wrapper and leaves both operands unchanged.
            return (Number<T>)Number<T>.Calculator.Add((T)a._value, (T)b._value);
        }

        public static Number<T> operator +(Number<T> a, int b)
        {
            return (Number<T>)Number<T>.Calculator.Add((T)a._value, b);
        }

        public static Number<T> operator -(Number<T> a, Number<T> b)
        {
            // (T)a and (T)b use the implicit unwrap operator above.
            return (Number<T>)Number<T>.Calculator.Substract((T)a, (T)b);
        }

        public static Number<T> operator -(Number<T> a, int b)
        {
            return (Number<T>)Number<T>.Calculator.Substract((T)a, b);
        }

        /// <summary>
        /// Only &gt; and &lt; are defined. Since == is not overloaded, comparing two wrappers with
        /// == compares references, not values.
        /// </summary>
        public static bool operator >(Number<T> a, Number<T> b)
        {
            return Number<T>.Calculator.Compare((T)a, (T)b) > 0;
        }

        public static bool operator <(Number<T> a, Number<T> b)
        {
            return Number<T>.Calculator.Compare((T)a, (T)b) < 0;
        }

        public static Number<T> operator *(Number<T> a, Number<T> b)
        {
            return (Number<T>)Number<T>.Calculator.Multiply((T)a, (T)b);
        }

        public static Number<T> operator *(Number<T> a, int b)
        {
            return (Number<T>)Number<T>.Calculator.Multiply((T)a, b);
        }

        public static Number<T> operator /(Number<T> a, Number<T> b)
        {
            return (Number<T>)Number<T>.Calculator.Divide((T)a, (T)b);
        }

        public static Number<T> operator /(Number<T> a, int b)
        {
            return (Number<T>)Number<T>.Calculator.Divide((T)a, b);
        }
    }
}
