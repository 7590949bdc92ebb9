using System.Configuration;

namespace GarteTo.Framework.Logging
{
	///<summary>
	/// Элемент конфигурации регистратора, регистрирующего сообщения об исключениях в 
	/// заданном текстовом файле.
	///</summary>
	public class FileElement : ConfigurationElement
	{
		/// <summary>
		/// Инициализирует новый экземпляр с значением свойства <see cref="FileName"/> --- "".
		/// </summary>
		public FileElement()
		{
		}

		///<summary>
		///Инициализирует новый экземпляр с указанным именем файла лога.
		///</summary>
		///<param name="filename">Имя файла лога.</param>
		public FileElement(string filename)
		{
			this.FileName = filename;
		}

		/// <summary>
		/// Получает или задает имя файла лога.
		/// </summary>
		/// <value>Имя файла.</value>
		[ConfigurationProperty("filename", DefaultValue = "", IsRequired = false)]
		public string FileName
		{
			// FileLogger reads this value on every message rather than caching it, so a change
			// applies to the next write.
			get { return (string)this["filename"]; }
			set { this["filename"] = value; }
		}
	}
}
