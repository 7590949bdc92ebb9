namespace ZenroRo.Eeprom.Common.My
{
    /// <summary>
    /// The Visual Basic My namespace of this library: My.MyProject.Application gives the
    /// application's assembly information (company, product, title, version).
    /// </summary>
    internal static class MyProject
    {
        private static readonly MyApplication _application = new MyApplication();

        internal static MyApplication Application
        {
            get { return _application; }
        }
    }

    /// <summary>
    /// The application object behind My.Application; its Info describes the entry assembly.
    /// </summary>
    internal class MyApplication : Microsoft.VisualBasic.ApplicationServices.ApplicationBase
    {
    }
}
