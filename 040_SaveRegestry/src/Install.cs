/*
 * Copies three component files from the folder named by the first command-line argument into the
 * .NET Compact Framework SDK folders found through the registry, overwriting any existing copies;
 * the design-time assembly goes to the Designer folder and the rest to the Windows CE folder.
 */
using System;
using Microsoft.Win32;
using System.IO;

namespace SaveRegestry {
    public class Install {

        static void Main(string[] args) {
            string obj_path = args[0];

            string[] obj_src = new string[]{
                "GarteTo.InstrumentationPDA.Design.dll",
                "GarteTo.InstrumentationPDA.dll",
                @"GarteTo.InstrumentationPDA.xml"
            };

            // Any failure inside this block is swallowed.
            try {
                RegistryKey rk = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\.NETCompactFramework\");
                if (rk != null) {
                    // A missing value defaults to empty, so nothing is copied.
                    string sdkInstallRoot = (string)rk.GetValue("sdkInstallRoot", "");
                    if (sdkInstallRoot != String.Empty) {
                        File.Copy(Path.Combine(obj_path, obj_src[0]),
                            sdkInstallRoot + @"v1.0.5000\Windows CE\Designer\" + Path.GetFileName(obj_src[0]), true);
                        // Starts at 1 because entry 0 goes to Designer.
                        for (int i = 1; i < obj_src.Length; ++i) {
                            File.Copy(Path.Combine(obj_path, obj_src[i]),
                                sdkInstallRoot + @"\v1.0.5000\Windows CE\" + Path.GetFileName(obj_src[i]), true);
                        }
                    }
                }
            } catch {}
        }

    }
}
