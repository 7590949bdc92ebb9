using System;

namespace ZenroRo.Eeprom.Common
{
    /// <summary>
    /// Specifies options for handling floor ranges.
    /// </summary>
    [Flags]
    public enum FloorRangeOptions
    {
        /// <summary>
        /// The zero value: no flags, so only ascending numeric ranges are accepted.
        /// </summary>
        ForwardNumericOnly = 0,
        AllowReverseRanges = 1,
        AllowAlphaPrefix = 2,
        RequireMatchingPrefix = 4,
        /// <summary>
        /// Flag values are powers of two so options combine with bitwise OR, e.g. 1 | 8 = 9.
        /// </summary>
        RemoveEmptyEntries = 8,
        RemoveInvalidRanges = 16,
        ThrowOnInvalidRange = 32,
        /// <summary>
        /// A run of floors goes on across empty entries when the range string is built.
        /// </summary>
        Continuous = 64,
        /// <summary>
        /// A range may hold more than one dash ("1-4-8" is 1 to 8).
        /// </summary>
        RepeatingDash = 128,
        /// <summary>
        /// The range string separates its entries with a comma alone, without a space.
        /// </summary>
        CommaSeparated = 256
    }
}
