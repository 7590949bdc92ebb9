/*
 * Identifies a font by family name and weight; its string form, the family followed by "; " and
 * the weight, is the key that FontsManager sends to its download method.
 */
using System.Text;
using System.Windows;

namespace GarteTo.ReportingServices.Viewer.Client.Fonts
{
    public struct FontKey
    {
        public string Family;
        public FontWeight Weight;

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder(256);
            builder.Append(Family);
            builder.Append(@"; ");
            builder.Append(Weight.ToString());
            return builder.ToString();
        }

        public override int GetHashCode()
        {
            // A null family adds 0, so a key with only a weight still hashes.
            return (Family == null ? 0 : Family.GetHashCode()) + Weight.GetHashCode();
        }
    }
}
