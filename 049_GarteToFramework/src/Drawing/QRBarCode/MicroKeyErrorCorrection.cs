namespace GarteTo.Framework.Drawing.QRBarCode
{
	/// <summary>
	/// Key of the Micro QR error correction table: symbol version (M1 to M4 as 1 to 4) and level.
	/// </summary>
	internal class MicroKeyErrorCorrection
	{
		private int version;
		private QRCodeErrorCorrectionLevel level;

		public MicroKeyErrorCorrection(int version, QRCodeErrorCorrectionLevel level)
		{
			this.version = version;
			this.level = level;
		}

		public override bool Equals(object obj)
		{
			MicroKeyErrorCorrection key = obj as MicroKeyErrorCorrection;
			if (key == null)
			{
				return false;
			}
			return version == key.version && level == key.level;
		}

		public override int GetHashCode()
		{
			return version * 4 + (int)level;
		}

		public override string ToString()
		{
			return "Version = " + version.ToString() + " ,Level = " + level.ToString();
		}
	}
}
