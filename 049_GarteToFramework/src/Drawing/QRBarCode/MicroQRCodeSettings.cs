using System;

using GarteTo.Framework.Localization;
using GarteTo.Framework.Serialization;

namespace GarteTo.Framework.Drawing.QRBarCode
{
    [System.ComponentModel.TypeConverter(typeof(Utilities.GenericTypeConverter))]
    public class MicroQRCodeSettings : CodeSettings
    {
        private MicroQRCodeMask mask;

        public MicroQRCodeSettings()
        {           
        }

        /// <summary>
        /// DefaultValue only guides serialization and the property grid; the field itself starts at
        /// the first enum member.
        /// </summary>
        [LocalizableDescription("Reporting.Descriptions", "MicroQRCodeSettings.Mask", "Determines mask of MicroQRCode.")]
        [XSerializable]
        [System.ComponentModel.DefaultValue(MicroQRCodeMask.Mask00)]
        public MicroQRCodeMask Mask
        {
            get { return mask; }
            set { mask = value; }
        }

        protected override int MaxVersion()
        {            
            // Micro QR symbols go up to version 4.
            return 4;
        }

        /// <summary>
        /// Specifies whether this object is equal to another spevified object.
        /// </summary>
        /// <param name="obj">Another spevified object.</param>
        /// <returns>true if the object is equal to another spevified object, otherwise false.</returns>
        public override bool Equals(object obj)
        {
            MicroQRCodeSettings codeSettings = obj as MicroQRCodeSettings;

            if (codeSettings == null)
            {
                return false;
            }

            if (!base.Equals(codeSettings))
            {
                return false;
            }

            if (this.Mask != codeSettings.Mask)
            {
                return false;
            }

            // Version may already be compared by base.Equals; it is compared again here
            // explicitly.
            return this.Version == codeSettings.Version;
        }

        /// <summary>
        /// Returns the hash-code of the object.
        /// </summary>
        /// <returns>The hash-code of the object.</returns>
        public override int GetHashCode()
        {
            // Offsets are added before XOR-ing. Settings that compare equal get equal hashes,
            // because every field used here is also compared in Equals.
            const int versionMultiplier = 40;
            const int maskMultiplier = 8;
            int result = this.Version + versionMultiplier;
            result ^= (int)this.Mask + maskMultiplier;
            
            result ^= base.GetHashCode();

            return result;
        }
    }
}
