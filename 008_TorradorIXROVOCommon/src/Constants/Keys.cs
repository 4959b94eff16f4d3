namespace Torrador.IXROVO.Common.Constants
{
    /// <summary>
    /// Institution codes (IK) of hospitals that the code treats specially. The real codes are not
    /// part of this code; these placeholders match no IK.
    /// </summary>
    public static class Keys
    {
        public const string klinikum_calnero = "IK_KLINIKUM_CALNERO";
        public const string welrolix = "IK_WELROLIX";
    }
}
