using System;

namespace GarteTo.Framework.Utilities
{
    /// <summary>
    /// Provides utilities for algebraic formulas.
    /// </summary>
    [ExcludeDocumentation]
    public sealed class AlgebraUtilities
    {
        /// <summary>
        /// Finds solutions to a system of linear equations.
        /// </summary>
        /// <param name="A">Coefficients of variables.</param>
        /// <param name="B">Column vector.</param>
        /// <returns>If a solution is found, returns an array containing the values of variables, 
        /// otherwise returns null.</returns>
        public static double[] SolveLinearSystemEquations(double[][] A, double[] B)
        {
            if (A == null)
                throw ExceptionBuilder.ArgumentNull("A");
            if (B == null)
                throw ExceptionBuilder.ArgumentNull("B");

            int i, j, k;
            int n = B.Length;
            if (A.Length != B.Length)
                throw ExceptionBuilder.ArrayHasInvalidLength("A", "B.Length");

            for (i = 0; i < n; i++)
            {
                if (A[i] == null)
                    throw ExceptionBuilder.ArgumentNull(String.Format("A[{0}]", i));
                if (A[i].Length != n)
                    throw ExceptionBuilder.ArrayHasInvalidLength(String.Format("A[{0}]", i), "B.Length");
            }

            // The solver works on copies, so A and B are left unchanged.
            double[][] AC = new double[n][];
            double[] z = new double[n];

            for (i = 0; i < n; i++)
            {
                z[i] = B[i];
                AC[i] = new double[n];
                for (j = 0; j < n; j++)
                    AC[i][j] = A[i][j];
            }

            double[] X1 = new double[n];
            double[] X = new double[n];
            // xo records which unknown each column holds after column swaps, so the results can be
            // put back in order at the end.
            int[] xo = new int[n];
            for (i = 0; i < n; i++)
            {
                xo[i] = i;
            }

            for (i = 0; i < n; i++)
            {
                // align columns, to make non-zero value at position [i][i]
                if (AC[i][i] == 0)
                {
                    // A zero pivot is replaced by the largest entry to its right in the same row,
                    // since columns to the left are already eliminated. If all of them are zero,
                    // there is no unique solution and null is returned.
                    int max = i;
                    for (j = (i + 1); j < n; j++)
                    {
                        if (Math.Abs(AC[i][j]) > Math.Abs(AC[i][max]))
                            max = j;
                    }

                    if (max == i)
                        return null;
                    // Swapping columns reorders the unknowns, not the equations, so z stays as it
                    // is.
                    ExchangeColumns(AC, z, i, max);

                    int temp = xo[i];
                    xo[i] = xo[max];
                    xo[max] = temp;
                }

                for (j = i + 1; j < n; j++)
                {
                    if (AC[i][i] == 0)
                        return null;

                    // This removes column i from every row below it, leaving AC upper triangular.
                    double factor = AC[j][i] / AC[i][i];
                    for (k = 0; k < n; k++)
                        AC[j][k] -= AC[i][k] * factor;

                    z[j] -= z[i] * factor;
                }
            }

            // Back substitution runs from the last row up.
            for (i = n - 1; i >= 0; i--)
            {
                X1[i] = z[i] / AC[i][i];
                for (j = i - 1; j >= 0; j--)
                    z[j] -= AC[j][i] * X1[i];
            }

            // Example: if columns 0 and 1 were swapped, X1[0] holds the second unknown and is
            // stored in X[1].
            for (i = 0; i < n; i++)
                X[xo[i]] = X1[i];
            return X;
        }

        /// <summary>
        /// Finds solutions to a quadratic equation.
        /// </summary>
        /// <param name="coefficients">Coefficients of the equation.</param>
        /// <returns>If a solution is found, returns an array containing the values of the solution, 
        /// otherwise returns null.</returns>
        public static double[] SolveQuadraticEquation(double[] coefficients)
        {
            if (coefficients == null)
                throw ExceptionBuilder.ArgumentNull("coefficients");
            if (coefficients.Length != 3)
                throw ExceptionBuilder.ArrayHasInvalidLength("coefficients", 3);

            double a = coefficients[0];
            double b = coefficients[1];
            double c = coefficients[2];

            // The coefficients are a, b and c of a*x^2 + b*x + c. For example, {1, -3, 2} gives
            // discriminant 1 and roots {1, 2}. A double root is returned twice.
            double discriminant = b * b - 4d * a * c;
            if (discriminant < 0)
                return null;
            else
            {
                double[] solution = new double[2];
                // With a > 0 the smaller root comes first.
                solution[0] = (-b - Math.Sqrt(discriminant)) / (2d * a);
                solution[1] = (-b + Math.Sqrt(discriminant)) / (2d * a);
                return solution;
            }
        }

        static private void ExchangeColumns(double[][] A, double[] B, int index1, int index2)
        {
            double temp = 0;
            // B supplies only the row count; the right-hand side is not swapped.
            for (int row = 0; row < B.Length; row++)
            {
                temp = A[row][index2];
                A[row][index2] = A[row][index1];
                A[row][index1] = temp;
            }
        }

        /// <summary>
        /// Returns a positive values if x is greater than zero, otherwise returns 0.0.
        /// </summary>
        /// <param name="x">Value to calculate.</param>
        /// <returns>Double value.</returns>
        public static double StepMod(double x)
        {
            // The test is written as !(x > 0) so that NaN also gives 0.
            if (!(x > 0))
                return 0;
            return x;
        }
    }
}
