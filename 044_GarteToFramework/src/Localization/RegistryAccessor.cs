/*
 * Stores and reads string values under a fixed registry path in the current user's hive. Each
 * method walks that path one segment at a time. Writing creates any missing segment, while reading
 * and listing fall back to empty results when a segment is absent.
 */
using Microsoft.Win32;

namespace GarteTo.Framework.Localization
{
  /// <summary>
  /// Summary description for RegistryAccessor.
  /// </summary>
  internal class RegistryAccessor
  {
    #region constructors/destructors

    /// <summary>
    /// The private constructor prevents instances, so only the static methods are used.
    /// </summary>
    private RegistryAccessor()
    {
    }

    #endregion // end of constructors/destructors

    /// <summary>
    /// Set value under passed key name
    /// </summary>
    public static void SetValue(string keyName, string value)
    {
      RegistryKey key = Registry.CurrentUser;
      const string keyPath = @"Software\Contoso Tools\Localization";
      string[] segments = keyPath.Split('\\');
      for (int i = 0; i < segments.Length; i++)
      {
        // Each segment is opened writable so the final key accepts SetValue, and a missing segment
        // is created.
        RegistryKey tempKey = key.OpenSubKey(segments[i], true);
        if (tempKey == null) tempKey = key.CreateSubKey(segments[i]);
        key = tempKey;
      }
      key.SetValue(keyName, value);
    }

    /// <summary>
    /// Get value by key name
    /// </summary>
    /// <param name="keyName">Key name for search</param>
    /// <returns>Finded value</returns>
    public static string GetValue(string keyName)
    {
      string value = "";
      // A blank or whitespace-only name returns an empty string without touching the registry.
      if (keyName.Trim().Length == 0) return value;
      RegistryKey key = Registry.CurrentUser;
      const string keyPath = @"Software\Contoso Tools\Localization";
      string[] segments = keyPath.Split('\\');
      for (int i = 0; i < segments.Length; i++)
        if (key != null) key = key.OpenSubKey(segments[i]);
        else return value;
      // A missing value returns the empty-string default.
      if (key != null) value = (string)key.GetValue(keyName, "");
      return value;
    }

    /// <summary>
    /// Get keys array
    /// </summary>
    public static string[] GetKeys()
    {
      RegistryKey key = Registry.CurrentUser;
      const string keyPath = @"Software\Contoso Tools\Localization";
      string[] segments = keyPath.Split('\\');
      for (int i = 0; i < segments.Length; i++)
      {
        if (key == null) break;
        key = key.OpenSubKey(segments[i]);
      }
      // These are the names of the values in the final key.
      if (key != null) return key.GetValueNames();
      return new string[]{};
    }
  }
}
