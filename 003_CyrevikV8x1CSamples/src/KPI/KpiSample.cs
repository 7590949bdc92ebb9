namespace Cyrevik.V8x1C.Samples.KPI {
	using DOM;
	using Cyrevik.V8x1C.Samples.Connection;
	using Routines;

	/// <summary>
	///   Пример отчета 'Расчет KPI'.
	/// </summary>
	public static class KpiSample {

		/// <summary>Name of this sample.</summary>
		public static string Name = "Отчет 'Расчет KPI'";

		/// <summary>
		///   Выполнение примера.
		/// </summary>
		public static void Run() {
			// Opens the bundled demo database rather than asking for login settings; null means no
			// platform was found, the user cancelled, or the connection failed and an error was
			// already shown.
			Session session = ConnectionSample.CreateDemoSession();
			if (session == null) return;
			KpiSampleControl control = new KpiSampleControl();
			control.Session = session;
			Utils.ShowDialog(Name, control);
		}
	}
}
