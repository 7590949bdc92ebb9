/*
 * Loads key/value strings from an XML reader into a dictionary once, in the constructor, and
 * answers lookups from it, returning the caller's default for unknown keys. Each entry element
 * with a key attribute takes the first text node that follows as its value. A repeated key keeps
 * the last value read.
 */
using System.Xml;
using System.Collections.Generic;
namespace GarteTo.WinRT.Viewer.Localization
{
	public class XMLLocalizationProvider: ILocalizationProvider
		{
			public XMLLocalizationProvider(XmlReader reader)
			{
				_localizeDictionary = new Dictionary<string, string>();

				while (reader.Read())
				{
					if ((reader.NodeType == XmlNodeType.Element) && (reader.Name == "entry"))
					{
						if (reader.MoveToAttribute("key"))
						{
							string key = reader.Value;
							while (reader.Read())
							{
								if (reader.NodeType == XmlNodeType.Text)
								{
									_localizeDictionary[key] = reader.Value;
									break;
								}
							}
						}
					}
				}
			}

			#region ILocalizationProvider

			public string GetLocalizedString(string key, string defaultValue)
			{
				string localString;

				_localizeDictionary.TryGetValue(key, out localString);

				if (localString != null)        
				{                  
					return localString;
				}    
                  
				return defaultValue;
			}
			#endregion

			#region Iternal Staff

			private Dictionary<string, string> _localizeDictionary;

			#endregion
		}
}
