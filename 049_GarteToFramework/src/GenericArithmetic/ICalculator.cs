/*
 * Abstracts arithmetic over T so generic code can add, subtract, multiply, divide, compare, take
 * square roots and absolute values, with int overloads.
 */
namespace GarteTo.Framework.GenericArithmetic
{
    public interface ICalculator<T>
    {
        T Add (T a, T b);
        T Add (T a, int b);

        T Substract (T a, T b);
        T Substract (T a, int b);

        int Compare (T a, T b);

        T Multiply (T a, T b);
        T Multiply (T a, int b);

        T Divide (T a, T b);
        T Divide (T a, int b);

        T Sqrt (T a);

        T Abs (T a);
    }
}
