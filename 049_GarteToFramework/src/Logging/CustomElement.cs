using System.Configuration;

namespace GarteTo.Framework.Logging
{
	/// <summary>
	/// Элемент конфигурации собственного регистратора.
	/// </summary>
	public class CustomElement : ConfigurationElement
	{
		/// <summary>
		///  Инициалиирует новый экземплятр с значениями --- "" и "" для
		///  <see cref="TypeName"/> и <see cref="AssemblyName"/> соответственно.
		/// </summary>
		public CustomElement()
		{
		}

		/// <summary>
		/// Инициализирует новый экземпляр с указанными именем типа и имени сборки.
		/// </summary>
		/// <param name="type">Имя типа.</param>
		/// <param name="assembly">Имя сборки.</param>
		public CustomElement(string type, string assembly)
		{
			this.TypeName = type;
			this.AssemblyName = assembly;
		}

		/// <summary>
		/// Получает имя типа.
		/// </summary>
		/// <value>Имя типа.</value>
		[ConfigurationProperty("type", DefaultValue = "", IsRequired = true)]
		public string TypeName
		{
			// A file element without "type" fails to load because the attribute is required. The
			// "" default applies only to elements built in code.
			get { return (string)this["type"]; }
			set { this["type"] = value; }
		}

		/// <summary>
		/// Получает имя сборки.
		/// </summary>
		/// <value>Имя сборки.</value>
		[ConfigurationProperty("assembly", DefaultValue = "", IsRequired = false)]
		public string AssemblyName
		{
			// Logger passes this unchanged, with TypeName, to Activator.CreateInstance when the
			// log mode is Custom.
			get { return (string)this["assembly"]; }
			set { this["assembly"] = value; }
		}
	}
}
