using System;
using System.Collections.Generic;
using System.ComponentModel;
using Cyrevik.V8x1C.License;
using Cyrevik.V8x1C.Routines;

namespace Cyrevik.V8x1C.DOM
{
	/// <summary>
	/// Сессия работы с информационной базой 1С:Предприятия через внешнее соединение (COM-соединитель).
	/// </summary>
	public class Session
	{
		/// <summary>
		/// Public Key (пара к закрытому ключу установщика)
		/// </summary>
		private const string DSAKeyValue_PUBLIC = @"YOUR_DSA_PUBLIC_KEY_XML";

		private static string licenseKey = string.Empty;

		private readonly object connection;
		private EnumsManager enums;
		private ConfigurationMetadata metadata;

		/// <summary>
		/// Ключ лицензии, с которым создаются сессии.
		/// </summary>
		public static string LicenseKey
		{
			get { return licenseKey; }
			set { licenseKey = value; }
		}

		/// <summary>
		/// Создает сессию: проверяет ключ лицензии и подключается к информационной базе.
		/// </summary>
		/// <exception cref="LicenseException">Ключ лицензии отсутствует или не прошел проверку подписи.</exception>
		public Session(V8Version version, ConnectionSettings connectionSettings)
		{
			if (!IsLicenseValid())
				throw new LicenseException(typeof(Session));

			Type connectorType = GetConnectorType(version);
			if (connectorType == null)
				throw new InvalidOperationException("Не найден COM-соединитель " + GetProgId(version));

			object connector = Activator.CreateInstance(connectorType);
			connection = LateBinding.Invoke(connector, "Connect", GetConnectionString(connectionSettings));
		}

		/// <summary>
		/// Внешнее соединение с информационной базой.
		/// </summary>
		internal object Connection
		{
			get { return connection; }
		}

		/// <summary>
		/// Менеджеры перечислений: Enums["ИмяПеречисления"]["ИмяЗначения"].
		/// </summary>
		public EnumsManager Enums
		{
			get
			{
				if (enums == null)
					enums = new EnumsManager(LateBinding.GetProperty(connection, "Enums"));
				return enums;
			}
		}

		/// <summary>
		/// Метаданные конфигурации.
		/// </summary>
		public ConfigurationMetadata Metadata
		{
			get
			{
				if (metadata == null)
					metadata = new ConfigurationMetadata(LateBinding.GetProperty(connection, "Metadata"));
				return metadata;
			}
		}

		/// <summary>
		/// Возвращает версии 1С:Предприятия, COM-соединитель которых установлен.
		/// </summary>
		public static V8Version[] GetAvailableVersions()
		{
			List<V8Version> versions = new List<V8Version>();
			foreach (V8Version version in Enum.GetValues(typeof(V8Version)))
			{
				if (GetConnectorType(version) != null)
					versions.Add(version);
			}
			return versions.ToArray();
		}

		private static bool IsLicenseValid()
		{
			string data;
			try
			{
				return new SignVerificator(DSAKeyValue_PUBLIC).VerifyAndDecrypt(licenseKey ?? string.Empty, out data);
			}
			catch (Exception)
			{
				// A public key that can not be read verifies no licence key.
				return false;
			}
		}

		private static string GetProgId(V8Version version)
		{
			switch (version)
			{
				case V8Version.V8_0:
					return "V8.COMConnector";
				case V8Version.V8_1:
					return "V81.COMConnector";
				default:
					return "V82.COMConnector";
			}
		}

		private static Type GetConnectorType(V8Version version)
		{
			string progId = GetProgId(version);
			try
			{
				return Type.GetTypeFromProgID(progId);
			}
			catch (NotImplementedException)
			{
				// Mono has no COM activation: there the connector is an assembly beside the program,
				// named after the ProgID and holding a class of that name.
				return Type.GetType(progId + ", " + progId);
			}
		}

		private static string GetConnectionString(ConnectionSettings settings)
		{
			string place = settings.ConnectionType == ConnectionType.File
				? "File=" + Quote(settings.File)
				: "Srvr=" + Quote(settings.Server) + ";Ref=" + Quote(settings.Base);
			return place + ";Usr=" + Quote(settings.UserName) + ";Pwd=" + Quote(settings.Password);
		}

		private static string Quote(string value)
		{
			return "\"" + (value ?? string.Empty).Replace("\"", "\"\"") + "\"";
		}
	}
}
