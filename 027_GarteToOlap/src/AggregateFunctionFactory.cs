/*
 * Defines the aggregations that can be applied to a series of numbers. Each nested factory class
 * reports a localized name and whether percentages are allowed, and creates a fresh accumulator
 * struct. The accumulator receives values one at a time through AddValue, and GetResult then
 * computes the answer. Callers should check ValidResult first, because GetResult throws through
 * OlapExceptionBuilder when too few values were added; Count is the one exception and is always
 * valid. Most accumulators keep only running sums, so their memory use is constant. Median is
 * different: it stores every value and sorts them when asked. Factories compare equal by runtime
 * type.
 */
using System;
using System.Text;
using GarteTo.Framework;
using GarteTo.Framework.Localization;
using GarteTo.Olap.Design;
using System.ComponentModel;
using System.Drawing.Design;

namespace GarteTo.Olap
{
    /// <summary>
    /// Provides access to instances of classes that perform calculations specified using the &quot;Summary&quot; property.
    /// </summary>
    [Editor(typeof(AggregateFunctionFactoryEditor), typeof(UITypeEditor))]
    public abstract class AggregateFunctionFactory
    {
        /// <summary>
        /// Creates an instance of a data aggregation class.
        /// </summary>
        /// <returns>
        /// A new <see cref="IAggregateFunction"/> that accumulates values and calculates the aggregation result.
        /// </returns>
        public abstract IAggregateFunction CreateFuntion();

        /// <summary>
        /// Defines whether an aggregation allows to calculate a percentage.
        /// </summary>
        public abstract bool CanGetPercent { get; }

        /// <summary>
        /// Retrieves a mnemonic name of the aggregation.
        /// </summary>
        public abstract string GetName();

        #region Object

        /// <summary>
        /// Protected, so instances exist only through the nested subclasses. Equality below depends
        /// on that runtime type alone.
        /// </summary>
        [ExcludeDocumentation]
        protected AggregateFunctionFactory()
        {
        }
        
        /// <summary>
        /// Shows the localized aggregation name, so the text can change with the current language.
        /// </summary>
        public override string ToString()
        {
            return GetName();
        }

        /// <summary>
        /// Factories carry no state, so two instances of the same subclass are equal. For example,
        /// new Sum() equals another new Sum() but not a new Count().
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && GetType() == obj.GetType();
        }

        /// <summary>
        /// Hashes the runtime type so that instances equal under Equals always share a hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return GetType().GetHashCode();
        }

        #endregion

        #region AggregateFunctionFactory.Sum 

        /// <summary>
        /// Defines a &quot;Sum&quot; aggregation.
        /// </summary>
        public class Sum : AggregateFunctionFactory
        {
            #region AggregateFunctionFactory Members

            /// <summary>
            /// Sum is one of the aggregations that allow percentages. Min, Max, Avg and Median
            /// return false for this property.
            /// </summary>
            public override bool CanGetPercent
            {
                get
                {
                    return true;
                }
            }

            public override IAggregateFunction CreateFuntion()
            {
                return new SumFunction();
            }


            public override string GetName()
            {
                return Language.CurrentLanguage.GetString("Olap.Aggregation", "Sum", "Sum");
            } 

            #endregion
        }

        #region SumFunction

        /// <summary>
        /// This is a struct, so returning it as IAggregateFunction boxes it. Every later AddValue
        /// call through that interface reference then updates the same boxed copy.
        /// </summary>
        struct SumFunction : IAggregateFunction
        {
            #region IFunction Members
            public void AddValue(double value)
            {
                // This flag separates "no values yet" from a real sum of zero. ValidResult and
                // GetResult depend on it.
                isFill = true;
                result += value;
            }

            public double GetResult()
            {
                // With no values added there is no sum to report, so this throws instead of
                // returning 0.
                if (!isFill)
                    throw OlapExceptionBuilder.InvalidAggregation();

                return result;
            }
            public bool ValidResult
            {
                get 
                {
                    return isFill;
                }
            }
            #endregion

            private bool isFill;
            private double result;
        }

        #endregion

        #endregion

        #region AggregateFunctionFactory.Count 

        /// <summary>
        /// Defines a &quot;Count&quot; aggregation.
        /// </summary>
        /// <remarks>Recommended for text worksheet columns.</remarks>
        public class Count : AggregateFunctionFactory
        {
            public override bool CanGetPercent
            {
                get
                {
                    return true;
                }
            }

            public override IAggregateFunction CreateFuntion()
            {
                return new CountFunction();
            }

            public override string GetName()
            {
                return Language.CurrentLanguage.GetString("Olap.Aggregation", "Count", "Count");
            }

            #region CountFunction

            /// <summary>
            /// Counts AddValue calls and ignores the value passed in. Adding 5, 0 and -3 gives a
            /// result of 3.
            /// </summary>
            struct CountFunction : IAggregateFunction
            {
                #region IFunction Members

                public void AddValue(double value)
                {
                    result++;
                }

                public double GetResult()
                {
                    return result;
                }
                public bool ValidResult
                {
                    get 
                    {
                        // Always true, so GetResult returns 0 when nothing was added rather than
                        // throwing.
                        return true;
                    }
                }
                #endregion

                private double result;
            }

            #endregion
        }

        #endregion

        #region AggregateFunctionFactory.Min 

        /// <summary>
        /// Defines a &quot;Minimum&quot; aggregation.
        /// </summary>
        public class Min : AggregateFunctionFactory
        {
            public override bool CanGetPercent
            {
                get
                {
                    return false;
                }
            }

            public override IAggregateFunction CreateFuntion()
            {
                return new MinFunction();
            }

            public override string GetName()
            {
                return Language.CurrentLanguage.GetString("Olap.Aggregation", "Min", "Min");
            }

            #region MinFunction

            /// <summary>
            /// Tracks the smallest value seen. The first value seeds the result, so no sentinel
            /// such as double.MaxValue is needed.
            /// </summary>
            struct MinFunction : IAggregateFunction
            {
                #region IFunction Members
                public void AddValue(double value)
                {
                    // On the first call the value is stored as-is; after that it replaces the
                    // result only if smaller. Adding 5, 2 and 7 leaves 2.
                    if (!isFill)
                    {
                        result = value;
                        isFill = true;
                    }
                    else
                        if (value < result)
                            result = value;
                }

                /// <summary>
                /// Throws when no value was added, because the zero-initialized result would
                /// otherwise be mistaken for a real minimum.
                /// </summary>
                public double GetResult()
                {
                    if(!isFill)
                        throw OlapExceptionBuilder.InvalidAggregation();

                    return result;
                }
                public bool ValidResult
                {
                    get 
                    {
                        return isFill;
                    }
                }
                #endregion

                private bool isFill;
                private double result;
            }
            #endregion
        }

        #endregion

        #region AggregateFunctionFactory.Max 
        
        /// <summary>
        /// Defines a &quot;Maximum&quot; aggregation.
        /// </summary>
        public class Max : AggregateFunctionFactory
        {
            public override bool CanGetPercent
            {
                get
                {
                    return false;
                }
            }

            public override IAggregateFunction CreateFuntion()
            {
                return new MaxFunction();
            }

            public override string GetName()
            {
                return Language.CurrentLanguage.GetString("Olap.Aggregation", "Max", "Max");
            }

            #region MaxFunction

            /// <summary>
            /// Mirrors MinFunction but keeps the largest value. Adding 5, 2 and 7 leaves 7.
            /// </summary>
            struct MaxFunction : IAggregateFunction
            {
                #region IFunction Members
                public void AddValue(double value)
                {
                    if (!isFill)
                    {
                        result = value;
                        isFill = true;
                    }
                    else
                        if (value > result)
                            result = value;
                }

                public double GetResult()
                {
                    if (!isFill)
                        throw OlapExceptionBuilder.InvalidAggregation();

                    return result;
                }
                public bool ValidResult
                {
                    get 
                    {
                        return isFill;
                    }
                }
                #endregion

                private bool isFill;
                private double result;

            }
            #endregion
        }

        #endregion

        #region AggregateFunctionFactory.Avg

        /// <summary>
        /// Defines an &quot;Average&quot; aggregation.
        /// </summary>
        public class Avg : AggregateFunctionFactory
        {
            public override bool CanGetPercent
            {
                get
                {
                    return false;
                }
            }

            public override IAggregateFunction CreateFuntion()
            {
                return new AvgFunction();
            }

            public override string GetName()
            {
                return Language.CurrentLanguage.GetString("Olap.Aggregation", "Avg", "Avg");
            }

            #region AvgFunction

            /// <summary>
            /// Keeps a running sum and count. Adding 2, 4 and 9 gives sum 15, count 3 and a result
            /// of 5.
            /// </summary>
            struct AvgFunction : IAggregateFunction
            {
                #region IFunction Members
                public void AddValue(double value)
                {
                    sum += value;
                    count++;
                }

                public double GetResult()
                {
                    // Guards the division, because with count 0 the result sum/count would be NaN
                    // rather than an error.
                    if (count == 0)
                        throw OlapExceptionBuilder.InvalidAggregation();

                    return sum / count;
                }
                public bool ValidResult
                {
                    get
                    {
                        return count != 0;
                    }
                }
                #endregion

                private double sum;
                private int count;

            }
            #endregion
        }
        #endregion

        #region StandardDeviation

        /// <summary>
        /// Defines a &quot;Standard Deviation&quot; aggregation.
        /// </summary>
        public class StandardDeviation : AggregateFunctionFactory
        {
            public override bool CanGetPercent
            {
                get
                {
                    return true;
                }
            }

            public override IAggregateFunction CreateFuntion()
            {
                return new StandardDeviationFunction();
            }

            public override string GetName()
            {
                return Language.CurrentLanguage.GetString("Olap.Aggregation", "StandardDeviation", "Standard Deviation");
            }

            #region StandardDeviationFunction

            /// <summary>
            /// Population standard deviation computed in one pass from n, the sum and the sum of
            /// squares, so no values are stored.
            /// </summary>
            struct StandardDeviationFunction : IAggregateFunction
            {
                #region IFunction Members
                public void AddValue(double value)
                {
                    n++;
                    sum += value;
                    sumSqr += value * value;
                }

                public double GetResult()
                {
                    if (n == 0)
                        throw OlapExceptionBuilder.InvalidAggregation();

                    double mean = sum / n;
                    // The bracket expands Σ(x−mean)², the sum of squared deviations. For 2 and 4:
                    // mean 3, then 20 − 2·3·6 + 9·2 = 2, then 2/2 = 1, and sqrt gives 1.
                    return Math.Sqrt((sumSqr - 2.0 * mean * sum + mean * mean * n) / n);                    
                }
                
                public bool ValidResult
                {
                    get
                    {
                        return n != 0;
                    }
                }
                #endregion

                private int n;
                private double sum;
                private double sumSqr;

            }
            #endregion
        }
        #endregion

        #region EstimateOfStandardDeviation

        /// <summary>
        /// Defines an &quot;Estimate of Standard Deviation&quot; aggregation.
        /// </summary>
        /// <remarks>Calculates the sample standard deviation, dividing the sum of squared deviations by the number of samples minus one.</remarks>
        public class EstimateOfStandardDeviation : AggregateFunctionFactory
        {
            public override bool CanGetPercent
            {
                get
                {
                    return true;
                }
            }

            public override IAggregateFunction CreateFuntion()
            {
                return new EstimateOfStandardDeviationFunction();
            }

            public override string GetName()
            {
                return Language.CurrentLanguage.GetString("Olap.Aggregation", "EstimateOfStandardDeviation", "Estimate of Standard Deviation");
            }

            #region EstimateOfStandardDeviationFunction

            /// <summary>
            /// Sample standard deviation. It uses the same running sums as the population version
            /// but divides by n−1.
            /// </summary>
            struct EstimateOfStandardDeviationFunction : IAggregateFunction
            {
                #region IFunction Members
                public void AddValue(double value)
                {
                    n++;
                    sum += value;
                    sumSqr += value * value;
                }

                public double GetResult()
                {
                    // With fewer than 2 values the divisor n−1 would be zero, so the result is
                    // rejected.
                    if (n < 2)
                        throw OlapExceptionBuilder.InvalidAggregation();

                    double mean = sum / n;                    
                    // For 2 and 4 the squared deviations again total 2. Dividing by n−1 = 1 gives
                    // 2, so the result is sqrt(2) ≈ 1.414.
                    return Math.Sqrt((sumSqr - 2.0 * mean * sum + mean * mean * n) / (n - 1));                    
                }
                public bool ValidResult
                {
                    get
                    {
                        return n > 1;
                    }
                }

                #endregion

                private int n;
                private double sum;
                private double sumSqr;

            }
            #endregion
        }
        #endregion

        #region StandardVariance

        /// <summary>
        /// Population variance. It computes the same sum of squared deviations as StandardDeviation
        /// but returns it without the square root.
        /// </summary>
        public class Variance : AggregateFunctionFactory
        {
            public override bool CanGetPercent
            {
                get
                {
                    return true;
                }
            }

            public override IAggregateFunction CreateFuntion()
            {
                return new VarianceFunction();
            }

            public override string GetName()
            {
                return Language.CurrentLanguage.GetString("Olap.Aggregation", "Variance", "Variance");
            }

            #region VarianceFunction

            struct VarianceFunction : IAggregateFunction
            {
                #region IFunction Members
                public void AddValue(double value)
                {
                    n++;
                    sum += value;
                    sumSqr += value * value;
                }

                public double GetResult()
                {
                    if (n == 0)
                        throw OlapExceptionBuilder.InvalidAggregation();

                    double mean = sum / n;
                    // For 2 and 4 this gives (20 − 36 + 18)/2 = 1.
                    return (sumSqr - 2.0 * mean * sum + mean * mean * n) / n;
                }
                public bool ValidResult
                {
                    get 
                    {
                        return n != 0;
                    }
                }
                #endregion

                private int n;
                private double sum;
                private double sumSqr;
            }
            #endregion
        }
        #endregion


        #region EstimateOfVariance

        /// <summary>
        /// Defines an &quot;Estimate of Variance &quot; aggregation.
        /// </summary>
        /// <remarks>Calculated as the sum of the squared deviations of the samples divided by the number of samples minus one.</remarks>
        public class EstimateOfVariance : AggregateFunctionFactory
        {
            public override bool CanGetPercent
            {
                get
                {
                    return true;
                }
            }

            public override IAggregateFunction CreateFuntion()
            {
                return new EstimateOfVarianceFunction();
            }

            public override string GetName()
            {
                return Language.CurrentLanguage.GetString("Olap.Aggregation", "EstimateOfVariance", "Estimate of variance");
            }

            #region EstimateOfVarianceFunction

            /// <summary>
            /// Sample variance. The running sums are those of VarianceFunction, with the divisor
            /// changed to n−1.
            /// </summary>
            struct EstimateOfVarianceFunction : IAggregateFunction
            {
                #region IFunction Members
                public void AddValue(double value)
                {
                    n++;
                    sum += value;
                    sumSqr += value * value;

                }

                public double GetResult()
                {
                    if (n < 2)
                        throw OlapExceptionBuilder.InvalidAggregation();

                    double mean = sum / n;                    
                    // For 2 and 4 this gives 2/(2 − 1) = 2, twice the population variance.
                    return (sumSqr - 2.0 * mean * sum + mean * mean * n) / (n - 1);
                }

                public bool ValidResult
                {
                    get
                    {
                        return n > 1;
                    }
                }

                #endregion

                private int n;
                private double sum;
                private double sumSqr;
            }
            #endregion
        }
        #endregion

        #region Median

        /// <summary>
        /// Defines a &quot;Median&quot; aggregation.
        /// </summary>
        public class Median : AggregateFunctionFactory
        {
            public override bool CanGetPercent
            {
                get
                {
                    return false;
                }
            }

            public override IAggregateFunction CreateFuntion()
            {
                return new MedianFunction();
            }

            public override string GetName()
            {
                return Language.CurrentLanguage.GetString("Olap.Aggregation", "Median", "Median");
            }


            #region MedianFunction

            /// <summary>
            /// A median needs every value, so this accumulator keeps them in a growable array. Here
            /// index is the count of stored values.
            /// </summary>
            struct MedianFunction : IAggregateFunction
            {
                #region IFunction Members
                public void AddValue(double value)
                {
                    // The array is created lazily on the first value with capacity 4. A null list
                    // therefore means nothing was added.
                    if (list == null)
                        list = new Double[4];
                    // When the array is full, its capacity doubles (4, 8, 16, …) and the old
                    // entries are copied over. This keeps each append cheap on average.
                    if (index == list.Length)
                    {
                        Double[] oldList = list;
                        list = new Double[list.Length * 2];
                        for (int i = 0; i < oldList.Length; i++)
                            list[i] = oldList[i];

                    }
                    list[index++] = value;
                    // Any new value may break the order, so sorting is required again before
                    // reading a result.
                    isSorted = false;
                }

                public bool ValidResult
                {
                    get 
                    {
                        // Valid as soon as one value was added, because the array is only
                        // allocated inside AddValue.
                        return list != null;
                    }
                }

                public double GetResult()
                {
                    if (list == null)
                        throw OlapExceptionBuilder.InvalidAggregation();

                    // Sorts only the first index entries. Unused slots at the end of the array
                    // hold zeros and must not be mixed in.
                    if (!isSorted)
                        Array.Sort(list, 0, index);

                    // With an even count the two middle values are averaged: 3, 1, 2, 5 sorts to
                    // 1, 2, 3, 5, giving (2+3)/2 = 2.5. With an odd count the middle value is
                    // returned: 3, 1, 2 gives 2.
                    if (index % 2 == 0)
                        return (list[index / 2 - 1] + list[index / 2]) / 2;
                    else
                        return list[index / 2];
                }

                #endregion

                private Double[] list;
                private bool isSorted;
                private int index;
            }
            #endregion
        }
        #endregion

        #region Skewness

        /// <summary>
        /// Defines an &quot;Skewness&quot; aggregation.
        /// </summary>
        public class Skewness : AggregateFunctionFactory
        {
            public override bool CanGetPercent
            {
                get
                {
                    return true;
                }
            }

            public override IAggregateFunction CreateFuntion()
            {
                return new SkewnessFunction();
            }

            public override string GetName()
            {
                return Language.CurrentLanguage.GetString("Olap.Aggregation", "Skewness", "Skewness");
            }

            #region SkewnessFunction

            /// <summary>
            /// Population skewness, computed in one pass from running sums of x, x² and x³.
            /// </summary>
            struct SkewnessFunction : IAggregateFunction
            {
                #region IFunction Members
                public void AddValue(double value)
                {
                    n++;

                    sum += value;
                    sumSqr += value * value;
                    sumThird += value * value * value;
                }

                public double GetResult()
                {
                    // ValidResult also rejects a near-zero spread, which would otherwise lead to
                    // division by zero below.
                    if (!ValidResult)
                        throw OlapExceptionBuilder.InvalidAggregation();

                    double mean = sum / n;
                    double denominator = GetDenominator();

                    // This is the expansion of Σ(x−mean)³, so only the three running sums are
                    // needed.
                    double numerator =
                        sumThird + 3 * sum * mean * mean
                        - 3 * sumSqr * mean - mean * mean * mean * n;

                    // Computes Σ(x−mean)³·√n / (Σ(x−mean)²)^1.5. This equals the third central
                    // moment divided by the population standard deviation cubed.
                    return numerator * Math.Sqrt((double)n) / (denominator * Math.Sqrt(denominator));
                }

                /// <summary>
                /// Returns Σ(x−mean)², the sum of squared deviations, rebuilt from the running
                /// sums.
                /// </summary>
                private double GetDenominator()
                {
                    double mean = sum / n;
                    return sumSqr - 2.0 * mean * sum + n * mean * mean;
                }

                public bool ValidResult
                {
                    get 
                    {
                        // Needs at least 2 values and a spread above 10E-8, which is 1e-7.
                        // Identical values such as 3, 3, 3 give a zero denominator, so they are
                        // reported as invalid.
                        return n > 1 && Math.Abs(GetDenominator()) > 10E-8;
                    }
                }

                #endregion
                
                private int n;
                private double sum;
                private double sumSqr;
                private double sumThird;

            }
            #endregion
        }
        #endregion

        #region Kurtosis

        /// <summary>
        /// Defines an &quot;Kurtosis&quot; aggregation.
        /// </summary>
        public class Kurtosis : AggregateFunctionFactory
        {
            public override bool CanGetPercent
            {
                get
                {
                    return true;
                }
            }

            public override IAggregateFunction CreateFuntion()
            {
                return new KurtosisFunction();
            }

            public override string GetName()
            {
                return Language.CurrentLanguage.GetString("Olap.Aggregation", "Kurtosis", "Kurtosis");
            }

            #region KurtosisFunction

            /// <summary>
            /// Population excess kurtosis, computed in one pass from running sums of the first four
            /// powers.
            /// </summary>
            struct KurtosisFunction : IAggregateFunction
            {
                #region IFunction Members
                public void AddValue(double value)
                {
                    n++;
                    sum += value;
                    sumSqr += value * value;
                    sumThird += value * value * value;
                    sumFourth += value * value * value * value;
                }

                public double GetResult()
                {
                    if (!ValidResult)
                        throw OlapExceptionBuilder.InvalidAggregation();

                    double mean = sum / n;
                    double denominator = GetDenominator();

                    // This is the expansion of Σ(x−mean)⁴ in terms of the running power sums.
                    double numerator =
                        sumFourth - 4 * sumThird * mean + 6 * sumSqr *
                        mean * mean - 4 * sum * mean * mean * mean + mean * mean * mean * mean * n;

                    // Multiplying by n turns the ratio into the fourth moment divided by the
                    // squared variance. Subtracting 3 makes a normal distribution score about 0.
                    return numerator / (denominator * denominator) * n - 3;
                }

                private double GetDenominator()
                {
                    double mean = sum / n;
                    return sumSqr - 2.0 * mean * sum + n * mean * mean;
                }

                /// <summary>
                /// Uses the same rule as skewness: at least 2 values and a sum of squared
                /// deviations larger than 1e-7.
                /// </summary>
                public bool ValidResult
                {
                    get 
                    {
                        return n > 1 && Math.Abs(GetDenominator()) > 10E-8;
                    }
                }

                #endregion

                private int n;
                private double sum;
                private double sumSqr;
                private double sumThird;
                private double sumFourth;
            }
            #endregion
        }
        #endregion
    }
}
