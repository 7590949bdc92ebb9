namespace GarteTo.Framework.Drawing.QRBarCode
{
	internal partial class QRCodeMatrix
	{
		/// <summary>
		/// Mirror imaging: transposes the symbol about its main diagonal, so rows and columns swap
		/// and the finder patterns stay in their corners.
		/// </summary>
		protected void Mirroring()
		{
			for (int i = 0; i < modulesPerSide; i++)
			{
				for (int j = i + 1; j < modulesPerSide; j++)
				{
					Swap(ref matrix[i, j], ref matrix[j, i]);
				}
			}
		}
	}
}
