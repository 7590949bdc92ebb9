using System;

namespace GarteTo.Framework.Windows.Forms.Design
{
    /// <summary>
    /// DisableAutomaticPropertySetting attribute disables automatic property 
    /// setting when selected object in services. Usefull when user works with 
    /// multiply controls.
    /// </summary>
    public class DisableAutomaticPropertySettingAttribute : Attribute
    {
        /// <summary>
        /// Constructs new attribute.
        /// </summary>
        public DisableAutomaticPropertySettingAttribute()
        {
        }
    }
}
