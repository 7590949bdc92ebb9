/*
 * Turns a string into brace-wrapped text built from the 64-character alphabet, and back again.
 * Each UTF-16 byte of the string is written as two base-64 digits, high digit first.
 */
using System;
using System.Text;

namespace GarteTo.Framework.Utilities
{
    [ExcludeDocumentation]
    public static class  EncodingUtilities
    {
        private static readonly string alphabet = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789abcdefghijklmnopqrstuvwxyz#$";

        private static byte[] Decode(string text)
        {
            if (text == null)
                text = string.Empty;
            // An odd-length input drops its last character.
            byte[] buffer = new byte[text.Length / 2];
            for (int i = 0; i < buffer.Length * 2; i += 2)
            {
                buffer[i / 2] = (byte)(alphabet.IndexOf(text[i]) * alphabet.Length +
                                       alphabet.IndexOf(text[i + 1]));
            }
            return buffer;
        }

        private static string Encode(byte[] bytes)
        {
            StringBuilder sb = new StringBuilder();
            if (bytes != null)
            {
                for (int i = 0; i < bytes.Length; i++)
                {
                    // For example, byte 200 becomes alphabet indices 3 and 8, since 200 = 3 * 64 +
                    // 8. A byte is at most 255, so the first digit is always one of the first four
                    // characters.
                    sb.Append(alphabet[bytes[i] / alphabet.Length]);
                    sb.Append(alphabet[bytes[i] % alphabet.Length]);
                }
            }
            return sb.ToString();
        }

        public static string DecodeString(string text)
        {
            StringBuilder builder = new StringBuilder();
            bool openBraceFound = false;
            for (int i = 0; i < text.Length; i++)
            {
                // Only the first opening brace is skipped. Alphabet characters before it are still
                // kept, and any character outside the alphabet, such as a space, is ignored.
                if (!openBraceFound && (text[i] == '{'))
                {
                    openBraceFound = true;
                    continue;
                }
                if (text[i] == '}')
                    break;
                if (alphabet.IndexOf(text[i]) != -1)
                    builder.Append(text[i]);
            }
            return Encoding.Unicode.GetString(EncodingUtilities.Decode(builder.ToString()));
        }

        public static string EncodeString(string str)
        {
            // Each input character becomes two UTF-16 bytes and so four alphabet characters, plus
            // the two braces.
            return "{" + EncodingUtilities.Encode(Encoding.Unicode.GetBytes(str)) + "}";
        }
    }
}
