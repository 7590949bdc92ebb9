namespace Cyrevik.V8x1C.Samples {
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using Connection;
	using DOM;
	using KPI;
	using License;
	using OlapReport;
	using SimpleViewer;
	using V8x1C.License;

	/// <summary>
	///   Главное окно примеров: запуск каждого примера и ввод ключа лицензии.
	/// </summary>
	public class MainSamplesForm : Form {
		private readonly FlowLayoutPanel samplesPanel = new FlowLayoutPanel();

		/// <summary>Конструктор.</summary>
		public MainSamplesForm() {
			Text = "Примеры Cyrevik.V8x1C";
			ClientSize = new Size(360, 240);
			StartPosition = FormStartPosition.CenterScreen;
			samplesPanel.Dock = DockStyle.Fill;
			samplesPanel.FlowDirection = FlowDirection.TopDown;
			samplesPanel.Padding = new Padding(10);
			Controls.Add(samplesPanel);

			AddSample("Подключение к информационной базе", delegate { ConnectionSample.Run(); });
			AddSample("Простейший вывод данных", delegate {
				Session session = ConnectionSample.CreateSession();
				if (session != null) {
					SimpleViewerSample.Run(session);
				}
			});
			AddSample(KpiSample.Name, delegate { KpiSample.Run(); });
			AddSample(DemoOlapReportSample.Name, delegate { DemoOlapReportSample.Run(); });
			AddSample("Ключ лицензии...", delegate { EnterLicenseKey(); });
		}

		private void AddSample(string name, EventHandler run) {
			Button button = new Button();
			button.Text = name;
			button.Width = 320;
			button.Height = 32;
			button.Click += run;
			samplesPanel.Controls.Add(button);
		}

		/// <summary>
		///   Запрашивает ключ лицензии, сохраняет его и передает сессиям.
		/// </summary>
		private static void EnterLicenseKey() {
			using (LicenseKeyControl control = new LicenseKeyControl()) {
				control.Size = new Size(400, 120);
				control.LicenseKey = LicenseKeySource.ReadLicenseKey();
				if (Utils.ShowOKCancelDialog("Ключ лицензии", control) == DialogResult.OK) {
					LicenseKeySource.WriteLicenseKey(control.LicenseKey);
					Session.LicenseKey = control.LicenseKey;
				}
			}
		}
	}
}
