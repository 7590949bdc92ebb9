/*
 * Holds one shared border-line setting and one array of custom color values in a single instance
 * that is created lazily on the first read of Instance. The two properties are plain get/set
 * accessors with no locking, so every caller reads and writes the same state.
 */
namespace GarteTo.Framework.Drawing.Design
{
    using System.Drawing;

    internal class StorageBorderService
    {
        #region Static
        private static volatile StorageBorderService instance;
        private static object syncRoot = new object();

        public static StorageBorderService Instance
        {
            get
            {
                if (instance == null)
                {
                    // Double-checked locking: the second null test inside the lock keeps two
                    // threads that both saw null from each creating an instance, and the volatile
                    // field makes the finished object visible to them.
                    lock (syncRoot)
                    {
                        if (instance == null)
                            instance = new StorageBorderService();
                    }
                }

                return instance;
            }
        }
        #endregion

        #region Fields
        private BorderLine settingLine;
        /// <summary>
        /// Starts as an empty array rather than null, so readers can enumerate it before anything
        /// is assigned; the setter still stores whatever reference it is given, null included.
        /// </summary>
        private int[] customColors = new int[0];

        private StorageBorderService()
        {
            this.settingLine = new BorderLine(LineStyle.Solid, Color.Black, 1);
        }

        public BorderLine SettingLine
        {
            get { return this.settingLine; }
            set { this.settingLine = value; }
        }
        #endregion

        #region methods
        public int[] CustomColors
        {
            get { return this.customColors; }
            set { this.customColors = value; }
        }
        #endregion
    }
}
