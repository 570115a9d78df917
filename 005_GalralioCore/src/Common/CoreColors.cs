/*
 * Supplies the app's colors as System.Drawing.Color values from three sources. The first is fixed
 * hex strings, parsed by FromHex on every property read. The second is lookups by id or by
 * sale-day count. The third is named colors fetched from an IColorProvider resolved from the IoC
 * container. Every hex-backed member goes through FromHex, so its length and alpha rules apply to
 * all of them. The provider-backed properties pass their own name as the lookup key through
 * GetColor. The provider is resolved only when one of them is first read, so the container must be
 * set up before then.
 */
using System;
using System.Runtime.CompilerServices;
using Galralio.Core.IoC.Base;

#nullable enable
namespace Galralio.Core.Common
{
    using System.Drawing;
    using System.Globalization;

    public static class CoreColors
    {
        /// <summary>
        /// Each expression-bodied property parses its string again on every read. For example,
        /// "#8E8E93" becomes "FF8E8E93": opaque, with R=142, G=142 and B=147.
        /// </summary>
        public static Color MainNewTextColor2 => FromHex("#8E8E93");

        public static Color DelimiterColor => FromHex("#999999");

        public static Color AccentColor => FromHex("#DA3726");

        public static Color PlaceholderTextColor => FromHex("#69696A");

        #region  Дизайн-система "Аврора"

        public static Color PrimaryButtonTextColor => FromHex("#FFFFFF");

        /// <summary>
        /// A leading '#' makes no difference, because FromHex strips it before checking the length.
        /// </summary>
        public static Color AutotekaLiteForegroundColor => FromHex("97CF26");

        public static Color AutotekaFullForegroundColor => FromHex("9F68F8");

        public static Color DisabledTextColor => FromHex("B4B4B4");

        public static Color DisabledTextColor3 => FromHex("D4DBE5");

        public static Color BackgroundColorNew1 => FromHex("FF9900");

        public static Color BackgroundColorNew3 => FromHex("74ADF0");

        public static Color BackgroundColorNew4 => FromHex("484293");

        public static Color BackgroundColorNew5 => FromHex("55A173");

        public static Color BackgroundColorNew9 => FromHex("69696A");

        public static Color DangerMainColor => FromHex("D92B3A");

        public static Color SuccessMainColor => FromHex("39B54A");

        public static Color StateSuccessColor => FromHex("74CB80");

        public static Color TariffOldColor => FromHex("#4461C5");

        public static Color TariffStartColor => FromHex("0D97B5");

        public static Color TariffComfortColor => FromHex("6052B8");

        public static Color TariffBusinessColor => FromHex("191039");

        public static Color TariffStartActionColor => FromHex("0D97B5");

        public static Color TariffComfortActionColor => FromHex("6052B8");

        public static Color TariffBusinessActionColor => FromHex("191039");

        /// <summary>
        /// Eight-digit strings put alpha first, so "26FFFFFF" is white with alpha 0x26 = 38 of 255,
        /// about 15% opacity.
        /// </summary>
        public static Color TariffHeaderInfoBackgroundColor => FromHex("26FFFFFF");

        public static Color TariffTextColor => FromHex("FFFFFF");

        /// <summary>
        /// This uses the predefined named color rather than FromHex. Color equality also compares
        /// known-color state, so this is not == FromHex("FFFFFF") even though both have the same
        /// ARGB value.
        /// </summary>
        public static Color WhiteColor => Color.White;

        public static Color BorderColor => FromHex("D1D1D6");

        public static Color AuctionTextColor2 => FromHex("B0B0B1");

        /// <summary>
        /// Alpha 0x66 = 102, which is 40% of 255.
        /// </summary>
        public static Color BlackTransparent40 => FromHex("66000000");


        /// <summary>
        /// Alpha 0x80 = 128 gives about half opacity; the light-theme variant below uses the same
        /// alpha over black.
        /// </summary>
        public static Color StoriesCloseButtonDarkThemeColor => FromHex("#80FFFFFF");

        public static Color StoriesCloseButtonLightThemeColor => FromHex("#80000000");

        public static Color BackgroundEndColor7 => FromHex("#B1FCA7");

        public static Color BackgroundEndColor8 => FromHex("#00C257");

        public static Color BackgroundEndColor9 => FromHex("#FFDDA1");

        public static Color BackgroundEndColor10 => FromHex("#FCA400");

        public static Color BackgroundEndColor11 => FromHex("#FFC5C6");

        public static Color BackgroundEndColor12 => FromHex("#FF4053");


        public static Color TextColor => FromHex("000000");

        public static Color TextColor3 => FromHex("D4D2CF");

        public static Color TextColor5 => FromHex("ADACA8");

        public static Color TextDisabledColor => FromHex("#999894");


        public static Color BackgroundColor => FromHex("FF6163");     

        public static Color BackgroundColor2 => FromHex("F2F1F0");    

        public static Color BackgroundColor5 => FromHex("000000");    

        public static Color BackgroundColor8 => FromHex("EBEAE8");    

        #endregion

        #region Баннеры

        public static Color OverlayBackgroundColor => FromHex("#FFFFFF");

        public static Color OverlaySlideLineColor => FromHex("#D1D1D6");

        #endregion

        #region Новые цвета

        /// <summary>
        /// Every property in this region calls GetColor with no argument, so the compiler supplies
        /// the property name as the key, e.g. "BgBasePage". Renaming a property therefore changes
        /// the key sent to the provider, and the value is fetched again on each read.
        /// </summary>
        public static Color BgBasePage => GetColor();
        public static Color BgBaseDefault => GetColor();
        public static Color BgBaseBlackout => GetColor();
        public static Color BgBaseSuccess => GetColor();
        public static Color BgBaseDanger => GetColor();
        public static Color BgBaseWarning => GetColor();
        public static Color BgBaseInfo => GetColor();
        public static Color BgBaseSurface => GetColor();
        public static Color BgBaseAutoteka => GetColor();
        public static Color BgBaseTabBar => GetColor();
        public static Color BgControlDefault => GetColor();
        public static Color BgControlPressed => GetColor();
        public static Color BgControlDisabled => GetColor();
        public static Color BgControlCheckDisabled => GetColor();
        public static Color BgControlCheckDefault => GetColor();
        public static Color BgControlMasterPrimary => GetColor();
        public static Color BgControlMasterPressed => GetColor();
        public static Color BgControlAccentPrimary => GetColor();
        public static Color BgControlAccentPressed => GetColor();
        public static Color BgControlAccentSecondary => GetColor();
        public static Color BgControlAccentSecondaryPressed => GetColor();
        public static Color BgControlOverlay => GetColor();
        public static Color BgControlOverlayPressed => GetColor();
        public static Color BgControlSuccess => GetColor();
        public static Color BgControlSuccessPressed => GetColor();
        public static Color BgControlDanger => GetColor();
        public static Color BgControlDangerPressed => GetColor();
        public static Color BgBadgeAccent => GetColor();
        public static Color BgBadgeAdp => GetColor();
        public static Color BgBadgeNotifications => GetColor();
        public static Color TextPrimary => GetColor();
        public static Color TextSecondary => GetColor();
        public static Color TextTertiary => GetColor();
        public static Color TextDisabled => GetColor();
        public static Color TextSuccess => GetColor();
        public static Color TextWarning => GetColor();
        public static Color TextDanger => GetColor();
        public static Color TextLink => GetColor();
        public static Color TextBlue => GetColor();
        public static Color TextViolet => GetColor();
        public static Color TextInverse => GetColor();
        public static Color BorderDefault => GetColor();
        public static Color BorderBlack => GetColor();
        public static Color BorderForm => GetColor();
        public static Color BorderGhost => GetColor();
        public static Color BorderActive => GetColor();
        public static Color BorderActive2 => GetColor();
        public static Color BorderDanger => GetColor();
        public static Color BorderWhite => GetColor();
        public static Color ConstantWhite => GetColor();
        public static Color ConstantBlack => GetColor();
        public static Color ConstantGray => GetColor();
        public static Color ConstantBlue => GetColor();
        public static Color ConstantLightGray => GetColor();
        public static Color ConstantDarkGray => GetColor();
        public static Color BgServicesAutoteka => GetColor();
        public static Color BgServicesCredit => GetColor();
        public static Color BgServicesTariff => GetColor();
        public static Color BgServicesAuction => GetColor();
        public static Color BgServicesMyCar => GetColor();
        public static Color BgServicesSchool => GetColor();
        public static Color BgServicesDatabase => GetColor();

        #endregion

        /// <summary>
        /// Returns default(Color) for null input, for any length other than 6 or 8 after '#' is
        /// removed, and for non-hex characters. That value has ARGB 0 and is not equal to
        /// Color.Transparent.
        /// </summary>
        public static Color FromHex(string hex)
        {
            // Removes every '#', not only a leading one. A null input stays null and falls through
            // to the length checks.
            hex = hex?.Replace("#", string.Empty);
            // Six digits are RRGGBB, so "FF" is prefixed to make the color fully opaque; eight
            // digits are already AARRGGBB.
            if (hex?.Length == 6)
            {
                hex = "FF" + hex;
            }
            else if (hex?.Length != 8)
            {
                // Null input also ends up here, because null?.Length != 8 is true.
                return new Color();
            }

            // With HexNumber, int.TryParse accepts eight digits above int.MaxValue and returns the
            // two's-complement value. So "FF8E8E93" becomes a negative int whose bits are exactly
            // the ARGB word that Color.FromArgb(int) expects.
            if (!int.TryParse(hex, NumberStyles.HexNumber, null, out var value))
            {
                return new Color();
            }

            return Color.FromArgb(value);
        }

        /// <summary>
        /// Writes R, G and B as two uppercase hex digits each and drops alpha, so translucent
        /// colors do not round-trip: FromHex("#80000000") comes back as "#000000".
        /// </summary>
        public static string ColorToHex(Color color) => $"#{color.R:X2}{color.G:X2}{color.B:X2}";

        /// <summary>
        /// Ids 1 to 16 map to fixed colors; any other id, including 0 and negatives, gives
        /// Color.Transparent.
        /// </summary>
        public static Color GetBodyColor(int colorId)
        {
            switch (colorId)
            {
                case 1: return Color.Black;
                case 2: return Color.FromArgb(255, 217, 211, 222);
                case 3: return Color.White;
                case 4: return Color.FromArgb(255, 232, 232, 232);
                case 5: return Color.Blue;
                case 6: return Color.Red;
                case 7: return Color.Green;
                case 8: return Color.Brown;
                case 9: return Color.Beige;
                case 10: return Color.LightBlue;
                case 11: return Color.FromArgb(255, 216, 155, 0);
                case 12: return Color.FromArgb(255, 165, 22, 233);
                case 13: return Color.FromArgb(255, 74, 32, 193);
                case 14: return Color.Yellow;
                case 15: return Color.Orange;
                case 16: return Color.Pink;
                default: return Color.Transparent;
            }
        }

        /// <summary>
        /// Unlike the properties above, these readonly fields are parsed once during type
        /// initialization and then shared.
        /// </summary>
        private static readonly Color SaleDays10 = FromHex("#97CF26");

        private static readonly Color SaleDays30 = FromHex("#FFA62F");

        private static readonly Color SaleDaysMore30 = FromHex("#FF6061");
        

        /// <summary>
        /// Null gives Transparent. Values up to 10, including zero and negatives, give SaleDays10;
        /// 11 to 30 give SaleDays30; anything above 30 gives SaleDaysMore30. For example, 30 maps
        /// to SaleDays30 and 31 to SaleDaysMore30.
        /// </summary>
        public static Color GetSaleDaysColor(int? value)
        {
            return
                value == null
                    ? Color.Transparent

                    : value <= 10
                        ? SaleDays10

                        : value <= 30
                            ? SaleDays30

                            : SaleDaysMore30;
        }

        /// <summary>
        /// These public static fields are not readonly, so an assignment anywhere changes the value
        /// for every reader. The ...Hex fields hold raw strings, not parsed colors.
        /// </summary>
        public static Color tariffDiscountColor = FromHex("EF3A40");

        public static Color welcomeStepColor = FromHex("828282");

        public static string transparentHex = "#00000000";

        public static string onboardingCardHex = "#6052B8";

        public static string onboardingTextHex = "#ffffff";

        public static Color favoriteDefaultColor = FromHex("#FF6061");

        public static string favoriteBackgroundHex = "#99111112";

        /// <summary>
        /// CallerMemberName fills the key with the calling property's name. The provider is asked
        /// on every call and nothing is cached here.
        /// </summary>
        private static Color GetColor([CallerMemberName] string? key = null) => GetOrCreateLazy.Value.GetColor(key);

        /// <summary>
        /// The container is not consulted until Value is first read, so type initialization never
        /// touches IoC. Under Lazy's default thread-safe mode, concurrent first reads resolve only
        /// once, and an exception thrown by Resolve is cached and rethrown on later reads.
        /// </summary>
        private static Lazy<IColorProvider> GetOrCreateLazy =
            new(() => BaseCompositionRoot.Container.Resolve<IColorProvider>());
    }
}
