/*
 * Holds a custom filter's name, display name and file path, and produces the filter's image by
 * loading it from that path.
 */
using System;
using System.Drawing;
using GarteTo.ReportingServices.Viewer.ExtensionLink;

namespace GarteTo.ReportingServices.Viewer.Core
{
    public class CustomFilterInfo : ICustomFilterInfo
    {
        public String Name { get; set; }
        public String DisplayName { get; set; }
        public String Path { get; set; }

        Image ICustomFilterInfo.Image
        {
            // Each read loads a new Image from the file at Path; Image.FromFile throws if the file
            // is missing or is not an image.
            get { return Image.FromFile(Path); }
        }
    }
}
