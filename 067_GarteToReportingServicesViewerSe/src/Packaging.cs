/*
 * Wraps data in System.IO.Packaging containers and reads it back. One path copies a whole XAML
 * stream into a single, maximally compressed part named /Data. Another adds each listed file as
 * its own part, named after its URL-encoded file name. UnpackErrorPackage reads the /Data part
 * back as text, and PageInfo uses it to unpack its compressed page. The byte-array overloads build
 * the package into a memory stream and return that stream's contents.
 */
using System;
using System.IO;
using System.IO.Packaging;
using System.Web;

namespace GarteTo.ReportingServices.Viewer.Core
{
    public static class Packaging
    {
        #region Public Methods

        public static byte[] CreatePackage(MemoryStream xamlStream)
        {
            using (MemoryStream outputStream = new MemoryStream())
            {
                CreatePackage(xamlStream, outputStream);
                // ToArray runs after the inner call has disposed the package, so the package's
                // data has already been written to the stream.
                return outputStream.ToArray();
            }
        }

        public static void CreatePackage(MemoryStream xamlStream, Stream outStream)
        {
            // output stream of compressed data
            // Package.Open over stream for read and write
            using (Package package = Package.Open(outStream, FileMode.Create))
            { 
                // Create part from Uri with appropriate content type and compression
                PackagePart packagePart =
                    package.CreatePart(new Uri("/Data", UriKind.Relative),
                        "text/xml", CompressionOption.Maximum);

                // Write Stream to PackagePart
                Stream partStream = packagePart.GetStream();
                // CopyStream rewinds the source first, so the whole XAML is copied wherever the
                // caller left the stream's position.
                CopyStream(xamlStream, partStream);
            }
        }

        public static byte[] CreatePackage(string[] fileNames)
        {
            using (MemoryStream outputStream = new MemoryStream())
            {
                CreatePackage(fileNames, outputStream, CompressionOption.Maximum);
                return outputStream.ToArray();
            }
        }

        public static string UnpackErrorPackage(Stream stream)
        {
            using (Package package = Package.Open(stream))
            {
                // GetPart throws if the package has no /Data part, so only packages built by the
                // single-stream overload can be read this way.
                PackagePart packagePart = package.GetPart(new Uri("/Data", UriKind.Relative));
                // The reader detects the encoding from a byte-order mark and falls back to UTF-8.
                StreamReader reader = new StreamReader(packagePart.GetStream());
                return reader.ReadToEnd();
            }
        }

        public static void CreatePackage(string[] fileNames, Stream outStream, CompressionOption compressionOption)
        {
            using (Package package = Package.Open(outStream, FileMode.Create))
            {
                foreach (var fileName in fileNames)
                {
                    // Only the file name is kept; for example, C:\tmp\my report.pdf becomes
                    // /my%20report.pdf. Two files with the same name in different folders give the
                    // same URI, and CreatePart throws on the second one.
                    var fileUri = new Uri("/" + HttpUtility.UrlPathEncode(Path.GetFileName(fileName)), UriKind.Relative);
                    PackagePart packagePart = package.CreatePart(fileUri, "application/octet-stream", compressionOption);

                    // Each file is read fully into memory; a missing file throws here and stops
                    // the loop.
                    var content = File.ReadAllBytes(fileName);
                    packagePart.GetStream().Write(content, 0, content.Length);
                }
            }
        }

        #endregion Public Methods

        #region Private Methods

        private static void CopyStream(Stream source, Stream target)
        {
            // Both streams are rewound, so the copy always starts at the source's beginning and
            // writes from the target's beginning.
            source.Position = 0;
            target.Position = 0;
            // Copies in 4096-byte chunks until Read returns 0.
            byte[] buffer = new byte[0x1000];
            int count;
            while ((count = source.Read(buffer, 0, 0x1000)) > 0)
            {
                target.Write(buffer, 0, count);
            }
        }

        #endregion Private Methods
    }
}
