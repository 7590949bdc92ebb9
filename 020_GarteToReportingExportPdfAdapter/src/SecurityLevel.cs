namespace GarteTo.Reporting.Export.Pdf
{
	/// <summary>
	/// How the exported document is encrypted: not at all, or by the standard security handler
	/// with an RC4 key of 40 or 128 bits. The viewers' option classes name the two levels
	/// Low40RC4 and High128RC4.
	/// </summary>
	public enum SecurityLevel
	{
		None,
		Bit40,
		Bit128,
		Low40RC4 = Bit40,
		High128RC4 = Bit128
	}
}
