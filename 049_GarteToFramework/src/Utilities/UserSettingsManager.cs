/*
 * Stores window placement and chosen object properties in the registry through RegistryAccessor,
 * below a fixed subpath that sits under RegistryAccessor's root. Forms are keyed by the full name
 * of their type. Property sets are keyed by a caller-supplied key, or by the target's type name
 * plus "_Properties", with one string value per property. Each method catches and logs exceptions,
 * so a missing or unreadable entry leaves the form or object unchanged, and LoadParam returns 0 in
 * that case.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

using GarteTo.Framework.Logging;

namespace GarteTo.Framework.Utilities
{
    public static class UserSettingsManager
    {
        /// <summary>
        /// Joined in front of the caller's path; RegistryAccessor then opens each of its
        /// backslash-separated segments as a subkey.
        /// </summary>
        static readonly string path = @"SharpShooter Reports\Settings";

        /// <summary>
        /// Reads the value written by SaveParam. The unboxing cast needs a boxed int, so a null for
        /// a missing key, or the empty string for an absent value, throws; the exception is logged
        /// and 0 is returned.
        /// </summary>
        public static int LoadParam(Form sourceForm)
        {
            try
            {
                return (int)RegistryAccessor.GetValue(String.Format(@"{0}\{1}", path, sourceForm.GetType().FullName));
            }
            catch (Exception ex)
            {
                Logger.WriteWarning("Cannot load param " + ex.ToString());
                return 0;
            }
        }

        /// <summary>
        /// param is an int, so RegistryAccessor stores it as a DWORD value.
        /// </summary>
        public static void SaveParam(Form sourceForm, int param)
        {
            try
            {
                RegistryAccessor.SetValue(String.Format(@"{0}\{1}", path, sourceForm.GetType().FullName), param);
            }
            catch (Exception ex)
            {
                Logger.WriteWarning("Cannot save param " + ex.ToString());
            }
        }

        /// <summary>
        /// Writes the ToString() text of each property; unknown property names and null values are
        /// skipped. For a target of type Options and the property "Width", the value path becomes
        /// the prefix, then Options_Properties, then Width.
        /// </summary>
        public static void SaveSettings(object target, string[] properties, string key = "")
        {
            try
            {
                if (target != null && properties != null)
                {
                    foreach (string propertyName in properties)
                    {
                        PropertyInfo property = target.GetType().GetProperty(propertyName);
                        if (property == null || property.GetValue(target, null) == null)
                        {
                            continue;
                        }
                        if (String.IsNullOrEmpty(key))
                        {
                            key = target.GetType().Name + "_Properties";
                        }
                        RegistryAccessor.SetValue(String.Format(@"{0}\{1}\{2}", path, key, propertyName), property.GetValue(target, null).ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.WriteWarning("Cannot save settings " + ex.ToString());
            }
        }

        public static void SaveSettings(Form sourceForm)
        {
            try
            {
                // Stored as one comma-separated string "X,Y,Width,Height", for example
                // "100,50,800,600", which LoadSettings(Form) parses back.
                RegistryAccessor.SetValue(String.Format(@"{0}\{1}", path, sourceForm.GetType().FullName),
                    String.Format("{0},{1},{2},{3}", sourceForm.Location.X, sourceForm.Location.Y,
                    sourceForm.Size.Width, sourceForm.Size.Height));
            }
            catch (Exception ex)
            {
                Logger.WriteWarning("Cannot save settings " + ex.ToString());
            }
        }

        public static void LoadSettings(Form sourceForm)
        {
            try
            {
                object text = null;
                text = RegistryAccessor.GetValue(String.Format(@"{0}\{1}", path, sourceForm.GetType().FullName));
                if (text != null)
                {
                    // Applied only when the text has exactly four integer parts. Anything else,
                    // including the empty string returned for an absent value, leaves the form as
                    // it is.
                    string[] strings = text.ToString().Split(',');
                    int x, y, w, h;
                    if (strings.Length == 4 && Int32.TryParse(strings[0], out x) &&
                        Int32.TryParse(strings[1], out y) && Int32.TryParse(strings[2], out w) &&
                        Int32.TryParse(strings[3], out h))
                    {
                        sourceForm.Location = new System.Drawing.Point(x, y);
                        sourceForm.Size = new System.Drawing.Size(w, h);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.WriteWarning("Cannot load settings " + ex.ToString());
            }
        }

        /// <summary>
        /// Lists the value names under the key with GetKeys and reads each one back. The key
        /// defaults as in SaveSettings. A null target throws at GetType, and that exception is
        /// logged.
        /// </summary>
        public static void LoadSettings(object target, string key = "")
        {
            try
            {
                if (String.IsNullOrEmpty(key))
                {
                    key = target.GetType().Name + "_Properties";
                }
                string actualPath = String.Format(@"{0}\{1}", path, key);
                string[] properties = RegistryAccessor.GetKeys(actualPath);
                foreach (string property in properties)
                {
                    try
                    {
                        object val = RegistryAccessor.GetValue(actualPath, property);
                        // Keeps only the text after the last backslash. A name with no backslash
                        // stays whole, because LastIndexOf returns -1 and Remove(0, 0) removes
                        // nothing.
                        var propertyName = property.Remove(0, property.LastIndexOf('\\') + 1);

                        PropertyInfo propertyInfo = target.GetType().GetProperty(propertyName);
                        if (propertyInfo != null)
                        {
                            // Turns the stored string back into the property's type, for example
                            // "800" into an int. A failure here is caught per property, so the
                            // remaining properties still load.
                            var prop = Convert.ChangeType(val, propertyInfo.PropertyType);
                            if (prop != null)
                            {
                                propertyInfo.SetValue(target, prop, null);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.WriteWarning("Cannot load setting " + property + " " + ex.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.WriteWarning("Cannot load settings " + ex.ToString());
            }
        }
    }
}
