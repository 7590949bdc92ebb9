/*
 * Maps font keys of the form "family name; weight" to the font files in the Windows Fonts folder,
 * then streams those files on request. The constructor scans each file with WPF's
 * Fonts.GetFontFamilies and records every family name at every typeface weight. GetFontSource
 * looks up a key and packages its files into the caller's stream. Lookup keys must be built with
 * GetFontFamilyKey, or they will not match.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Media;

namespace GarteTo.ReportingServices.Viewer.Server
{
    public class FontsProvider
    {
        /// <summary>
        /// Used as a set: only the keys matter and every value stays null, and Add would throw on a
        /// repeated name.
        /// </summary>
        static readonly Dictionary<string, object> defaultFontNames;

        static FontsProvider()
        {
            defaultFontNames = new Dictionary<string, object>();
            defaultFontNames.Add("Arial", null);
            defaultFontNames.Add("Comic Sans MS", null);
            defaultFontNames.Add("Courier New", null);
            defaultFontNames.Add("Georgia", null);
            defaultFontNames.Add("Lucida Sans Unicode", null);
            defaultFontNames.Add("Portable User Interface", null);
            defaultFontNames.Add("Times New Roman", null);
            defaultFontNames.Add("Trebuchet MS", null);
            defaultFontNames.Add("Verdana", null);
            defaultFontNames.Add("Webdings", null);
        }

        /// <summary>
        /// Maps a key from GetFontFamilyKey to distinct file paths; one key can map to several
        /// files, e.g. separate regular and italic files at the same weight.
        /// </summary>
        readonly Dictionary<string, List<string>> fontFilesByFontNames = new Dictionary<string, List<string>>();

        public FontsProvider()
        {
            try
            {
                string systemDir = Environment.GetFolderPath(Environment.SpecialFolder.System);
                // Steps up one level from the system folder, so X\System32 becomes
                // X\System32\..\Fonts, which resolves to X\Fonts.
                systemDir = System.IO.Path.Combine(systemDir, @"..\Fonts");

                foreach (string file in Directory.GetFiles(systemDir))
                {
                    ICollection<FontFamily> families = System.Windows.Media.Fonts.GetFontFamilies(file);

                    if (families != null)
                    {
                        foreach (FontFamily family in families)
                        {
                            // An error in one family is logged and skipped. An exception
                            // elsewhere, such as from GetFontFamilies, reaches the outer catch and
                            // ends the scan, keeping the keys already added.
                            try
                            {
                                foreach (var familyTypeface in family.FamilyTypefaces)
                                {
                                    // Adds one key per language-specific family name, so the same
                                    // file can be found under each localized name.
                                    foreach (var keyValuePair in family.FamilyNames)
                                    {
                                        string key = GetFontFamilyKey(keyValuePair.Value, familyTypeface.Weight);
                                        List<string> files;
                                        fontFilesByFontNames.TryGetValue(key, out files);
                                        // A new key gets a fresh list; an existing key gets the
                                        // file only if it is absent, since several typefaces in
                                        // one file yield the same key.
                                        if (files == null)
                                        {
                                            files = new List<string>();
                                            fontFilesByFontNames.Add(key, files);
                                            files.Add(file);
                                        }
                                        else if (!files.Contains(file))
                                        {
                                            files.Add(file);
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                CoreLogger.Error(@"FontsProvider::ctor", ex);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CoreLogger.Error(@"FontsProvider::ctor", ex);   
            }
        }

        public void GetFontSource(string fontFamilyKey, Stream outStream)
        {
            List<string> files;
            fontFilesByFontNames.TryGetValue(fontFamilyKey, out files);
            // An unknown key returns without writing anything to outStream.
            if (files == null)
                return;

            Core.Packaging.CreatePackage(files.ToArray(), outStream, System.IO.Packaging.CompressionOption.Maximum);
        }

        /// <summary>
        /// Example: "Arial" with FontWeights.Bold gives "Arial; Bold".
        /// </summary>
        public static string GetFontFamilyKey(string familyName, FontWeight fontWeight)
        {
            var sb = new StringBuilder(256);
            sb.Append(familyName);
            sb.Append("; ");
            sb.Append(fontWeight.ToString());
            return sb.ToString();
        }

        /// <summary>
        /// Exact, case-sensitive match against the static name list.
        /// </summary>
        public static bool IsDefaultFont(string fontFamily)
        {
            return defaultFontNames.ContainsKey(fontFamily);
        }
    }
}
