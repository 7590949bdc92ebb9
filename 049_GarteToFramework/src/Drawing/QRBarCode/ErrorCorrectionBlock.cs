using System.Collections.Generic;

namespace GarteTo.Framework.Drawing.QRBarCode
{
	/// <summary>
	/// One Reed-Solomon block: its data codewords and the error correction codewords computed for
	/// them.
	/// </summary>
	internal class ErrorCorrectionBlock
	{
		private List<Codeword> dataCodewords = new List<Codeword>();
		private List<Codeword> errorCorrectionCodeword = new List<Codeword>();

		public List<Codeword> DataCodewords
		{
			get { return dataCodewords; }
		}

		public List<Codeword> ErrorCorrectionCodeword
		{
			get { return errorCorrectionCodeword; }
		}
	}
}
