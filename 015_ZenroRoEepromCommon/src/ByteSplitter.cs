namespace ZenroRo.Eeprom.Common
{
    /// <summary>
    /// Splits words into their bytes and double words into their words.
    /// </summary>
    internal static class ByteSplitter
    {
        public static byte LowByte(ushort value)
        {
            return (byte)(value & 0xFF);
        }

        public static byte HighByte(ushort value)
        {
            return (byte)(value >> 8);
        }

        public static ushort LowWord(uint value)
        {
            return (ushort)(value & 0xFFFF);
        }

        public static ushort HighWord(uint value)
        {
            return (ushort)(value >> 16);
        }
    }
}
