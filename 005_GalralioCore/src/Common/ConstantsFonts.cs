/*
 * Lists font family aliases, one for each Inter weight plus an icon font. Each member name matches
 * a member of ConstantsFontsFiles, which gives the file for that font.
 */
namespace Galralio.Core.Common
{
    public static class ConstantsFonts
    {
        public const string GalralioIcons = "GalralioIcons";
        public const string InterThin = "ThinLight";
        public const string InterExtraLight = "InterExtraLight";
        public const string InterLight = "InterLight";
        public const string InterRegular = "InterRegular";
        public const string InterMedium = "InterMedium";
        public const string InterSemiBold = "InterSemiBold";
        public const string InterBold = "InterBold";
        public const string InterExtraBold = "InterExtraBold";
        public const string InterBlack = "InterBlack";
    }
}
