/*
 * Serializable QR code options: error correction level, mirror imaging, reflectance reversal and
 * version, with defaults L, false, false and 4. Only Version is checked when set, against 1 and
 * the value of MaxVersion(). The other three accept any value.
 */
using System;
using GarteTo.Framework.Serialization;
using System.ComponentModel;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Utilities;

namespace GarteTo.Framework.Drawing.QRBarCode
{
	[TypeConverter(typeof(GenericTypeConverter))]
	public partial class CodeSettings
	{
		#region Fields
		private QRCodeErrorCorrectionLevel errorCorrectionLevel = QRCodeErrorCorrectionLevel.L;
		private bool mirrorImaging;
		private bool reflectanceReversal;
		private int version = 4;
		#endregion

		#region Properties
			[XSerializable]
		[DefaultValue(QRCodeErrorCorrectionLevel.L)]
		[LocalizableDescription("Reporting.Descriptions", "CodeSettings.ErrorCorrectionLevl", "Determines error correction level of QRCode.")]
		public QRCodeErrorCorrectionLevel ErrorCorrectionLevel
		{
			get
			{
				return errorCorrectionLevel;
			}
			set 
			{
				errorCorrectionLevel = value;
			}
		}

		[XSerializable]
		[LocalizableDescription("Reporting.Descriptions", "CodeSettings.MirrorImaging", "Determines mirror imaging of QRCode.")]
		[DefaultValue(false)]
		public bool MirrorImaging
		{
			get 
			{
				return mirrorImaging;
			}
			set 
			{
				mirrorImaging = value;
			}
		}

		[DefaultValue(false)]
		[LocalizableDescription("Reporting.Descriptions", "CodeSettings.ReflectanceReversal", "Determines reflectance reversal of QRCode.")]
		[XSerializable]
		public bool ReflectanceReversal
		{
			get 
			{
				return reflectanceReversal;
			}
			set 
			{
				reflectanceReversal = value;
			}
		}

		[LocalizableDescription("Reporting.Descriptions", "QRCodeSettings.Version", "Determines version of QRCode.")]
		[XSerializable]
		[DefaultValue(4)]
		public int Version
		{
			get
			{
				return version;
			}
			set
			{
				// A value outside 1 to MaxVersion() throws before assignment, so the stored
				// version stays unchanged.
				if (value < 1 || value > this.MaxVersion())
					throw ExceptionBuilder.SetVersionQrCode(this.MaxVersion());
				version = value;
			}
		}
		#endregion

		/// <summary>
		/// Version plays no part in the comparison, so two settings that differ only in version are
		/// equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			CodeSettings settings = obj as CodeSettings;
			if (settings == null) return false;

			if (ErrorCorrectionLevel != settings.ErrorCorrectionLevel) return false;
			if (MirrorImaging != settings.MirrorImaging) return false;
            if (ReflectanceReversal != settings.ReflectanceReversal) return false;

			return true;
		}

		/// <summary>
		/// The two flags touch only the lowest bit, so with both set they cancel: level ^ 1 ^ 1
		/// equals the level alone, which is the same hash as with both cleared.
		/// </summary>
		public override int GetHashCode()
		{
			int H1 = (int)this.ErrorCorrectionLevel;
			int H2 = this.MirrorImaging ? 1 : 0;
			int H3 = this.ReflectanceReversal ? 1 : 0;

			return H1 ^ H2 ^ H3;
		}
	}
}
