/*
 * Holds one QRCodeMode value together with one string. The constructor sets both values, and the
 * public properties read or replace either one.
 */
namespace GarteTo.Framework.Drawing.QRBarCode
{
    internal class OneModeString
    {
        private QRCodeMode stringMode;
        string stringValue;

        internal OneModeString(QRCodeMode stringMode, string stringValue)
        {
            this.stringMode = stringMode;
            this.stringValue = stringValue;
        }

        public QRCodeMode StringMode
        {
            get { return stringMode; }
            set { stringMode = value; }
        }

        public string StringValue
        {
            get { return stringValue; }
            set { stringValue = value; }
        }
    }
}
