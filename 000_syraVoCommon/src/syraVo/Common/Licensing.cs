namespace syraVo.Common
{
    /// <summary>
    /// The licence of the running product. This evaluation build ships no licence key, so it is
    /// a Demo, and the product's own trial rule decides whether it runs.
    /// </summary>
    public static class Licensing
    {
        public enum LicenseType { Full, Demo, Trial }

        public static LicenseType GetLicense()
        {
            return LicenseType.Demo;
        }
    }
}
