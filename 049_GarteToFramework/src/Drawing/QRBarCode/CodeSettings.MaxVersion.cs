namespace GarteTo.Framework.Drawing.QRBarCode
{
	public abstract partial class CodeSettings
	{
		/// <summary>
		/// The highest symbol version that the symbology allows; Version accepts 1 to this value.
		/// </summary>
		protected abstract int MaxVersion();
	}
}
