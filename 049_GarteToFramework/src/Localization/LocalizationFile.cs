using System;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using System.Xml;
using System.Text;
using GarteTo.Framework.Logging;

namespace GarteTo.Framework.Localization
{
	/// <summary>
	/// Defines specified type and represents its content;
	/// </summary>
	[ExcludeDocumentation]
	public class LocalizationFile
	{
		/// <summary>
		/// Maps section ident to a Hashtable of string ident to text; order of keys is not
		/// preserved on write.
		/// </summary>
		private Hashtable sections = new Hashtable();
		private string language = "";
		private string culture = "";
		private string description = "";
	
		public string Language
		{
			get {return language;}
			set {language = value;}
		}
			
		public string Culture
		{
			get {return culture;}
			set {culture = value;}
		}
		
		public string Description
		{
			get {return description;}
			set {description = value;}
		}
			
		/// <summary>
		/// Reads file with localization resources
		/// </summary>
		/// <param name="fileName">file name</param>
		public void Read( string fileName )
		{
			XmlTextReader reader = new XmlTextReader( fileName );
			// A null resolver stops the reader from fetching external DTDs or entities.
			reader.XmlResolver = null;
			try
			{
				this.Read( reader );
			}
			finally
			{
				reader.Close();
			}
		}

		/// <summary>
		/// Reads data from stream.
		/// </summary>
		/// <param name="stream">stream</param>
		public void Read( Stream stream )
		{
			// The reader is not closed here, so the caller keeps ownership of the stream.
			XmlTextReader reader = new XmlTextReader(stream);
			reader.XmlResolver = null;
			this.Read( reader );
		}

		/// <summary>
		/// A missing attribute becomes an empty string so the header properties are never null.
		/// </summary>
		private string GetAttribute(XmlReader reader, string attributeName)
		{
			string attrValue = reader.GetAttribute(attributeName);
			if(attrValue == null)
				attrValue = "";
			return attrValue;
		}

		/// <summary>
		/// Reads data from XmlReader.
		/// </summary>
		/// <param name="reader">XmlReader</param>
		public void Read( XmlReader reader )
		{
			// find root element
			while(reader.Read())
				if(reader.NodeType == XmlNodeType.Element)
					break;
			// test it
			if(reader.Name != "Localization") 
				throw new FormatException("Root element must have name 'Localization'");		
			Language = GetAttribute(reader, "language");
			Culture = GetAttribute(reader, "culture");				
			Description = GetAttribute(reader, "description");				
	
			// make sections
			Hashtable section = null;
			string sectionName = string.Empty;
	
			// The loop ends at the closing Localization tag; text after it is ignored.
			while(reader.Read() && reader.Name != "Localization")
			{			
				if(reader.Name == "Section")
				{
					// A Section without ident gives a null key, which Hashtable.Add rejects,
					// reported as a FormatException.
					sectionName = reader.GetAttribute("ident");
					bool isEmptySection = reader.IsEmptyElement;
					section = new Hashtable();
					try
					{
						sections.Add(sectionName, section);		
					}
					catch(Exception ex)
					{
						Logger.WriteDebug("Cannot format string " + ex.ToString());	
						throw new FormatException("Section identifier is incorrect");
					}
					// Stops at the Section end tag; a String outside any Section is never read.
					while(!isEmptySection && reader.Read() && reader.Name != "Section")
					{
						if(reader.Name == "String")
						{
							string stringIdent = reader.GetAttribute("ident");
							// ReadString returns the element text and moves past it, so an empty
							// String element stores "".
							string content = reader.ReadString();
							try
							{
								// A duplicate string ident within one section throws here and
								// aborts the whole read.
								section.Add(stringIdent, content);
							}
							catch (Exception ex)
							{
								Logger.WriteDebug("Cannot add string ident " + ex.ToString());	
								throw new FormatException("String identifier is incorrect\nDetails: " + ex.Message);
							}				
						}	
					}
				}
			}		
		}
		
		/// <summary>
		/// Writes resources to file.
		/// </summary>
		/// <param name="fileName">file name</param>
		public void Write( string fileName )
		{
			// Files are written as UTF-16, and the declaration written below states it.
			XmlTextWriter writer = new XmlTextWriter( fileName, Encoding.Unicode );
			writer.Formatting = Formatting.Indented ;
			try
			{
				this.Write( writer );
			}
			finally
			{
				writer.Close();
			}
		}

		/// <summary>
		/// Write data into stream.
		/// </summary>
		/// <param name="stream">stream</param>
		public void Write( Stream stream )
		{
			// The writer is flushed but not closed, leaving the stream open for the caller.
			this.Write( new XmlTextWriter( stream, Encoding.Unicode ) );
		}

		/// <summary>
		/// Writes resources into XmlWriter.
		/// </summary>
		/// <param name="writer">XmlWriter</param>
		public void Write( XmlWriter writer )
		{
			// The true argument marks the document standalone.
			writer.WriteStartDocument(true);
			writer.WriteStartElement("Localization");
			
			writer.WriteAttributeString("language", Language );
			writer.WriteAttributeString("culture", Culture );				
			writer.WriteAttributeString("description", Description );				

			foreach( string sectionName in sections.Keys )
			{
				Hashtable section = (Hashtable)sections[sectionName];
				writer.WriteStartElement("Section");
				writer.WriteAttributeString("ident", sectionName );
				foreach( string stringName in section.Keys )
				{
					writer.WriteStartElement("String");
					writer.WriteAttributeString("ident", stringName);
					writer.WriteString((string)section[stringName]);
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
			writer.Flush();
		}

		/// <summary>
		/// Appends new string to specified section.
		/// </summary>
		/// <param name="sectionName">section</param>
		/// <param name="stringName">string identifier</param>
		/// <param name="value">string value</param>
		public void AddString( string sectionName, string stringName, string value )
		{
			// A missing section is created on first use.
			Hashtable section = (Hashtable)sections[sectionName];
			if( section == null )
			{
				section = new Hashtable();
				sections.Add( sectionName, section );
			}
			// Unlike SetString, this throws if the string ident already exists in the section.
			section.Add( stringName, value );
		}
		
		/// <summary>
		/// Sets string into specified section.
		/// </summary>
		/// <param name="sectionName">section</param>
		/// <param name="stringName">string identifier</param>
		/// <param name="value">string value</param>
		public void SetString( string sectionName, string stringName, string value )
		{
			Hashtable section = (Hashtable)sections[sectionName];
			if( section == null )
			{
				section = new Hashtable();
				sections.Add( sectionName, section );
			}
			// The indexer replaces an existing value instead of throwing.
			section[stringName] = value;
		}

		/// <summary>
		/// Determines whether contains string with specified identifier.
		/// </summary>
		/// <param name="sectionName">section name</param>
		/// <param name="stringName">string identifier</param>
		/// <returns></returns>
		public bool HasString( string sectionName, string stringName )
		{
			Hashtable section = (Hashtable)sections[sectionName];
			if( section != null )
			{
				string val = (string)section[stringName];
				// A null stored value counts as absent, so HasString is false for it.
				if( val != null )
					return true;
			}
			return false;
		}
		
		/// <summary>
		/// Gets localized string by section name and string identifier.
		/// </summary>
		/// <param name="sectionName">section</param>
		/// <param name="stringName">string identifier</param>
		/// <param name="defaultValue">default value</param>
		/// <returns></returns>
		public string GetString( string sectionName, string stringName, string defaultValue )
		{
			Hashtable section = (Hashtable)sections[sectionName];
			if( section != null )
			{
				string val = (string)section[stringName];
				if( val != null )
					return val;
			}
			return defaultValue;
		}

		/// <summary>
		/// Gets section identifiers.
		/// </summary>
		/// <returns></returns>
		public StringCollection GetSectionIdentifiers()
		{
			StringCollection coll = new StringCollection();
			foreach( string key in sections.Keys )
				coll.Add( key );
			return coll; 
		}
		
		/// <summary>
		/// Gets string identifiers by specified section.
		/// </summary>
		/// <param name="sectionName">section identifier</param>
		/// <returns></returns>
		public StringCollection GetStringIdentifiers( string sectionName )
		{
			// Returns null, not an empty collection, when the section does not exist.
			StringCollection coll = null;
			Hashtable section = (Hashtable)sections[sectionName];
			if( section != null )
			{
				coll = new StringCollection();
				foreach( string str in section.Keys )
					coll.Add( str );
			}
			return coll;
		}

		/// <summary>
		/// Clears all 
		/// </summary>
		public void Clear()
		{
			// Replaces the table instead of clearing it, so header properties are kept.
			sections = new Hashtable();
		}
	}
}
