namespace GarteTo.WinRT.Framework.Helpers
{
    public static class VersionInfo
    {
        public const string Version   = "1.1.*";
        public const string Copyright = "© 2002 - 2012 Northwind Components Inc.";
        public const string Company   = "Northwind Components Inc.";
        public const string Date      = "2012-11-20";
        /// <summary>
        /// A hex string split over three concatenated literals. Being const, the concatenation is
        /// folded into one string at compile time.
        /// </summary>
        public const string PublicKey =
            "00240000048000009400000006020000002400005253413100040000010001005d934837118e4602c71f39ef90f9ce483ba17c3ec44cf163143de913ae6e55" +
            "dd54f0d22e5fdaaad67cf6efd8c0d3e6f4a1d4e5d4f724b51c81b28d251ec8faf89c17367aedfe0341ff9fabde0dfe8b9cdf16058a442cb45f71bdcaba35a0" +
            "742c01c07a10b1decee5bbec0334f1f08afc6dda207d9848f6003d1f9304a53d4bb9";
    }
}
