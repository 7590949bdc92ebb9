/*
 * Helpers that split text at the space nearest its middle, for two-line display, plus a helper
 * that masks a password. DevideStringOnTwoParts returns both halves together with the space
 * removed. GetTextLine1 and GetTextLine2 use FindSplitIndex on the same input, so together they
 * give the two complementary halves.
 */
using System;

using System.Collections.Generic;
using System.Text;

namespace GarteTo.Framework.Utilities
{
    public static class TextUtilities
    {
        /// <summary>
        /// Divides string on two parts with same size
        /// </summary>
        /// <param name="mystr"></param>
        /// <returns></returns>
        public static TwoPartsText DevideStringOnTwoParts(string mystr)
        {
            mystr = mystr.Trim();
            // Midpoint. For "hello big world" (length 15) it is 7, giving "hello b" and "ig
            // world".
            int lenght = mystr.Length / 2;
            TwoPartsText twoPartes = new TwoPartsText();
            string firstPart = mystr.Substring(0, lenght);
            string secondPart = mystr.Substring(lenght);
            // n is the last space before the midpoint and m the first space after it, counted from
            // the start of secondPart.
            int n = firstPart.LastIndexOf(' ');
            int m = secondPart.IndexOf(' ');
            int cutIndex = 0;
            // Neither half contains a space, so the text has none and stays whole on the first
            // line.
            if (n == -1 && m == -1)
            {
                twoPartes.Part1 = mystr;
                twoPartes.Part2 = "";
                return twoPartes;
            }
            else
            {
                if (n == -1)
                {
                    // m is relative to secondPart, so the midpoint is added to get an index in
                    // mystr.
                    cutIndex = lenght + m;
                }
                else
                {
                    if (m == -1)
                    {
                        cutIndex = n;
                    }
                    else
                    {
                        // The nearer space wins, and a tie goes to the left one. In the example, n
                        // = 5 and m = 2; 7 - 5 = 2 <= 2, so the cut is at 5, giving "hello" and
                        // "big world".
                        if (lenght - n <= m)
                        {
                            cutIndex = n;
                        }
                        else
                        {
                            cutIndex = lenght + m;
                        }

                    }

                }
            }
            twoPartes.Part1 = mystr.Substring(0, cutIndex);
            // The + 1 drops the space at the cut from both parts.
            twoPartes.Part2 = mystr.Substring(cutIndex + 1);
            return twoPartes;
        }

        /// <summary>
        /// Returns first part of inputed text
        /// </summary>
        /// <param name="textline"></param>
        /// <returns></returns>
        public static string GetTextLine1(string textline)
        {
            // Text under five characters or without a space stays on one line.
            if (textline.Length < 5)
                return textline;
            if (!textline.Contains(" "))
                return textline;

            string result = string.Empty;
            int splitIndex = FindSplitIndex(textline);
            // Keeps everything before the split index; Trim removes the spaces around it.
            result = textline.Remove(splitIndex).Trim();

            return result;
        }

        /// <summary>
        /// Returns secon part of inputed text
        /// </summary>
        /// <param name="textline"></param>
        /// <returns></returns>
        public static string GetTextLine2(string textline)
        {
            if (textline.Length < 5)
                return string.Empty;
            // These checks match GetTextLine1, so text kept whole there gives an empty second line
            // here.
            if (!textline.Contains(" "))
                return string.Empty;

            string result = string.Empty;
            int splitIndex = FindSplitIndex(textline);
            // Drops everything before the split index, so the two lines together hold the whole
            // text.
            result = textline.Remove(0, splitIndex).Trim();

            return result;
        }        

        /// <summary>
        /// Searches outward from the middle, checking the left side first at each distance. For "ab
        /// cd ef" (8 chars) the middle is 4; at i = 1 index 3 is 'c', index 5 is a space, so it
        /// returns 5 ("ab cd" / "ef"). If no whitespace is found, it returns the middle.
        /// </summary>
        public static int FindSplitIndex(string textline)
        {
            List<char> chars = new List<char>(textline.ToCharArray());
            int splitIndex = chars.Count / 2;

            for (int i = 0; i < chars.Count / 2; i++)
            {
                int flIndex = chars.Count / 2 + i;
                int slIndex = chars.Count / 2 - i;

                char ch1 = chars[flIndex];
                char ch2 = chars[slIndex];

                if (char.IsWhiteSpace(ch2))
                {
                    splitIndex = slIndex;
                    break;
                }
                else if (char.IsWhiteSpace(ch1))
                {
                    splitIndex = flIndex;
                    break;
                }
            }

            return splitIndex;
        }

        public static string HidePassword(string password)
        {
            // One mask character per input character, so only the length shows; an empty password
            // gives an empty string.
            StringBuilder hiddenPass = new StringBuilder();
            for (int i = 0; i < password.Length; i++)
                hiddenPass.Append("●");
            return hiddenPass.ToString();
        }
    }
}
