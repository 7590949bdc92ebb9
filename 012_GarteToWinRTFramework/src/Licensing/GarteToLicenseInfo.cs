/*
 * The result of LicenseManager.ValidateLicense. Its setters are internal, so only this assembly
 * fills it, and the constructor starts with no license and every flag false.
 */
namespace GarteTo.WinRT.Framework.Licensing
{
    public class GarteToLicenseInfo
    {
        public GarteToLicenseInfo()
        {
            License = null;
            IsTrial = false;
            IsActive = false;
            IsDesignTime = false;
        }
        public GarteToLicense License { get; internal set; }
        public bool IsTrial { get; internal set; }
        public bool IsDesignTime { get; internal set; }
        public bool IsActive { get; internal set; }
    }
}
