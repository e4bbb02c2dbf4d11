/*
 * Holds color hex strings as compile-time constants, which the compiler copies into each caller
 * rather than reading at run time.
 */
namespace VelvaVan.Core.Constants
{
    public static class ColorsHex
    {
        public const string csKeySelectedRed            = "#D0051E";
        public const string csKeyErrorRed               = "#D0021B";
        public const string csKeyControlIconColor       = "DBD8D3";
        public const string csKeyDarkGreyColor          = "B7B3AA";
        public const string csKeyLightGreyColor         = "E7E5E2";
    }
}
