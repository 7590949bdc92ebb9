using System;
using System.ComponentModel;
using System.Text;
using System.Drawing.Design;
using GarteTo.Reporting.DOM;

using GarteTo.Framework;
using GarteTo.Framework.GenericArithmetic;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Utilities;

namespace GarteTo.Reporting.Data.Olap
{
    /// <summary>
    /// Base class for aggregation function.
    /// </summary>
    [Editor("GarteTo.Reporting.Data.Olap.Design.AggregateFunctionFactoryEditor, GarteTo.Reporting", typeof(UITypeEditor))]
    public abstract class AggregateFunctionFactory
    {
        /// <summary>
        /// Gets value indicates whether this aggregate 
        /// function provides percentage.
        /// </summary>
        [Browsable(false)]
        public abstract bool CanGetPercent
        {
            get;
        }

        /// <summary>
        /// Gets the localized name of a given aggregate function.
        /// </summary>
        public abstract string GetName();

        [ExcludeDocumentation]
        protected AggregateFunctionFactory()
        {
            // Keep this in step with the DefaultValue attribute on DataType, so the designer
            // treats Double as the unchanged default.
            DataType = AggregateDataType.Double;
        }

        /// <summary>
        /// Creates aggregate function for the type given by <see cref="DataType"/>.
        /// </summary>
        /// <returns>Created aggregate function.</returns>
        public virtual IAggregateFunction CreateFunction()
        {
            // Maps the DataType setting onto a concrete numeric type. Any value not listed falls
            // back to double, the same as the default.
            switch (DataType)
            {
                case AggregateDataType.Double:
                    return CreateFunction<double>();
                case AggregateDataType.Decimal:
                    return CreateFunction<decimal>();
                case AggregateDataType.Integer:
                    return CreateFunction<int>();
                default:
                    return CreateFunction<double>();
            }
        }

        /// <summary>
        /// Creates aggregate function with a given type.
        /// </summary>
        /// <typeparam name="T">A type to create aggregate function.</typeparam>
        /// <returns>Created aggregate function.</returns>
        public virtual IAggregateFunction CreateFunction<T>()
        {
            // The base class creates nothing. Each concrete aggregate overrides this to return its
            // typed function.
            return null;
        }

        /// <summary>
        /// Gets or sets the type used for aggregation.
        /// </summary>
        [DefaultValue(AggregateDataType.Double)]
        [Browsable(true)]
        public AggregateDataType DataType
        {
            get;
            set;
        }

        /// <summary>
        /// The designer displays the localized name.
        /// </summary>
        public override string ToString()
        {
            return GetName();
        }

        /// <summary>
        /// Equality depends only on the concrete class. Two factories of the same kind compare
        /// equal even if their DataType differs.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            return GetType() == obj.GetType();
        }

        /// <summary>
        /// Hashes by type so that it stays consistent with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return GetType().GetHashCode();
        }

        private static Exception GetAggregateError()
        {
            // All aggregates raise the same error when they have too few values to produce a
            // result.
            return ReportingExceptionBuilder.IncorrectDataForAggregate();
        }

        /// <summary>
        /// Gets the sum of the values of a specified measure that 
        /// satisfy a specified criterion.
        /// </summary>
        public class Sum : AggregateFunctionFactory
        {

            #region [.AggregateFunctionFactory's members.]

            /// <summary>
            /// Gets value indicates whether this aggregate 
            /// function provides percentage.
            /// </summary>
            public override bool CanGetPercent
            {
                get { return true; }
            }

            /// <summary>
            /// Gets the localized name of a given aggregate function.
            /// </summary>
            public override string GetName()
            {
                // Looks up the localized name, with "Sum" as the fallback text.
                return Language.CurrentLanguage.GetString("Reporting.Data.Olap.Aggregation", "Sum", "Sum");
            }

            /// <summary>
            /// Creates aggregate function with a given type.
            /// </summary>
            /// <typeparam name="T">
            /// A type to create aggregate function.
            /// </typeparam>
            /// <returns>
            /// Created aggregate function.
            /// </returns>
            public override IAggregateFunction CreateFunction<T>()
            {
                return new SumFunction<T>();
            }

            #endregion

            #region [.internal class SumFunction<T>.]

            private class SumFunction<T> : AggregateFunction<T>
            {
                private Number<T> result = new Number<T>();

                private bool isFill = false;

                public override bool ValidResult
                {
                    get { return isFill; }
                }

                /// <summary>
                /// Adds a value to the aggregate function (typed).
                /// </summary>
                /// <param name="value">
                /// Value to be added.
                /// </param>
                public override void AddValueT(Number<T> value)
                {
                    // Marks that at least one value arrived. GetResultT and ValidResult rely on
                    // this rather than on the sum being non-zero, because values may legitimately
                    // sum to zero.
                    isFill = true;

                    result += value;
                }

                /// <summary>
                /// Performs aggregation for all added values (typed).
                /// </summary>
                /// <returns>
                /// Aggregation result.
                /// </returns>
                /// <remarks>
                /// Method performs aggregation for all previously added
                /// values with the aggregate function.
                /// </remarks>
                public override Number<T> GetResultT()
                {
                    // An empty input raises the incorrect-data error instead of returning the
                    // initial Number<T>.
                    if (!isFill)
                    {
                        throw GetAggregateError();
                    }

                    return result;
                }
            }

            #endregion
        }

        /// <summary>
        /// Gets the number of the values of a specified field that satisfy
        /// a specified criterion.
        /// </summary>
        public class Count : AggregateFunctionFactory
        {

            #region [.AggregateFunctionFactory's members.]

            /// <summary>
            /// Gets value indicates whether this aggregate 
            /// function provides percentage.
            /// </summary>
            public override bool CanGetPercent
            {
                get { return true; }
            }

            /// <summary>
            /// Gets the localized name of a given aggregate function.
            /// </summary>
            public override string GetName()
            {
                return Language.CurrentLanguage.GetString("Reporting.Data.Olap.Aggregation", "Count", "Count");
            }

            /// <summary>
            /// Creates aggregate function with a given type.
            /// </summary>
            /// <typeparam name="T">
            /// A type to create aggregate function.
            /// </typeparam>
            /// <returns>
            /// Created aggregate function.
            /// </returns>
            public override IAggregateFunction CreateFunction<T>()
            {
                return new CountFunction<T>();
            }

            #endregion

            #region [.internal class CountFunction<T>.]

            private class CountFunction<T> : AggregateFunction<T>
            {
                private Number<T> result = new Number<T>();

                public override bool ValidResult
                {
                    get { return true; }
                }

                /// <summary>
                /// Adds a value to the aggregate function (typed).
                /// </summary>
                /// <param name="value">
                /// Value to be added.
                /// </param>
                public override void AddValueT(Number<T> value)
                {
                    // Counts calls and ignores the value itself. ValidResult is always true, so
                    // with no values the result is the initial Number<T>.
                    result += 1;
                }

                /// <summary>
                /// Performs aggregation for all added values (typed).
                /// </summary>
                /// <returns>
                /// Aggregation result.
                /// </returns>
                /// <remarks>
                /// Method performs aggregation for all previously added
                /// values with the aggregate function.
                /// </remarks>
                public override Number<T> GetResultT()
                {
                    return result;
                }
            }

            #endregion
        }

        /// <summary>
        ///  Gets the minimum among all values in the column specified as an argument. 
        /// </summary>
        /// <remarks>
        /// The minimum in the column, with the same datatype.
        /// </remarks>
        public class Min : AggregateFunctionFactory
        {

            #region [.AggregateFunctionFactory's members.]

            /// <summary>
            /// Gets value indicates whether this aggregate 
            /// function provides percentage.
            /// </summary>
            public override bool CanGetPercent
            {
                get { return false; }
            }

            /// <summary>
            /// Gets the localized name of a given aggregate function.
            /// </summary>
            public override string GetName()
            {
                return Language.CurrentLanguage.GetString("Reporting.Data.Olap.Aggregation", "Min", "Min");
            }

            /// <summary>
            /// Creates aggregate function with a given type.
            /// </summary>
            /// <typeparam name="T">
            /// A type to create aggregate function.
            /// </typeparam>
            /// <returns>
            /// Created aggregate function.
            /// </returns>
            public override IAggregateFunction CreateFunction<T>()
            {
                return new MinFunction<T>();
            }
            #endregion

            #region [.internal class MinFunction<T>.]

            private class MinFunction<T> : AggregateFunction<T>
            {
                private Number<T> result = new Number<T>();

                private bool isFill = false;

                /// <summary>
                /// Adds a value to the aggregate function (typed).
                /// </summary>
                /// <param name="value">
                /// Value to be added.
                /// </param>
                public override void AddValueT(Number<T> value)
                {
                    // The first value seeds the minimum, so the result never depends on the
                    // initial Number<T>. Later values replace it only when they are strictly
                    // smaller, which means equal values keep the earlier one.
                    if (isFill == false)
                    {
                        result = value;
                        isFill = true;
                    }
                    else if (value < result)
                    {
                        result = value;
                    }
                }

                /// <summary>
                /// Performs aggregation for all added values (typed).
                /// </summary>
                /// <returns>
                /// Aggregation result.
                /// </returns>
                /// <remarks>
                /// Method performs aggregation for all previously added
                /// values with the aggregate function.
                /// </remarks>
                public override Number<T> GetResultT()
                {
                    if (!isFill)
                    {
                        throw GetAggregateError();
                    }

                    return result;
                }

                public override bool ValidResult
                {
                    get { return isFill; }
                }
            }

            #endregion
        }

        /// <summary>
        ///  Gets the maximum among all values in the column specified as an argument. 
        /// </summary>
        /// <remarks>
        /// The maximum in the column, with the same datatype.
        /// </remarks>
        public class Max : AggregateFunctionFactory
        {

            #region [.AggregateFunctionFactory's members.]

            /// <summary>
            /// Gets value indicates whether this aggregate 
            /// function provides percentage.
            /// </summary>
            public override bool CanGetPercent
            {
                get { return false; }
            }

            /// <summary>
            /// Gets the localized name of a given aggregate function.
            /// </summary>
            public override string GetName()
            {
                return Language.CurrentLanguage.GetString("Reporting.Data.Olap.Aggregation", "Max", "Max");
            }

            /// <summary>
            /// Creates aggregate function with a given type.
            /// </summary>
            /// <typeparam name="T">
            /// A type to create aggregate function.
            /// </typeparam>
            /// <returns>
            /// Created aggregate function.
            /// </returns>
            public override IAggregateFunction CreateFunction<T>()
            {
                return new MaxFunction<T>();
            }
            #endregion

            #region [.internal class MaxFunction<T>.]

            private class MaxFunction<T> : AggregateFunction<T>
            {
                private Number<T> result = new Number<T>();

                private bool isFill = false;


                /// <summary>
                /// Adds a value to the aggregate function (typed).
                /// </summary>
                /// <param name="value">
                /// Value to be added.
                /// </param>
                public override void AddValueT(Number<T> value)
                {
                    // The first value seeds the maximum. Later values replace it only when they
                    // are strictly greater.
                    if (isFill == false)
                    {
                        result = value;
                        isFill = true;
                    }
                    else if (value > result)
                    {
                        result = value;
                    }
                }

                /// <summary>
                /// Performs aggregation for all added values (typed).
                /// </summary>
                /// <returns>
                /// Aggregation result.
                /// </returns>
                /// <remarks>
                /// Method performs aggregation for all previously added
                /// values with the aggregate function.
                /// </remarks>
                public override Number<T> GetResultT()
                {
                    if (!isFill)
                    {
                        throw GetAggregateError();
                    }

                    return result;
                }

                public override bool ValidResult
                {
                    get { return isFill; }
                }
            }
            #endregion
        }


        /// <summary>
        /// Gets the mathematical mean of all the values in the column specified as an argument. 
        /// </summary>
        public class Avg : AggregateFunctionFactory
        {

            #region [.AggregateFunctionFactory's members.]

            /// <summary>
            /// Gets value indicates whether this aggregate 
            /// function provides percentage.
            /// </summary>
            public override bool CanGetPercent
            {
                get { return false; }
            }

            /// <summary>
            /// Gets the localized name of a given aggregate function.
            /// </summary>
            public override string GetName()
            {
                return Language.CurrentLanguage.GetString("Reporting.Data.Olap.Aggregation", "Avg", "Avg");
            }
            /// <summary>
            /// Creates aggregate function with a given type.
            /// </summary>
            /// <typeparam name="T">
            /// A type to create aggregate function.
            /// </typeparam>
            /// <returns>
            /// Created aggregate function.
            /// </returns>
            public override IAggregateFunction CreateFunction<T>()
            {
                return new AvgFunction<T>();
            }
            #endregion

            #region [.internal class AvgFunction<T>.]

            private class AvgFunction<T> : AggregateFunction<T>
            {
                private Number<T> sum = new Number<T>();
                private int count;

                /// <summary>
                /// Adds a value to the aggregate function (typed).
                /// </summary>
                /// <param name="value">
                /// Value to be added.
                /// </param>
                public override void AddValueT(Number<T> value)
                {
                    sum += value;
                    count++;
                }

                /// <summary>
                /// Performs aggregation for all added values (typed).
                /// </summary>
                /// <returns>
                /// Aggregation result.
                /// </returns>
                /// <remarks>
                /// Method performs aggregation for all previously added
                /// values with the aggregate function.
                /// </remarks>
                public override Number<T> GetResultT()
                {
                    // With no values the mean is undefined, so an error is thrown. ValidResult
                    // reports the same condition as count > 0.
                    if (count == 0)
                    {
                        throw GetAggregateError();
                    }

                    // Divides the accumulated sum by the count. The division follows Number<T>
                    // arithmetic for the chosen data type.
                    return sum / count;
                }
                public override bool ValidResult
                {
                    get { return count > 0; }
                }
            }

            #endregion
        }

        /// <summary>
        ///  Gets the statistical standard deviation of all values in column specified as an argument. 
        /// </summary>
        public class StandardDeviation : AggregateFunctionFactory
        {

            #region [.AggregateFunctionFactory's members.]

            /// <summary>
            /// Gets value indicates whether this aggregate 
            /// function provides percentage.
            /// </summary>
            public override bool CanGetPercent
            {
                get { return true; }
            }

            /// <summary>
            /// Gets the localized name of a given aggregate function.
            /// </summary>
            public override string GetName()
            {
                return Language.CurrentLanguage.GetString("Reporting.Data.Olap.Aggregation", "StandardDeviation", "Standard Deviation");
            }
            /// <summary>
            /// Creates aggregate function with a given type.
            /// </summary>
            /// <typeparam name="T">
            /// A type to create aggregate function.
            /// </typeparam>
            /// <returns>
            /// Created aggregate function.
            /// </returns>
            public override IAggregateFunction CreateFunction<T>()
            {
                return new StandardDeviationFunction<T>();
            }
            #endregion

            #region [.internal class StandardDeviationFunction<T>.]

            private class StandardDeviationFunction<T> : AggregateFunction<T>
            {
                private Number<T> sum = new Number<T>();
                private Number<T> sumSqr = new Number<T>();
                private int n;

                /// <summary>
                /// Adds a value to the aggregate function (typed).
                /// </summary>
                /// <param name="value">
                /// Value to be added.
                /// </param>
                public override void AddValueT(Number<T> value)
                {
                    // All three accumulators are updated together on every call. The result
                    // formulas assume n, sum and sumSqr describe the same set of values.
                    n++;
                    sum += value;
                    sumSqr += value * value;
                }

                /// <summary>
                /// Performs aggregation for all added values (typed).
                /// </summary>
                /// <returns>
                /// Aggregation result.
                /// </returns>
                /// <remarks>
                /// Method performs aggregation for all previously added
                /// values with the aggregate function.
                /// </remarks>
                public override Number<T> GetResultT()
                {
                    if (n == 0)
                    {
                        throw GetAggregateError();
                    }

                    Number<T> ex = sum / n;
                    // The inner expression equals Σ(x - mean)², written using only the running
                    // sums. For 2, 4, 6: sum = 12, sumSqr = 56, mean = 4, giving 56 - 96 + 48 = 8.
                    // Dividing by n gives the population variance 8/3, and its square root is
                    // about 1.633.
                    return Number<T>.Calculator.Sqrt((sumSqr - ex * sum * 2 + ex * ex * n) / n);
                }
                public override bool ValidResult
                {
                    get { return n > 0; }
                }
            }
            #endregion
        }


        /// <summary>
        ///  Gets the estimate of the statistical standard deviation of all values in column specified as an argument. 
        /// </summary>
        public class EstimateOfStandardDeviation : AggregateFunctionFactory
        {

            #region [.AggregateFunctionFactory's members.]

            /// <summary>
            /// Gets value indicates whether this aggregate 
            /// function provides percentage.
            /// </summary>
            public override bool CanGetPercent
            {
                get { return true; }
            }

            /// <summary>
            /// Gets the localized name of a given aggregate function.
            /// </summary>
            public override string GetName()
            {
                return Language.CurrentLanguage.GetString("Reporting.Data.Olap.Aggregation", "EstimateOfStandardDeviation", "Estimate of Standard Deviation");
            }
            /// <summary>
            /// Creates aggregate function with a given type.
            /// </summary>
            /// <typeparam name="T">
            /// A type to create aggregate function.
            /// </typeparam>
            /// <returns>
            /// Created aggregate function.
            /// </returns>
            public override IAggregateFunction CreateFunction<T>()
            {
                return new EstimateOfStandardDeviationFunction<T>();
            }
            #endregion

            #region [.internal class EstimateOfStandardDeviationFunction<T>.]

            private class EstimateOfStandardDeviationFunction<T> : AggregateFunction<T>
            {
                private Number<T> sum = new Number<T>();
                private Number<T> sumSqr = new Number<T>();
                private int n;

                /// <summary>
                /// Adds a value to the aggregate function (typed).
                /// </summary>
                /// <param name="value">
                /// Value to be added.
                /// </param>
                public override void AddValueT(Number<T> value)
                {
                    n++;
                    sum += value;
                    sumSqr += value * value;
                }

                /// <summary>
                /// Performs aggregation for all added values (typed).
                /// </summary>
                /// <returns>
                /// Aggregation result.
                /// </returns>
                /// <remarks>
                /// Method performs aggregation for all previously added
                /// values with the aggregate function.
                /// </remarks>
                public override Number<T> GetResultT()
                {
                    // One value gives n - 1 = 0, so the estimate requires n >= 2. ValidResult uses
                    // the matching n > 1.
                    if (n < 2)
                    {
                        throw GetAggregateError();
                    }

                    Number<T> ex = sum / n;
                    // This is the same sum of squared deviations, divided by n - 1 instead of n.
                    // For 2, 4, 6 that gives 8/2 = 4, whose square root is 2. The n < 2 guard
                    // above keeps n - 1 from being zero.
                    return Number<T>.Calculator.Sqrt((sumSqr - ex * sum * 2 + ex * ex * n) / (n - 1));
                }
                public override bool ValidResult
                {
                    get { return n > 1; }
                }
            }
            #endregion
        }

        /// <summary>
        ///  Gets the statistical variance of all values in column specified as an argument. 
        /// </summary>
        public class Variance : AggregateFunctionFactory
        {

            #region [.AggregateFunctionFactory's members.]

            /// <summary>
            /// Gets value indicates whether this aggregate 
            /// function provides percentage.
            /// </summary>
            public override bool CanGetPercent
            {
                get { return true; }
            }

            /// <summary>
            /// Gets the localized name of a given aggregate function.
            /// </summary>
            public override string GetName()
            {
                return Language.CurrentLanguage.GetString("Reporting.Data.Olap.Aggregation", "Variance", "Variance");
            }
            /// <summary>
            /// Creates aggregate function with a given type.
            /// </summary>
            /// <typeparam name="T">
            /// A type to create aggregate function.
            /// </typeparam>
            /// <returns>
            /// Created aggregate function.
            /// </returns>
            public override IAggregateFunction CreateFunction<T>()
            {
                return new VarianceFunction<T>();
            }
            #endregion

            #region [.internal class VarianceFunction<T>.]

            private class VarianceFunction<T> : AggregateFunction<T>
            {
                private Number<T> sum = new Number<T>();
                private Number<T> sumSqr = new Number<T>();
                private int n;

                /// <summary>
                /// Adds a value to the aggregate function (typed).
                /// </summary>
                /// <param name="value">
                /// Value to be added.
                /// </param>
                public override void AddValueT(Number<T> value)
                {
                    n++;
                    sum += value;
                    sumSqr += value * value;
                }

                /// <summary>
                /// Performs aggregation for all added values (typed).
                /// </summary>
                /// <returns>
                /// Aggregation result.
                /// </returns>
                /// <remarks>
                /// Method performs aggregation for all previously added
                /// values with the aggregate function.
                /// </remarks>
                public override Number<T> GetResultT()
                {
                    if (n == 0)
                    {
                        throw GetAggregateError();
                    }

                    Number<T> ex = sum / n;
                    // Population variance: the sum of squared deviations divided by n. For 2, 4, 6
                    // this is 8/3.
                    return (sumSqr - ex * sum * 2 + ex * ex * n) / n;
                }
                public override bool ValidResult
                {
                    get { return n > 0; }
                }
            }
            #endregion
        }
        /// <summary>
        ///  Gets the estimate of the statistical variance of all values in column specified as an argument. 
        /// </summary>
        public class EstimateOfVariance : AggregateFunctionFactory
        {

            #region [.AggregateFunctionFactory's members.]

            /// <summary>
            /// Gets value indicates whether this aggregate 
            /// function provides percentage.
            /// </summary>
            public override bool CanGetPercent
            {
                get { return true; }
            }

            /// <summary>
            /// Gets the localized name of a given aggregate function.
            /// </summary>
            public override string GetName()
            {
                return Language.CurrentLanguage.GetString("Reporting.Data.Olap.Aggregation", "EstimateOfVariance", "Estimate of variance");
            }
            /// <summary>
            /// Creates aggregate function with a given type.
            /// </summary>
            /// <typeparam name="T">
            /// A type to create aggregate function.
            /// </typeparam>
            /// <returns>
            /// Created aggregate function.
            /// </returns>
            public override IAggregateFunction CreateFunction<T>()
            {
                return new EstimateOfVarianceFunction<T>();
            }
            #endregion

            #region [.internal class EstimateOfVarianceFunction<T>.]

            private class EstimateOfVarianceFunction<T> : AggregateFunction<T>
            {
                private Number<T> sum = new Number<T>();
                private Number<T> sumSqr = new Number<T>();
                private int n;

                /// <summary>
                /// Adds a value to the aggregate function (typed).
                /// </summary>
                /// <param name="value">
                /// Value to be added.
                /// </param>
                public override void AddValueT(Number<T> value)
                {
                    n++;
                    sum += value;
                    sumSqr += value * value;
                }
                /// <summary>
                /// Performs aggregation for all added values (typed).
                /// </summary>
                /// <returns>
                /// Aggregation result.
                /// </returns>
                /// <remarks>
                /// Method performs aggregation for all previously added
                /// values with the aggregate function.
                /// </remarks>
                public override Number<T> GetResultT()
                {
                    // Requires at least two values, because the divisor below is n - 1.
                    if (n < 2)
                    {
                        throw GetAggregateError();
                    }

                    Number<T> ex = sum / n;
                    // Sample (estimate) variance: the sum of squared deviations divided by n - 1.
                    // For 2, 4, 6 this is 4. It needs at least two values.
                    return (sumSqr - ex * sum * 2 + ex * ex * n) / (n - 1);
                }
                public override bool ValidResult
                {
                    get { return n > 1; }
                }
            }
            #endregion
        }

        /// <summary>
        /// Gets the mathematical median 
        /// of all the values in the column specified as an argument.
        /// </summary>
        public class Median : AggregateFunctionFactory
        {
            #region [.AggregateFunctionFactory's members.]

            /// <summary>
            /// Gets value indicates whether this aggregate 
            /// function provides percentage.
            /// </summary>
            public override bool CanGetPercent
            {
                get { return false; }
            }

            /// <summary>
            /// Gets the localized name of a given aggregate function.
            /// </summary>
            public override string GetName()
            {
                return Language.CurrentLanguage.GetString("Reporting.Data.Olap.Aggregation", "Median", "Median");
            }


            /// <summary>
            /// Creates aggregate function with a given type.
            /// </summary>
            /// <typeparam name="T">
            /// A type to create aggregate function.
            /// </typeparam>
            /// <returns>
            /// Created aggregate function.
            /// </returns>
            public override IAggregateFunction CreateFunction<T>()
            {
                return new MedianFunction<T>();
            }
            #endregion

            #region [.internal class MedianFunction<T>.]

            private class MedianFunction<T> : AggregateFunction<T>
            {
                private Number<T>[] list;
                private bool isSorted = false;
                private int index;

                /// <summary>
                /// Adds a value to the aggregate function (typed).
                /// </summary>
                /// <param name="value">
                /// Value to be added.
                /// </param>
                public override void AddValueT(Number<T> value)
                {
                    if (list == null)
                    {
                        // Starts with capacity 4. Every slot is pre-filled with a new Number<T> so
                        // that no slot is left at its default.
                        list = new Number<T>[4];
                        for (int i = 0; i < list.Length; i++)
                        {
                            list[i] = new Number<T>();
                        }
                    }

                    // When full, capacity doubles (4, 8, 16, ...) and existing values are copied
                    // over. Slots above the old length are left as their default until they are
                    // written.
                    if (index == list.Length)
                    {
                        var oldList = list;

                        list = new Number<T>[list.Length * 2];
                        for (int i = 0; i < oldList.Length; i++)
                        {
                            list[i] = oldList[i];
                        }
                    }

                    list[index++] = value;

                    // Any new value invalidates the sorted state. GetResultT sorts again whenever
                    // this flag is false.
                    isSorted = false;
                }

                /// <summary>
                /// Performs aggregation for all added values (typed).
                /// </summary>
                /// <returns>
                /// Aggregation result.
                /// </returns>
                /// <remarks>
                /// Method performs aggregation for all previously added
                /// values with the aggregate function.
                /// </remarks>
                public override Number<T> GetResultT()
                {
                    // The list is created by the first AddValueT, so null here means no value has
                    // been added.
                    if (list == null)
                    {
                        throw GetAggregateError();
                    }
                    
                    if (!isSorted)
                    {
                        // Only the first index slots hold added values, so only that range is
                        // sorted. Slots past index are unused capacity.
                        Array.Sort(list, 0, index);
                    }

                    // With an even count, the two middle values are averaged. For 1, 3, 5, 7:
                    // index = 4, so the result is (list[1] + list[2]) / 2 = (3 + 5) / 2 = 4. With
                    // an odd count, such as 1, 3, 5, index / 2 = 1 selects 3.
                    if (index % 2 == 0)
                    {
                        return (list[index / 2 - 1] + list[index / 2]) / 2;
                    }

                    return list[index / 2];

                }
                public override bool ValidResult
                {
                    // Valid once any value has been added, because the list is created by the
                    // first AddValueT.
                    get { return list != null; }
                }
            }

            #endregion
        }

        /// <summary>
        /// Gets the skewness 
        /// of all the values in the column specified as an argument.
        /// </summary>
        public class Skewness : AggregateFunctionFactory
        {
            #region [.AggregateFunctionFactory's members.]

            /// <summary>
            /// Gets value indicates whether this aggregate 
            /// function provides percentage.
            /// </summary>
            public override bool CanGetPercent
            {
                get { return true; }
            }

            /// <summary>
            /// Gets the localized name of a given aggregate function.
            /// </summary>
            public override string GetName()
            {
                return Language.CurrentLanguage.GetString("Reporting.Data.Olap.Aggregation", "Skewness", "Skewness");
            }


            /// <summary>
            /// Creates aggregate function with a given type.
            /// </summary>
            /// <typeparam name="T">
            /// A type to create aggregate function.
            /// </typeparam>
            /// <returns>
            /// Created aggregate function.
            /// </returns>
            public override IAggregateFunction CreateFunction<T>()
            {
                return new SkewnessFunction<T>();
            }
            #endregion

            #region [.internal class SkewnessFunction<T>.]
            private class SkewnessFunction<T> : AggregateFunction<T>
            {
                private Number<T> sum = new Number<T>();
                private Number<T> sumSqr = new Number<T>();
                private Number<T> sumThird = new Number<T>();
                private int n;

                /// <summary>
                /// Adds a value to the aggregate function (typed).
                /// </summary>
                /// <param name="value">
                /// Value to be added.
                /// </param>
                public override void AddValueT(Number<T> value)
                {
                    // Σx, Σx², Σx³ and n are kept in step so that skewness can be computed in a
                    // single pass.
                    n++;
                    sum += value;
                    sumSqr += value * value;
                    sumThird += value * value * value;
                }

                /// <summary>
                /// Performs aggregation for all added values (typed).
                /// </summary>
                /// <returns>
                /// Aggregation result.
                /// </returns>
                /// <remarks>
                /// Method performs aggregation for all previously added
                /// values with the aggregate function.
                /// </remarks>
                public override Number<T> GetResultT()
                {
                    // Raises the error under the same conditions that make ValidResult false:
                    // fewer than two values, or an almost-zero spread.
                    if (!ValidResult)
                    {
                        throw GetAggregateError();
                    }

                    Number<T> ex = sum / n;
                    // The denominator is computed before the numerator. Here it is the raw sum of
                    // squared deviations, not a variance, which is why the numerator is scaled by
                    // n.
                    Number<T> denominator = GetDenominator();
                    // This expands the sum of (x - mean)^3 over all values into the stored power
                    // sums, using Σx, Σx², Σx³ and n. For 1, 2, 6: the mean is 3, so the result is
                    // 251 + 27*3 - 41*9 - 27*3 = -118, which matches (-8) + (-1) + 27.
                    Number<T> numerator = sumThird + (sum * ex * ex) * 3 - sumSqr * ex * 3 - (ex * ex * ex) * n;

                    // The sum of cubed deviations is squared, multiplied by n and square-rooted,
                    // then divided by S^1.5, where S is the sum of squared deviations. Both parts
                    // are built from the running sums, so no second pass over the values is
                    // needed.
                    Number<T> result = Number<T>.Calculator.Sqrt(numerator * numerator * n) / (denominator * Number<T>.Calculator.Sqrt(denominator));
                    // The square root is never negative, so the sign of the numerator is applied afterwards.
                    return numerator < new Number<T>() ? new Number<T>() - result : result;
                }

                private Number<T> GetDenominator()
                {
                    Number<T> ex = sum / n;
                    return sumSqr - ex * sum * 2 + ex * ex * n;
                }

                public override bool ValidResult
                {
                    // Needs at least two values and a sum of squared deviations above 0.0000001.
                    // This keeps GetResultT from dividing by zero or near-zero when all values are
                    // equal. The threshold is cast to T, so under integer arithmetic it becomes
                    // whatever that cast yields for T.
                    get { return n > 1 && Number<T>.Compare(Number<T>.Calculator.Abs(GetDenominator()), (T)TypeUtilities.CastType(0.0000001, typeof(T))) > 0; }
                }
            }
            #endregion
        }

        /// <summary>
        /// Gets the excess kurtosis 
        /// of all the values in the column specified as an argument.
        /// </summary>
        public class Kurtosis : AggregateFunctionFactory
        {
            #region [.AggregateFunctionFactory's members.]

            /// <summary>
            /// Gets value indicates whether this aggregate 
            /// function provides percentage.
            /// </summary>
            public override bool CanGetPercent
            {
                get { return true; }
            }

            /// <summary>
            /// Gets the localized name of a given aggregate function.
            /// </summary>
            public override string GetName()
            {
                return Language.CurrentLanguage.GetString("Reporting.Data.Olap.Aggregation", "Kurtosis", "Kurtosis");
            }


            /// <summary>
            /// Creates aggregate function with a given type.
            /// </summary>
            /// <typeparam name="T">
            /// A type to create aggregate function.
            /// </typeparam>
            /// <returns>
            /// Created aggregate function.
            /// </returns>
            public override IAggregateFunction CreateFunction<T>()
            {
                return new KurtosisFunction<T>();
            }
            #endregion

            #region [.internal class KurtosisFunction<T>.]
            private class KurtosisFunction<T> : AggregateFunction<T>
            {
                private Number<T> sum = new Number<T>();
                private Number<T> sumSqr = new Number<T>();
                private Number<T> sumThird = new Number<T>();
                private Number<T> sumFourth = new Number<T>();
                private int n;

                /// <summary>
                /// Adds a value to the aggregate function (typed).
                /// </summary>
                /// <param name="value">
                /// Value to be added.
                /// </param>
                public override void AddValueT(Number<T> value)
                {
                    // Powers up to the fourth are accumulated. With large values, integer or
                    // decimal arithmetic can overflow here long before the sum itself would.
                    n++;
                    sum += value;
                    sumSqr += value * value;
                    sumThird += value * value * value;
                    sumFourth += value * value * value * value;
                }

                /// <summary>
                /// Performs aggregation for all added values (typed).
                /// </summary>
                /// <returns>
                /// Aggregation result.
                /// </returns>
                /// <remarks>
                /// Method performs aggregation for all previously added
                /// values with the aggregate function.
                /// </remarks>
                public override Number<T> GetResultT()
                {
                    // The guard goes through ValidResult, so the error and validity conditions
                    // cannot drift apart.
                    if (!ValidResult)
                    {
                        throw GetAggregateError();
                    }
                    Number<T> ex = sum / n;
                    Number<T> denominator = GetDenominator();
                    // This is the binomial expansion of Σ(x - mean)^4 into the stored sums Σx⁴,
                    // Σx³, Σx², Σx and n. The coefficients 1, -4, 6, -4, 1 must stay paired with
                    // ascending powers of the mean.
                    Number<T> numerator = sumFourth - sumThird * ex * 4 + (sumSqr * ex * ex) * 6 - (sum * ex * ex * ex) * 4 + ex * ex * ex * ex * n;

                    // Computes n * Σ(x - mean)^4 / (Σ(x - mean)²)^2, then subtracts 3 so that the
                    // result is excess kurtosis. For 1, 2, 3: the fourth-power deviations sum to 2
                    // and the squared deviations sum to 2, so the result is 3 * 2 / 4 - 3 = -1.5.
                    return numerator / (denominator * denominator) * n - 3;
                }

                private Number<T> GetDenominator()
                {
                    Number<T> ex = sum / n;
                    return sumSqr - ex * sum * 2 + ex * ex * n;
                }

                public override bool ValidResult
                {
                    // Uses the same guard as Skewness: at least two values, and a sum of squared
                    // deviations whose absolute value exceeds 0.0000001. Without it, a constant
                    // column would divide by zero.
                    get { return n > 1 && Number<T>.Calculator.Compare(Number<T>.Calculator.Abs(GetDenominator()), (T)TypeUtilities.CastType(0.0000001, typeof(T))) > 0; }
                }
            }
            #endregion
        }
    }
}
