/*
 * Pairs an errorBlocks count with a codePerBlock int array. The count can be reassigned later,
 * while the array is kept as passed and has only a getter.
 */
namespace GarteTo.Framework.Drawing.QRBarCode
{
	internal class ErrorCorrectionPerBlock
	{
		int errorBlocks;
		int[] codePerBlock;

		public ErrorCorrectionPerBlock(int errorBlocks, params int[] codePerBlock)
		{
			this.errorBlocks = errorBlocks;
			this.codePerBlock = codePerBlock;
		}

		public int ErrorBlocks 
		{
			get
			{
				return errorBlocks;
			}
			set
			{
				errorBlocks = value;
			}
		}

		public int[] CodePerBlock 
		{
			get 
			{
				return codePerBlock;
			}
		}
	}
}
