namespace GarteTo.Framework.Drawing.QRBarCode
{
	/// <summary>
	/// Key of the QR error correction table: symbol version (1 to 40) and level.
	/// </summary>
	internal class KeyErrorCorrection
	{
		private int version;
		private QRCodeErrorCorrectionLevel level;

		public KeyErrorCorrection(int version, QRCodeErrorCorrectionLevel level)
		{
			this.version = version;
			this.level = level;
		}

		/// <summary>
		/// Keys are compared by value, so a new key built for a lookup finds the table entry.
		/// </summary>
		public override bool Equals(object obj)
		{
			KeyErrorCorrection key = obj as KeyErrorCorrection;
			if (key == null)
			{
				return false;
			}
			return version == key.version && level == key.level;
		}

		public override int GetHashCode()
		{
			// Example: version 2 with a level value of 1 gives 9. Equal keys always give equal
			// hashes.
			return version * 4 + (int)level;
		}

		public override string ToString()
		{
			return "Version = " + version.ToString() + " ,Level = " + level.ToString();
		}
	}
}
