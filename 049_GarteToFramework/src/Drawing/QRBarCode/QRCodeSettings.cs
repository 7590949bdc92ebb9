using System;

using GarteTo.Framework.Localization;
using GarteTo.Framework.Serialization;

namespace GarteTo.Framework.Drawing.QRBarCode
{
	[System.ComponentModel.TypeConverter(typeof(Utilities.GenericTypeConverter))]
	public class QRCodeSettings : CodeSettings
	{
		private QRCodeMask mask = QRCodeMask.Auto;

		public QRCodeSettings()
		{
		}

		/// <summary>
		/// Auto lets the symbol pick the mask with the lowest penalty.
		/// </summary>
		[LocalizableDescription("Reporting.Descriptions", "QRCodeSettings.Mask", "Determines mask of QRCode.")]
		[XSerializable]
		[System.ComponentModel.DefaultValue(QRCodeMask.Auto)]
		public QRCodeMask Mask
		{
			get { return mask; }
			set { mask = value; }
		}

		protected override int MaxVersion()
		{
			// QR symbols go up to version 40.
			return 40;
		}

		/// <summary>
		/// Specifies whether this object is equal to another specified object.
		/// </summary>
		/// <param name="obj">Another specified object.</param>
		/// <returns>true if the object is equal to another specified object, otherwise false.</returns>
		public override bool Equals(object obj)
		{
			QRCodeSettings codeSettings = obj as QRCodeSettings;

			if (codeSettings == null || !base.Equals(codeSettings))
			{
				return false;
			}

			return this.Mask == codeSettings.Mask && this.Version == codeSettings.Version;
		}

		/// <summary>
		/// Returns the hash-code of the object.
		/// </summary>
		/// <returns>The hash-code of the object.</returns>
		public override int GetHashCode()
		{
			return base.GetHashCode() ^ (this.Version << 8) ^ ((int)this.Mask << 4);
		}
	}
}
