namespace VReveal
{
    /// <summary>
    /// Feature numbers for Protection.CheckFeature, as vRevealProtectionImplementation answers
    /// them.
    /// </summary>
    public static class Features
    {
        public const int Panorama = vRevealProtectionImplementation.FEATURE_PANORAMA;
        public const int vReveal2Premium = vRevealProtectionImplementation.FEATURE_VRV2;
    }
}
