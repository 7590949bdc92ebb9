/*
 * Generates sample chart data by appending rows to DataTables the caller has already built,
 * writing columns by name, so each table must already have the columns a method writes. Values
 * come from fixed lists, sine and cosine curves, or pseudo-random numbers. FillFinanceData and
 * FillRadarData draw from a Random the caller passes in, while FillFastLineData creates its own.
 * No table is cleared first, so calling a method twice doubles its rows.
 */
#region Using directives

using System;
using System.Data;

#endregion 

namespace GarteTo.Examples.RSS.MSChart
{
    internal class DataSourceFiller
    {
        #region Constants

        /// <summary>
        /// FillFastLineData builds MainLinePoints segments of SubPoints rows each, 1000 rows in
        /// all; DY and SmallDY set the size of its random steps.
        /// </summary>
        private const int MainLinePoints = 20;
        private const int SubPoints = 50;
        private const int DY = 5;
        private const int SmallDY = 2; 

        #endregion

        /// <summary>
        /// The private constructor keeps the class from being instantiated; every member is static.
        /// </summary>
        private DataSourceFiller()
        {
        }

        public static void FillTreeLBData(DataTable treeLBData)
        {
            // The fourteen values become rows six hours apart, starting at today's midnight, so
            // the last row falls 78 hours later.
            double[] Values = new double[] {8, 7, 4.6, 2.8, 3.6, 5, 6.2, 7.5, 4, 1.8, 1.6, 3, 8, 10};
            DateTime Date = DateTime.Now.Date;
            DataRow row;
            for (int i = 0; i < Values.Length; i++)
            {
                row = treeLBData.NewRow();
                row["Date"] = Date;
                row["Value"] = Values[i];
                Date = Date.AddHours(6);
                treeLBData.Rows.Add(row);
            }
        }

        public static void FillPolarData(DataTable polarData)
        {
            // Steps by 0.05π radians, which is 9 degrees, and stops half a step past 2π so the
            // point near 360 degrees stays in despite rounding in the running sum.
            for (double i = 0; i < 2.05 * Math.PI; i += 0.05 * Math.PI)
            {
                DataRow row = polarData.NewRow();
                // Stores the angle in degrees while Value holds its cosine; for example, i = 0.5π
                // gives 90 degrees and a value of about 0.
                row["Angle"] = i / Math.PI * 180;
                row["Value"] = Math.Cos(i);
                polarData.Rows.Add(row);
            }
        }

        public static void FillRadarData(DataTable radarData, Random random)
        {
            string[] countries = new[] {"France", "Canada", "Germany", "USA", "Italy", "Spain", "Russia", "Sweden", "Japan" };
            for (int i = 0; i < countries.Length; i++)
            {
                DataRow row = radarData.NewRow();
                row["Country"] = countries[i];
                // Next(100) gives a whole number from 0 to 99 for each country.
                row["Value"] = random.Next(100);
                radarData.Rows.Add(row);
            }
        }

        public static void FillFinanceData(DataTable financeDate, Random random )
        {
            // Four days, from 30 to 27 days ago, each get four rows at 0, 6, 12 and 18 hours,
            // giving 16 rows.
            for (int i = 1; i < 5; i++)
            {
                for (int j = 1; j < 5; j++)
                {
                    DataRow row = financeDate.NewRow();
                    row["Date"] = DateTime.Now.Date.AddDays(i - 31).AddHours(6 * (j - 1));
                    // low runs from 0 to 99.9 in tenths, and high lies up to 49.9 above it. Open
                    // and close add a whole number below the rounded span, which keeps them
                    // between low and high. For example, low 20.3 and high 25.1 round the 4.8 span
                    // to 5, so each gets low plus 0 to 4.
                    double low = 1f * random.Next(1000) / 10;
                    double high = low + 1f * random.Next(500) / 10;
                    double open = low + random.Next(Convert.ToInt32(high - low));
                    double close = low + random.Next(Convert.ToInt32(high - low));
                    row["Open"] = open;
                    row["Close"] = close;
                    row["High"] = high;
                    row["low"] = low;
                    financeDate.Rows.Add(row);
                }
            }
        }

        public static void FillBarData(DataTable barData)
        {
            DataRow row = barData.NewRow();
            row["Year"] = 2006;
            row["Minimum"] = 5.214;
            row["Avarage"] = 5.542;
            row["Maximum"] = 8.215;
            barData.Rows.Add(row);

            row = barData.NewRow();
            row["Year"] = 2007;
            row["Minimum"] = 4.240;
            row["Avarage"] = 7.42;
            row["Maximum"] = 10.25;
            barData.Rows.Add(row);row = barData.NewRow();
            row["Year"] = 2008;
            row["Minimum"] = 3.14;
            row["Avarage"] = 4.542;
            row["Maximum"] = 6.215;
            barData.Rows.Add(row);

            row = barData.NewRow();
            row["Year"] = 2009;
            row["Minimum"] = 2.214;
            row["Avarage"] = 7.542;
            row["Maximum"] = 10;
            barData.Rows.Add(row);

            row = barData.NewRow();
            row["Year"] = 2010;
            row["Minimum"] = 6.24;
            row["Avarage"] = 8.42;
            row["Maximum"] = 12.25;
            barData.Rows.Add(row);
        }

        public static void FillLinearData(DataTable linearData)
        {
            // x runs over the 21 integers from -10 to 10. Y = 5cos(x)+20 stays between 15 and 25,
            // and Y2 = 5sin(x) stays between -5 and 5.
            for (double i = -10; i <= 10; i ++)
            {
                DataRow row = linearData.NewRow();
                row["X"] = i;
                row["Y"] = Math.Cos(i) * 5 + 20;
                row["Y2"] = Math.Sin(i) * 5;
                linearData.Rows.Add(row);
            }
        }

        internal static void FillFastLineData(DataTable fastLineData)
        { 
            // A new generator is created on each call, and first starts anywhere from 0 up to just
            // under 11.
            Random r = new Random();
            double first = r.Next(0, 10) + r.NextDouble();

            for(int i = 0; i < MainLinePoints; i++)
            {
                // Each segment's end moves from first by about -4.5 to 5.5, because Next(10) gives
                // 0 to 9 and NextDouble is under 1.
                double second = first + DY - r.Next(10) + .5 - r.NextDouble();

                for(int j = 0; j < SubPoints; j++)
                {
                    // Interpolates j/50 of the way from first to second, then adds an offset of
                    // about 2.5 to 4.5. SmallDY / 2 is integer division giving 1, so the offset is
                    // 4 + .5, minus 0 or 1, minus a fraction.
                    double current = first + (second - first) / SubPoints * j + (DY - SmallDY / 2) + .5 - r.Next(SmallDY) - r.NextDouble();

                    DataRow dr = fastLineData.NewRow();
                    // X = i + j/50, so i = 3 and j = 25 give 3.5, and the points sit evenly from 0
                    // to 19.98.
                    dr["X"] = 1f * i + 1f * j / SubPoints;
                    dr["Y"] = current;
                    fastLineData.Rows.Add(dr);
                }
               
                // The next segment starts where this one was heading, which keeps the line
                // continuous.
                first = second;
            }
        }
    }
}
