using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace ZenroRo.Eeprom.Common
{
    /// <summary>
    /// Converts floor range strings such as "1-4,7,G" to the list of floors they name, and back.
    /// </summary>
    /// <remarks>
    /// Entries are separated by commas. An entry is a single floor name, or a range of two
    /// ascending numbers joined by a dash that stands for every number between them.
    /// </remarks>
    public class FloorRangeParser
    {
        private const char EntrySeparator = ',';
        private const char RangeSeparator = '-';

        private FloorRangeOptions _options;

        /// <summary>
        /// Initializes a new instance of the <see cref="FloorRangeParser"/> class with no options.
        /// </summary>
        public FloorRangeParser() : this(FloorRangeOptions.ForwardNumericOnly) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="FloorRangeParser"/> class.
        /// </summary>
        /// <param name="options">The options for reading and building range strings.</param>
        public FloorRangeParser(FloorRangeOptions options)
        {
            _options = options;
        }

        /// <summary>
        /// Returns every floor named by the range string, in order.
        /// </summary>
        /// <param name="ranges">The range string, such as "1-4,7".</param>
        /// <returns>The floors, or null when the string is empty or holds an invalid entry
        /// (an empty entry, a range that does not ascend or whose ends are not numbers).</returns>
        public string[] Parse(string ranges)
        {
            if (String.IsNullOrEmpty(ranges) || ranges.Trim().Length == 0)
                return null;

            List<string> floors = new List<string>();
            foreach (string part in ranges.Split(EntrySeparator))
            {
                string entry = part.Trim();
                if (entry.Length == 0)
                    return null;

                string[] ends = entry.Split(RangeSeparator);
                if (ends.Length == 1)
                {
                    floors.Add(entry);
                    continue;
                }
                if (ends.Length > 2 && (_options & FloorRangeOptions.RepeatingDash) == 0)
                    return null;

                // Each dash must step up from the number before it.
                int[] values = new int[ends.Length];
                for (int i = 0; i < ends.Length; i++)
                {
                    if (!Int32.TryParse(ends[i].Trim(), NumberStyles.None, CultureInfo.InvariantCulture, out values[i]))
                        return null;
                    if (i > 0 && values[i] < values[i - 1])
                        return null;
                }
                for (int floor = values[0]; floor <= values[values.Length - 1]; floor++)
                    floors.Add(floor.ToString(CultureInfo.InvariantCulture));
            }
            return floors.ToArray();
        }

        /// <summary>
        /// Builds the range string for the floors given: runs of consecutive numbers become
        /// "first-last" and other floors stand alone. Null and empty entries are skipped.
        /// </summary>
        /// <param name="floors">The floors, in the order to write them.</param>
        /// <returns>The range string, or an empty string when there are no floors.</returns>
        public string ToRangeString(string[] floors)
        {
            StringBuilder result = new StringBuilder();
            if (floors == null)
                return String.Empty;

            string separator = (_options & FloorRangeOptions.CommaSeparated) != 0 ? "," : ", ";
            string first = null;
            string last = null;
            int lastValue = 0;
            bool lastIsNumber = false;
            foreach (string floor in floors)
            {
                if (String.IsNullOrEmpty(floor))
                {
                    // Without Continuous an empty entry ends the current run.
                    if ((_options & FloorRangeOptions.Continuous) == 0)
                        lastIsNumber = false;
                    continue;
                }

                int value;
                bool isNumber = Int32.TryParse(floor, NumberStyles.None, CultureInfo.InvariantCulture, out value);
                if (first != null && isNumber && lastIsNumber && value == lastValue + 1)
                {
                    last = floor;
                }
                else
                {
                    AppendRun(result, separator, first, last);
                    first = floor;
                    last = floor;
                }
                lastValue = value;
                lastIsNumber = isNumber;
            }
            AppendRun(result, separator, first, last);
            return result.ToString();
        }

        private static void AppendRun(StringBuilder result, string separator, string first, string last)
        {
            if (first == null)
                return;
            if (result.Length > 0)
                result.Append(separator);
            result.Append(first);
            if (last != first)
            {
                result.Append(RangeSeparator);
                result.Append(last);
            }
        }
    }
}
