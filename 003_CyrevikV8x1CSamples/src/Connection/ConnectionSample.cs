namespace Cyrevik.V8x1C.Samples.Connection {
	using DOM;
	using License;
	using Routines;
	using System;
	using System.ComponentModel;
	using System.IO;
	using System.Reflection;
	using System.Windows.Forms;
	using UI;

	/// <summary>
	///   Пример выполнения подключения к базе.
	/// </summary>
	public static class ConnectionSample {

		/// <summary>Статический конструктор.</summary>
		static ConnectionSample() {
			// Runs once before any member of this class is used, so every session created here is
			// built with the key already set on Session.
			Session.LicenseKey = LicenseKeySource.ReadLicenseKey();
		}

		/// <summary>
		///   Выполняет пример.
		/// </summary>
		public static void Run() {
			Session session = CreateSession();
			if (session != null) {
				MessageBox.Show("Соедниение выполнено успешно", "Выполнено", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		/// <summary>
		///   Возвращает подключение к информационной базе.
		/// </summary>
		/// <returns>
		///   <para>Подключение к информационной базе, полученное в результат работы диалога подключения.</para>
		///   <para>В случае отказа пользователя вернет <c>null</c>.</para>
		/// </returns>
		public static Session CreateSession() {
			// The window is disposed on every path, including the cancel return and any exception
			// from creating the session.
			using (V8LoginWindow window = new V8LoginWindow()) {

				// Загружаем сохраненные настройки подключения..
				window.LoadSettings();

				// Отображаем диалог подключения.
				DialogResult dr = window.ShowDialog();

				// Если пользователь выбрал "Отмена", возвращаем null.
				if (dr != DialogResult.OK) {
					return null;
				}

				// Сохраняем настройки подключения.
				window.SaveSettings();

				// Несмотря на то, что диалог закрылся,
				// необходимо еще минимум Application.DoEvents,
				// чтобы отработала прорисовка приложения.
				Application.DoEvents();

				// Создаем соединение с базой и возвращаем его.
				return CreateSession(window.SelectedVersion.Value, window.SelectedConnectionSettings);
			}
		}

		/// <summary>
		///   Создает подключение к тестовой информационной базе.
		/// </summary>
		/// <returns>
		///   <para>Подключение к тестовой информационной базе.</para>
		///   <para>В случае отказа пользователя от выбора версии или отсутствия
		///        1С:Предприятия вернет <c>null</c>.</para>
		/// </returns>
		public static Session CreateDemoSession() {
			ConnectionSettings connectionSettings;
			V8Version? version = GetDemoBaseConnectionSettings(out connectionSettings);
			if (version == null) return null;
			return CreateSession(version.Value, connectionSettings);
		}

		/// <summary>
		///   Возвращает настройки подключения к тестовой информационной базе.
		/// </summary>
		/// <param name="connectionSettings">
		///   <para>Здесь будут сохранены настройки подключения к тестовой информационной базе.</para>
		/// </param>
		/// <returns>
		///   <para>Версия 1С:Предприятия в случае удачного запроса, иначе <c>null</c>.</para>
		/// </returns>
		public static V8Version? GetDemoBaseConnectionSettings(out ConnectionSettings connectionSettings) {
			connectionSettings = new ConnectionSettings();

			// A null or empty list means no 1C:Enterprise platform was found, so there is nothing
			// to connect with.
			V8Version[] versions = Session.GetAvailableVersions();
			if (versions == null || versions.Length == 0) {
				MessageBox.Show("1С:Предприятие не установлено", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return null;
			}

			V8Version version;

			// With exactly one platform installed the user is not asked to choose.
			if (versions.Length == 1) {
				version = versions[0];
			} else {
				using (VersionSelectControl versionSelectControl = new VersionSelectControl()) {
					versionSelectControl.SetEnabledVersions(versions);
					versionSelectControl.Width = 400;
					versionSelectControl.Padding = new Padding(20);

					DialogResult dr = Utils.ShowOKCancelDialog("Выберите версию 1С:Предприятия", versionSelectControl, true);

					if (dr != DialogResult.OK) {
						return null;
					}

					// Assumes the control always has a selection once the dialog returns OK; an
					// empty selection would throw here.
					version = versionSelectControl.SelectedVersion.Value;
				}
			}

			// The demo database is kept in a folder per platform version, named by the version's
			// string form.
			string relativePath = "DemoBase\\" + version;
			string path = Assembly.GetExecutingAssembly().Location;
			path = Path.GetDirectoryName(path);
			path = Path.Combine(path, relativePath);

			// Falls back to the shared product data folder when no demo copy sits next to the
			// executable; that path is not checked for existence either.
			if (!Directory.Exists(path)) {
				path = Path.Combine(FilePathManager.ProductDataPath, relativePath);
			}

			// Replaces the empty settings assigned at the start, which callers receive on every
			// null return.
			connectionSettings = new ConnectionSettings() {
				ConnectionType = ConnectionType.File,
				File = path,
				UserName = "Администратор",
				Password = "",
			};

			return version;
		}

		/// <summary>
		///   Создает и возвращает подключение к информационной базе.
		/// </summary>
		/// <param name="version">Версия 1С:Предприятия, которую будет использовать библиотека.</param>
		/// <param name="connectionSettings">Настройки подключения к информационной базе.</param>
		/// <returns>
		///   Подключение к информационной базе.
		/// </returns>
		private static Session CreateSession(V8Version version, ConnectionSettings connectionSettings) {
			// The wait cursor covers the time it takes to open the connection and is restored in
			// finally even when that fails.
			Cursor cur = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			try {
				return new Session(version, connectionSettings);
			} catch (LicenseException) {
				MessageBox.Show("Лицензия истекла или отсутствует", "Лицензия", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return null;
			} catch (Exception ex) {
				// Any other failure is reported to the user and turned into null, so callers only
				// need to check for null.
				MessageBox.Show(ex.Message, "Ошибка соединения", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return null;
			} finally {
				Cursor.Current = cur;
			}
		}
	}
}
