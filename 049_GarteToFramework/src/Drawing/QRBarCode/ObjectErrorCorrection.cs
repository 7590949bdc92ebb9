using System.Collections.Generic;

namespace GarteTo.Framework.Drawing.QRBarCode
{
	/// <summary>
	/// Error correction characteristics of one version and level: the total number of error
	/// correction codewords and the groups of blocks they are split into.
	/// </summary>
	internal class ObjectErrorCorrection
	{
		private int errorCodewords;
		private List<ErrorCorrectionPerBlock> errorCorrectionPerBlock;

		public ObjectErrorCorrection(int errorCodewords, List<ErrorCorrectionPerBlock> errorCorrectionPerBlock)
		{
			this.errorCodewords = errorCodewords;
			this.errorCorrectionPerBlock = errorCorrectionPerBlock;
		}

		public int ErrorCodewords
		{
			get { return errorCodewords; }
		}

		public List<ErrorCorrectionPerBlock> ErrorCorrectionPerBlock
		{
			get { return errorCorrectionPerBlock; }
		}
	}
}
