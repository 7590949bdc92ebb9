namespace ZenroRo.Eeprom.Common
{
    /// <summary>
    /// Provides the checksum used by the serial packets: every byte of a packet, the checksum
    /// included, adds up to a multiple of 256.
    /// </summary>
    public static class ChecksumHelper
    {
        /// <summary>
        /// Sets the last byte of the packet so that all of its bytes sum to 0 modulo 256.
        /// </summary>
        /// <param name="packet">The packet, with its last byte reserved for the checksum.</param>
        public static void FillChecksum(byte[] packet)
        {
            int sum = 0;
            for (int i = 0; i < packet.Length - 1; i++)
                sum += packet[i];
            packet[packet.Length - 1] = (byte)(0x100 - (sum & 0xFF));
        }
    }
}
