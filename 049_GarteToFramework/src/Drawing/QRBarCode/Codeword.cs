/*
 * Holds one 8-bit codeword as an array of bit values, most significant bit first, and converts
 * between it and an int. The int constructor and the implicit conversion fill the array from the
 * low eight bits. ToInt32 and the explicit cast read it back.
 */
using System;
using System.Text;
using System.Collections;

namespace GarteTo.Framework.Drawing.QRBarCode
{
	internal class Codeword
	{
        private byte[] bytes = new byte[8];

        /// <summary>
        /// Keeps the caller's array itself, so later changes to that array show through this
        /// codeword.
        /// </summary>
        internal Codeword(params byte[] bytes)
        {
            this.bytes = bytes;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (!(obj is Codeword))
            {
                return false;
            }

            var target = obj as Codeword;

            if (Length != target.Length)
            {
                return false;
            }

            for (int i = 0; i < Length; i++)
            {
                if (this[i] != target[i])
                {
                    return false;
                }
            }

            return true;
        }
        public override int GetHashCode()
        {
            // Reads element 0 before looking at Length, so an empty codeword throws. Otherwise the
            // result is the XOR of all bit values.
            int hashCode = this[0];

            for (int count = 1; count < Length; count++)
            {
                hashCode ^= this[count];
            }

            return hashCode;
        }
        /// <summary>
        /// Writes each bit value as a digit, so the codeword for 44 prints "00101100".
        /// </summary>
        public override string ToString()
        {
            StringBuilder bits = new StringBuilder();

            for (int i = 0; i < Length; i++)
            {
                bits.Append(this[i]);
            }

            return bits.ToString();
        }

        /// <summary>
        /// BitArray puts the int's least significant bit at index 0. Cutting the length to 8 keeps
        /// the low byte, and the loop reverses it. For 300 the low byte is 44, stored as
        /// 0,0,1,0,1,1,0,0.
        /// </summary>
        internal Codeword(int numerator)
        {
            BitArray ba = new BitArray(new int[] { numerator });
            ba.Length = 8;

            for (int i = 0; i < ba.Length; i++)
            {
                this[i] = ba.Get(ba.Length - 1 - i) ? (byte)1 : (byte)0;
            }
        }

        internal int ToInt32()
        {
            int res = 0;

            // Any nonzero element counts as a 1 bit, so 0,0,0,0,0,1,0,1 gives 4 + 1 = 5.
            for (int i = 0; i < Length; i++)
            {
                if (this[i] != 0)
                {
                    res += (int)Math.Pow(2, Length - i - 1);
                }
            }

            return res;
        }
        public static implicit operator Codeword(int numerator)
        {
            return new Codeword(numerator);
        }
        public static explicit operator int(Codeword codeword)
        {
            return codeword.ToInt32();
        }

        public byte this[int index]
        {
            get { return bytes[index]; }
            set { bytes[index] = value; }
        }
        public int Length
        {
            get { return bytes.Length; }
        }
    }
}
