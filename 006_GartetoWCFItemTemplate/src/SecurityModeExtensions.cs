/*
 * Three security choices, with two checks that each treat Both as including the matching single
 * mode.
 */
namespace Garteto.WCFItemTemplate
{
    /// <summary>
    /// The wizards write these member names as text into the security mode attribute.
    /// </summary>
    public enum SecurityMode
    {
        None,
        Transport,
        Both
    }

    public static class SecurityModeExtensions
    {
        public static bool HasNoneSecurity(this SecurityMode source)
        {
            return source == SecurityMode.None || source == SecurityMode.Both;
        }
        public static bool HasTransportSecurity(this SecurityMode source)
        {
            return source == SecurityMode.Transport || source == SecurityMode.Both;
        }
    }
}
