/*
 * Intel Hex record types, each valued as its line's record type field.
 */
namespace ZenroRo.Eeprom.Common
{
    internal enum RecordType
    {
        Data = 00,
        EOF = 01,
        SegmentAddress = 02,
        LinearAddress = 04
    }
}
