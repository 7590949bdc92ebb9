/*
 * Moves relay selections between rows of check boxes, range strings and floor names. Positions are
 * 1-based relay numbers: relayNames[j] names relay j+1 and, where no index is given, boxes[j]
 * shows it. Methods that take an index validate it and the count against the box array through
 * CheckBoxesIndexCount before touching any box. Range strings are read and written by one shared
 * comma-separated parser.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZenroRo.Eeprom.Common;

namespace JobFile
{
    public static class RelayMapper
    {
        /// <summary>
        /// Comma-separated parser shared by every method that reads or writes a range string.
        /// </summary>
        private static FloorRangeParser parser = new FloorRangeParser(FloorRangeOptions.CommaSeparated);

        /// <summary>
        /// Labels the boxes from boxes[index] onward, one per name. An empty or null name disables
        /// its box and shows just the prefix; otherwise the box is enabled and shows the prefix
        /// plus the name. The range is validated using relayNames.Length as the count.
        /// </summary>
        public static void SetRelayNames(CheckBox[] boxes, Int32 index, String[] relayNames, String prefix)
        {
            //Validate the array before trying to access it
            CheckBoxesIndexCount(boxes, index, relayNames.Length);
            if (relayNames == null)
                throw new ArgumentNullException("relayNames");

            for (Int32 i = 0; i < relayNames.Length; i++)
            {
                if (String.IsNullOrEmpty(relayNames[i]))
                {
                    boxes[i + index].Enabled = false;
                    boxes[i + index].Text = prefix;
                }
                else
                {
                    boxes[i + index].Enabled = true;
                    boxes[i + index].Text = prefix + relayNames[i];
                }
            }
        }

        /// <summary>
        /// Only enabled boxes change, so a disabled box keeps whatever check state it had.
        /// </summary>
        public static void CheckAllBoxes(CheckBox[] boxes, Int32 index, Int32 count, Boolean isChecked)
        {
            //Validate the array before trying to access it
            CheckBoxesIndexCount(boxes, index, count);
            
            //Check every enabled box from index to index + count
            for (Int32 i = 0; i < count; i++)
            {
                if (boxes[i + index].Enabled)
                    boxes[i + index].Checked = isChecked;
            }
        }

        /// <summary>
        /// If the string parses to null, nothing changes and no boxes are cleared. Otherwise all
        /// enabled boxes are unchecked first. Then, for each parsed floor, the box at the position
        /// of its first matching name is checked. Box j is assumed to show relayNames[j] starting
        /// from box 0, and floors with no matching name are skipped.
        /// </summary>
        public static void CheckSelectedBoxes(CheckBox[] boxes, String[] relayNames, String selectedRelays)
        {
            //Fix up the relay names so the right things get checked
            String[] selectedFloors = parser.Parse(selectedRelays.Replace(" ", String.Empty));
            if (selectedFloors == null)
                return;
            
            //Because we're not passing an index in, we needn't check the index
            CheckAllBoxes(boxes, 0, boxes.Length, false);

            for (Int32 i = 0; i < selectedFloors.Length; i++)
            {
                for (Int32 j = 0; j < relayNames.Length; j++)
                {
                    if (selectedFloors[i] == relayNames[j])
                    {
                        boxes[j].Checked = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the 1-based relay numbers of the checked boxes, counted from the start of the
        /// array rather than from index. With index 16, a checked first box yields "17".
        /// </summary>
        public static String GetSelectedString(CheckBox[] boxes, Int32 index, Int32 count)
        {
            //Validate the array before trying to access it
            CheckBoxesIndexCount(boxes, index, count);
            
            List<String> checkedItems = new List<String>();
            for (Int32 i = 0; i < count; i++)
            {
                if (boxes[i + index].Checked)
                    checkedItems.Add((i + index + 1).ToString());
            }
            return parser.ToRangeString(checkedItems.ToArray());
        }

        /// <summary>
        /// Same scan, but returns the names of the checked relays, with relayNames[i] standing for
        /// boxes[index + i].
        /// </summary>
        public static String GetSelectedString(CheckBox[] boxes, Int32 index, String[] relayNames)
        {
            CheckBoxesIndexCount(boxes, index, relayNames.Length);

            List<String> checkedItems = new List<String>();
            for (Int32 i = 0; i < relayNames.Length; i++)
            {
                if (boxes[i + index].Checked)
                    checkedItems.Add(relayNames[i]);
            }
            return parser.ToRangeString(checkedItems.ToArray());
        }

        /// <summary>
        /// Throws unless 0 ≤ index &lt; boxes.Length and index + count ≤ boxes.Length. Because
        /// index must be a real position, an empty array always fails, even with a count of 0.
        /// </summary>
        private static void CheckBoxesIndexCount(CheckBox[] boxes, Int32 index, Int32 count)
        {
            if (boxes == null)
                throw new ArgumentNullException("boxes");
            if (index < 0 || index >= boxes.Length)
                throw new ArgumentOutOfRangeException("index", "Index must be non-negative and less than the length of the array.");
            if (count < 0 || count > boxes.Length)
                throw new ArgumentOutOfRangeException("count", "Count must be non-negative and less than the length of the array.");
            if (count + index > boxes.Length)
                throw new ArgumentException("Index and count do not refer to a valid range within the array.");
        }

        /// <summary>
        /// Maps each floor name to the 1-based position of its first matching relay name, as a
        /// string, or to an empty string when no name matches. With names {"G", "1", "2"}, floor
        /// "1" becomes "2".
        /// </summary>
        public static String[] ConvertFloorsToRelays(String[] floors, String[] relayNames)
        {
            String[] converted = new String[floors.Length];
            for (Int32 i = 0; i < floors.Length; i++)
            {
                converted[i] = String.Empty;
                for (Int32 j = 0; j < relayNames.Length; j++)
                {
                    if (floors[i] == relayNames[j])
                    {
                        converted[i] = (j + 1).ToString();
                        break;
                    }
                }
            }
            return converted;
        }

        /// <summary>
        /// Same lookup returning numbers, with 0 for a floor that matches no name.
        /// </summary>
        public static Int32[] ConvertFloorsToRelayNumbers(String[] floors, String[] relayNames)
        {
            Int32[] converted = new Int32[floors.Length];
            for (Int32 i = 0; i < floors.Length; i++)
            {
                converted[i] = 0;
                for (Int32 j = 0; j < relayNames.Length; j++)
                {
                    if (floors[i] == relayNames[j])
                    {
                        converted[i] = j + 1;
                        break;
                    }
                }
            }
            return converted;
        }

        /// <summary>
        /// Reverse lookup: relay n becomes relayNames[n − 1] when 1 ≤ n ≤ relayNames.Length, and an
        /// empty string otherwise.
        /// </summary>
        public static String[] ConvertRelaysToFloors(Int32[] relays, String[] relayNames)
        {
            String[] converted = new String[relays.Length];
            Int32 currentRelay;
            for (Int32 i = 0; i < relays.Length; i++)
            {
                currentRelay = relays[i];
                if (currentRelay >= 1 && currentRelay <= relayNames.Length)
                {
                    converted[i] = relayNames[currentRelay - 1];
                }
                else
                {
                    converted[i] = String.Empty;
                }
            }
            return converted;
        }

        /// <summary>
        /// String form of the reverse lookup; an entry that does not parse as an integer also
        /// becomes an empty string.
        /// </summary>
        public static String[] ConvertRelaysToFloors(String[] relays, String[] relayNames)
        {
            String[] converted = new String[relays.Length];
            Int32 currentRelay;
            for (Int32 i = 0; i < relays.Length; i++)
            {
                if (!Int32.TryParse(relays[i], out currentRelay))
                    converted[i] = String.Empty;
                else if (currentRelay >= 1 && currentRelay <= relayNames.Length)
                    converted[i] = relayNames[currentRelay - 1];
                else
                    converted[i] = String.Empty;
            }
            return converted;
        }
    }
}
