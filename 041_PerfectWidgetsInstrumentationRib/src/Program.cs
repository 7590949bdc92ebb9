/*
 * Starts the ribbon designer as a desktop application: loads an embedded English localization file
 * for the current and default languages, then opens the designer form on either an instrument read
 * from a command-line path or a new empty one.
 */
using System;
using System.IO;
using System.Reflection;
using PerfectWidgets.Instrumentation.RibbonDesigner;
using GarteTo.Framework.Applications;
using GarteTo.Framework.Localization;
using GarteTo.Instrumentation.Model;
using GarteTo.Instrumentation.Windows.Forms.Design.Ribbon;

namespace PerfectWidgets.Instrumentation.RibbonDesigner
{
    static class Program
    {
        /// <summary>
        /// Главная точка входа для приложения.
        /// </summary>
        [STAThread]
        static void Main(params string[] args)
        {
            System.Windows.Forms.Application.EnableVisualStyles();
            // Must run before any form is created, or Windows Forms throws.
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);

            LocalizationFile localizationFile = new LocalizationFile();
            Assembly assembly = Assembly.GetExecutingAssembly();
            string resourceName = "PerfectWidgets.Instrumentation.RibbonDesigner.English.xml";
            using (Stream stream = assembly.GetManifestResourceStream(resourceName))
            {
                localizationFile.Read(stream);
                // Both languages share the one file just read.
                Language.CurrentLanguage.SetDefaultLocalizationFile(localizationFile);
                Language.DefaultLanguage.SetDefaultLocalizationFile(localizationFile);
            }

            RibbonDesignerForm instrumentRibbonDesignerForm = Instrument.CreateInstrumentRibbonDesignerForm();
            instrumentRibbonDesignerForm.Icon = PerfectWidgetsDesignerResource.PerfectWidgets2;
            instrumentRibbonDesignerForm.IsDialog = false;
            // Only exactly one argument naming an existing file is loaded; no arguments, several
            // arguments, or a missing path give an empty instrument.
            if (args.Length == 1 && File.Exists(args[0]))
                instrumentRibbonDesignerForm.Instrument = Instrument.Read(args[0]);
            else
            {
                instrumentRibbonDesignerForm.Instrument = Instrument.CreateEmptyInstrument();
                instrumentRibbonDesignerForm.Instrument.ResetDefaultStyle();
            }

            // Blocks until the designer form closes, which ends the program.
            System.Windows.Forms.Application.Run(instrumentRibbonDesignerForm);
        }
    }
}
