/*
 * Lists the .ttf file names behind the aliases in ConstantsFonts, paired by identical member
 * names. Values are lower case with underscores, so a renamed file needs its entry here updated.
 */
namespace Galralio.Core.Common
{
    public static class ConstantsFontsFiles
    {
        public const string GalralioIcons = "galralio_icons_27.ttf";
        public const string InterThin = "inter_thin.ttf";
        public const string InterExtraLight = "inter_extralight.ttf";
        public const string InterLight = "inter_light.ttf";
        public const string InterRegular = "inter_regular.ttf";
        public const string InterMedium = "inter_medium.ttf";
        public const string InterSemiBold = "inter_semibold.ttf";
        public const string InterBold = "inter_bold.ttf";
        public const string InterExtraBold = "inter_extrabold.ttf";
        public const string InterBlack = "inter_black.ttf";
    }
}
