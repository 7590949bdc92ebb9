using System;
using System.Text;
using System.Collections;
using GarteTo.Framework;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Designer;

namespace GarteTo.Reporting.Wizards {
	
	[NeedRegister]
	public abstract class WizardBase {
		#region static
		/// <summary>
		/// Типы мастеров, которые появятся в диалоге создания отчета
		/// </summary>
		public static readonly ArrayList WizardTypes = new ArrayList();
		static bool isRegistered = false;
		#endregion static

		public abstract System.Windows.Forms.DialogResult ShowDialog(System.Windows.Forms.Form owner, Designer.IReportDesignerService rds);

		Hashtable names = new Hashtable();
		/// <summary>
		/// Построить новый отчет
		/// </summary>
		/// <returns>сгенерированное DOM дерево</returns>
		public Document BuildTemplate() {
			// Names are unique only within one build; clearing here lets each new template reuse
			// names.
			names.Clear();
			return InternalBuildTemplate();
		}
		/// <summary>
		/// Построить новый отчет
		/// </summary>
		/// <returns>сгенерированное DOM дерево</returns>
		protected abstract Document InternalBuildTemplate();

		// проверяем имя. Если оно уже есть, добавляем в его конец цифру
		internal string CheckName(string name) {
			name = PrepareName(name);
			int count = 1;
			string suffix = string.Empty;
			// The first free name wins: "Title", then "Title1", "Title2", and so on; the bare name
			// is tried before any digit.
			while(names.Contains(name + suffix)) {
				suffix = count.ToString();
				count++;
			}
			names.Add(name + suffix, name + suffix);
			return name + suffix;
		}
		
		/// <summary>
		/// заменяет все символы, кроме букв и цифр, на "_"
		/// </summary>
		protected static string PrepareName(string name) {
			StringBuilder sb = new StringBuilder(name);
			for (int i=0;i<sb.Length;i++){
				if(!Char.IsLetterOrDigit(sb[i])) {
					// A name that is already valid is returned unchanged; "Order Date" becomes
					// "Order_Date".
					sb[i] = '_';
				}
			}
			return sb.ToString();
		}

		public static void RegisterWizardType(Type wizardType) {
			WizardBase.WizardTypes.Add(wizardType);			
		}

		public static void Register() {
			// The flag is checked and set under the lock so the built-in kinds are added once even
			// with concurrent callers.
			lock(WizardTypes) {
				if (isRegistered)
					return;
				isRegistered = true;
				RegisterWizardType(typeof(BlankCSReportWizard));
				RegisterWizardType(typeof(BlankVBReportWizard));
				RegisterWizardType(typeof(StandardWizard));
				RegisterWizardType(typeof(PivotTableWizard.PivotTableWizard));
			}
		}

		public static WizardBase CreateWizard(Type wizardType) {
			if (!wizardType.IsSubclassOf(typeof(WizardBase)))
				throw ExceptionBuilder.WrongType(wizardType.Name);
			// Needs a public parameterless constructor; without one GetConstructor returns null
			// and Invoke fails.
			return (WizardBase)wizardType.GetConstructor(new Type[0]).Invoke(null);
		}
	}
}
