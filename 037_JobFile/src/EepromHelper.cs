/*
 * Builds the 4096-byte EEPROM image for one half of a job, either relays 1-16 or relays 17-32, and
 * supplies the encoders that build uses. AllEepromBytes first fills the image with 0xEE. It then
 * writes settings and secure/free masks at the start, 48 LED-and-message records from address 208,
 * the master code at 1024, and one 5-byte record per card from 1029. Relay strings become 16-bit
 * masks through the shared parser in GetRelayData, and codes become three bytes derived from hex
 * in GetCodeBytes.
 */
using System;
using System.Text;
using System.Globalization;
using ZenroRo.Eeprom.Common;

namespace JobFile
{
    public static class EepromHelper
	{
		#region Variables

        /// <summary>
        /// Parser with default options, used by GetRelayData to expand relay strings.
        /// </summary>
        private static FloorRangeParser parser = new FloorRangeParser();

		#endregion

        #region Public Methods
		/// <summary>
		/// forLower selects relays 1-16 and each card's RelayAccess; otherwise the image uses
		/// relays 17-32 and RelayAccessUpper. Throws InvalidOperationException for a non-user code
		/// longer than five characters, or when a 601st card record would be written.
		/// </summary>
		public static Byte[] AllEepromBytes(JobFile job, Boolean forLower)
        {
            Byte[] bArr = new Byte[4096];
            UInt16 RelayValue;
            Int32 lastUserCode = -1;

            // 0xEE is left in every byte not written below, including byte 3 and the gap from 33
            // to 207.
            for (Int32 i = 0; i < bArr.Length; i++)
                bArr[i] = 0xEE;
			//------
			// first 32 byte of EEPROM
			//------
			bArr[0] = (Byte)job.RelayTimeout;
			bArr[1] = (Byte)job.ProcessTimeout;
			bArr[2] = (Byte)job.VFBrightness;
			// code to prevent master allow function //
			bArr[4] = 0x32;
			// reserved 8 bytes //
			bArr[5] = (Byte)'0';
			bArr[6] = (Byte)'3';
			bArr[7] = 0;
			// secure relay 2 bytes + free relay 2 bytes ~ normal mode //
			if (forLower)
				Array.Copy(CreateSecureFreeMask(job.NormalSecure, job.NormalFree, 1, SecureFreeOptions.All), 0, bArr, 8, 4);
			else
				Array.Copy(CreateSecureFreeMask(job.NormalSecureUpper, job.NormalFreeUpper, 17, SecureFreeOptions.All), 0, bArr, 8, 4);
			// secure relay 2 bytes + free relay 2 bytes ~ timer mode //
			if (forLower)
				Array.Copy(CreateSecureFreeMask(job.TimerSecure, job.TimerFree, 1, SecureFreeOptions.All), 0, bArr, 12, 4);
			else
				Array.Copy(CreateSecureFreeMask(job.TimerSecureUpper, job.TimerFreeUpper, 17, SecureFreeOptions.All), 0, bArr, 12, 4);
			// user defined code (free code) //
			Array.Copy(Encoding.ASCII.GetBytes("123A456B789C*0#D"), 0, bArr, 16, 16);
			// shift & normal mode flag //
            if (job.ShiftMode)
                bArr[32] = 0x01;
            else
                bArr[32] = 0x00;
			//------
			// block 2 ~ 208 byte
			//------
			// display message //
			Int32 msgAddr = 208;	// the start address of display message
			// Writes 48 records of 17 bytes each: an LED byte, then the message padded with spaces
			// to 16 ASCII bytes. Since 48 × 17 = 816, the last record ends at 1023, just before
			// block 3. A message longer than 16 characters is cut to its first 16 bytes.
			for (Int32 i = 0; i < 48; i++)
			{
                bArr[msgAddr] = ConvertLEDValue(job.LEDValues[i]);
                Array.Copy(Encoding.ASCII.GetBytes(job.Messages[i].PadRight(16, ' ')), 0, bArr, msgAddr + 1, 16);
				msgAddr += 17;
			}
			//------
			// block 3
			//------
            Array.Copy(GetCodeBytes(job.MasterCode, true), 0, bArr, 1024, 3);
			bArr[1027] = 0;
			bArr[1028] = 1;
			//------
			// block 4/5
			//------
			Int32 userAddr = 1029;
			Int32 numCodes = 0;
            // Each card that grants at least one relay in this half takes 5 bytes starting at
            // 1029. At the 600-record limit the last record ends at 4028, still inside the image.
            foreach (Card userCode in job.Cards)
			{
                if (!userCode.IsUserCodeType && userCode.UserCode.Length > 5)
                    throw new InvalidOperationException("Supervisor codes cannot be 6 characters long.");
                // The code is parsed only to compare it with the previous card's code. A card is
                // skipped when its code equals the one just before it, while codes repeated
                // further apart are each written. lastUserCode is updated even when a card writes
                // nothing.
                Int32 userInt = Int32.Parse(userCode.UserCode.PadLeft(6, 'f'), NumberStyles.AllowHexSpecifier);
                if (userInt == lastUserCode)
                    continue;
				if (numCodes >= 600)
					throw new InvalidOperationException("A job can only have 600 user codes.");
                if (forLower)
                    RelayValue = GetRelayData(userCode.RelayAccess, 1);
                else
                    RelayValue = GetRelayData(userCode.RelayAccessUpper, 17);
                // Cards with no relays in this half are left out and do not count toward the 600
                // limit.
                if (RelayValue != 0)
                {
                    // code and type
                    Array.Copy(GetCodeBytes(userCode.UserCode, userCode.IsUserCodeType), 0, bArr, userAddr, 3);
					// relay address
                    bArr[userAddr + 3] = (Byte)(RelayValue >> 8);
					bArr[userAddr + 4] = (Byte)RelayValue;
					numCodes++;
					userAddr += 5;
				}
                lastUserCode = userInt;
			}
			return bArr;
		}

        /// <summary>
        /// Returns the bytes in the order secure high, free high, secure low, free low. With
        /// SecureFreeOptions.All the free bits are also set in the secure mask. Example: with
        /// minRelay 1, secure parsing to relays 1 and 2 and free to 3, secValue becomes 0x0007 and
        /// freeValue 0x0004, giving 00 00 07 04.
        /// </summary>
        public static Byte[] CreateSecureFreeMask(String secure, String free, Int32 minRelay, SecureFreeOptions options)
        {
            Byte[] bArr = new Byte[4];
            UInt16 secValue = GetRelayData(secure, minRelay);
            UInt16 freeValue = GetRelayData(free, minRelay);
			if (options == SecureFreeOptions.All)
				secValue |= freeValue;
			bArr[0] = (Byte)(secValue >> 8);
			bArr[1] = (Byte)(freeValue >> 8);
			bArr[2] = (Byte)secValue;
			bArr[3] = (Byte)freeValue;
			return bArr;
		}
      
        /// <summary>
        /// Sets bit (relay − minRelay) for each relay the parser returns; subtraction binds tighter
        /// than &lt;&lt;. With minRelay 17, relay 17 is bit 0 and relay 32 is bit 15. Spaces are
        /// removed first, and a null parse gives 0. Relays must fall within minRelay to minRelay+15
        /// to fit the 16-bit result.
        /// </summary>
        public static UInt16 GetRelayData(String relays, Int32 minRelay)
        {
            UInt16 relayData = 0;
            String[] RelayRange = parser.Parse(relays.Replace(" ", ""));
            if (RelayRange != null)
            {
                foreach (String s in RelayRange)
                {
                    relayData |= (UInt16)(1 << Int32.Parse(s) - minRelay);
                }
            }
			return relayData;
		}

        /// <summary>
        /// Left-pads the code to six hex digits with F and parses it as hex. For "33" the code is
        /// 0xFFFF33, so a user code gives FF FF 33. Any other type keeps only the low nibble of the
        /// top byte and sets its high nibble to A, giving AF FF 33.
        /// </summary>
        public static Byte[] GetCodeBytes(String codeChars, Boolean isUser)
        {
            Int32 code = Int32.Parse(codeChars.PadLeft(6, 'F'), NumberStyles.AllowHexSpecifier);
            Byte[] bArr = new Byte[3];
			if (isUser)
				bArr[0] = (Byte)(code >> 16);
			else
				bArr[0] = (Byte)((((code >> 16) & 0x0F) | 0xA0));
			bArr[1] = (Byte)(code >> 8);
			bArr[2] = (Byte)code;
			return bArr;
		}
		#endregion

        #region Private Methods
        /// <summary>
        /// Expects two words separated by a space. The first word sets the high nibble (OFF 0, ON
        /// 1, BLINK 2) and the second sets the low nibble the same way, so "ON BLINK" gives 0x12.
        /// Case is ignored, and an unknown word adds nothing. A value without a space throws
        /// IndexOutOfRangeException.
        /// </summary>
        private static Byte ConvertLEDValue(String LEDValue)
        {
            Byte ret = 0;
            String[] parts = LEDValue.Split(' ');

            switch (parts[0].ToUpper())
            {
                case "OFF":
                    ret = 0; break;
                case "ON":
                    ret = 0x10; break;
                case "BLINK":
                    ret = 0x20; break;
            }
            switch (parts[1].ToUpper())
            {
                case "OFF":
                    ret |= 0x00; break;
                case "ON":
                    ret |= 0x01; break;
                case "BLINK":
                    ret |= 0x02; break;
            }

            return ret;
        }
        #endregion
    }
}
