/*
 * Holds lookup keys for shared styles, colors, fonts and layouts as string constants. A constant's
 * name does not always match its key; for example, csBorderColor holds keyGreyBeugeColor. It is
 * the value, not the name, that must match the resource definition.
 */
namespace VelvaVan.Core.Constants
{
    public static class ResourseKeys
    {
        public const string csLabelGreyColor                = "keyLabelGrey";
        public const string csLightGreyButtonColor          = "keyLightGreyColor";
        public const string csBorderColor                   = "keyGreyBeugeColor";
        public const string csNoInternetStackLayout         = "NoInternetStackLayout";
        public const string csIcon24Size                    = "Icon24Size";
        public const string csLightLabel                    = "LightLabel";
        public const string csUserDialogFrame               = "UserDialogFrame";
        public const string csDarkButton                    = "DarkButton";
        public const string csRedButton                     = "RedButton";
        public const string csSeparator                     = "Separator";
        /// <summary>
        /// The bold font key is the regular key with Bold inserted after the leading key.
        /// </summary>
        public const string csEltezaFont                     = "keyEltezaRoman";
        public const string csEltezaBoldFont                 = "keyBoldEltezaRoman";
        public const string csGreyButtonStyle               = "GreyButton";
        public const string csKeyFilterColor                = "keyFilterColor";
        public const string csKeyGrayTextColor              = "keyGrayTextColor";
    }
}
