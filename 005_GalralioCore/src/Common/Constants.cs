/*
 * Holds the app's shared compile-time settings and lookup values: limits, UI delays, masks, host
 * names, deep-link route fragments, theme values and server codes. Nested static classes group
 * related values, and a few of them feed each other: the deep-link prefixes are the route
 * fragments with the delimiter prepended, and the host links are built by interpolating Domain.
 * Other code reads them directly: UriExtensions uses the deep-link scheme and DefaultPrefix to
 * split incoming links, and WebViewUrlExtensions uses the mirror host. Most members are const, so
 * they are copied into calling assemblies at compile time. The static readonly and mutable static
 * fields are read at run time.
 */
using Galralio.Core.Enums;
using System.Globalization;

namespace Galralio.Core.Common;

public static class Constants
{
    public const int Thousand = 1000;
    public const int Million = 1000000;
    public const int PhoneCountLimit = 99;
    public const int MinNumberLength = 8;
    /// <summary>
    /// VIN length limits run from 5 to 17 inclusive, and MaxLengthBodyNumber uses the same upper
    /// bound of 17.
    /// </summary>
    public const int MinLengthVin = 5;
    public const int MaxLengthVin = 17;
    public const int MaxLengthRegNumber = 9;
    public const int MaxLengthBodyNumber = 17;
    /// <summary>
    /// This is the lower end of the year filter. The upper end is MaxYearFilter below, so the
    /// allowed range is 1980 up to the current year.
    /// </summary>
    public const int MinYearFilter = 1980;
    /// <summary>
    /// Engine volumes are doubles with a range of 0.8 to 6.0. Comparisons against them should allow
    /// for floating-point rounding.
    /// </summary>
    public const double MinEngineVolume = 0.8;
    public const double MaxEngineVolume = 6.0;
    public const int DefaultNewFilterId = 0;
    /// <summary>
    /// These are custom .NET format strings. They give a two-digit day and month and a four-digit
    /// year, joined by dots, and HH in the second one is the 24-hour clock.
    /// </summary>
    public const string DayMonthYearWithDotFormat = "dd.MM.yyyy";
    public const string DayMonthYearWithDotHoursMinutesFormat = "dd.MM.yyyy HH:mm";
    public const int NumberOfTapForShowHiddenSettings = 5;
    public const int NumberOfDaysToNotifyTariffEnd = 3;
    public const int DorviraRuExternSourceId = 2;
    public const int FavoriteNoteMaxLength = 160;
    public const double AutotekaCheckStatusMaxImageSize = 12.0;
    public const int PhotoUploadLimit = 30;
    public const int DefaultRequestCode = 1337;
    public const int MinMoneyAmount = 1;
    public const int MaxMoneyAmount = 99999999;
    public const int MaxEvaluate = 5;
    /// <summary>
    /// OneOpacity and DefaultOpacity have the same value, so changing one does not change the
    /// other.
    /// </summary>
    public const double OneOpacity = 1.0;
    public const int ScrollHeight = 700;
    public const int ScrollDelay = 300;
    public const double DefaultOpacity = 1.0;
    public const double HalfPressedOpacity = 0.5;
    /// <summary>
    /// Touch sizes are floats, one value per platform.
    /// </summary>
    public const float TouchSize_iOS = 44;
    public const float TouchSize_Android = 48;
    public const int AnimationConstantForAvoidInterfaceIssues = 250;
    /// <summary>
    /// Constants ending in Ms are in milliseconds. Other timing constants have no unit in their
    /// name.
    /// </summary>
    public const int UserInteractionThrottleMs = 50;
    public const int UserInputEndedThrottleMs = 500;
    public const int UserInputEnded2ThrottleMs = 700;
    public const int RegionThrottle = 100;
    public const int MultiTapsDelayMs = 1000;
    public const int LetPreviousTaskFinishDelayMs = 1000;
    public const int PageOpeningDelayMs = 2000;
    public const int SkeletonDelayMs = 250;
    public const int WithSkeletonDelayMs = 700;
    public const int TooltipDelayMs = 300;
    public const int FocusDelayMs = 300;
    public const int ButtonHeight = 54;

    public const string PhoneMaskStart = "+7";
    public const string PhoneMaskWithoutCountryPrefix = "(XXX) XXX-XX-XX";
    /// <summary>
    /// Both parts are const, so the compiler joins them and PhoneMask is "+7 " followed by the
    /// local mask. The local mask has 3+3+2+2 = 10 placeholder X characters, which matches
    /// PhoneNumbersLength and DefaultMaskChar.
    /// </summary>
    public const string PhoneMask = "+7 " + PhoneMaskWithoutCountryPrefix;
    public const int PhoneNumbersLength = 10;

    public const char DefaultMaskChar = 'X';
    public const char SpaceChar = ' ';
    public const string ViewModel = "ViewModel";
    public const int AboutGarageStoryId = 3981;
    /// <summary>
    /// Error ids are plain string codes, compared as written.
    /// </summary>
    public const string ValueLessErrorId = "value_is_less_than_min";
    public const string ValueGreaterErrorId = "value_is_greater_than_max";
    /// <summary>
    /// Platform names are lowercase strings.
    /// </summary>
    public const string IOS = "ios";
    public const string Android = "android";

    public const string ThemeDark = "dark";
    public const string ThemeLight = "light";
    public const string AppTheme = "app_theme";

    public const string SupportChatIdCookieName = "ChatId";
    public const int PriceCheck = 50;

    /// <summary>
    /// This string holds the ten decimal digits in order.
    /// </summary>
    public const string AllDigitsChars = "0123456789";

    public const int UsernameMaxLength = 50;

    public const int BorderCompensation = 32;

    public const string FakeDoorTexts = "FakeDoorTexts";
    public const string GalralioChecksReportRelativeUrl = "verification/galralio-report/";
    public const string AvtocodChecksReportRelativeUrl = "verification/avtocod?showLayout=false&number=";

    public const string RegisterAction = "register";

    /// <summary>
    /// These bare host names have no scheme. The links below build on Domain through constant
    /// interpolation, which only compiles while every part stays const.
    /// </summary>
    public const string Domain = "galralio.example";
    public const string MirrorDomain = "harabadealer.example";
    public const string DevDomain = "dev.galralio.example";
    public const string StageDomain = "stage.galralio.example";
    public const string AlphaDomain = "alpha.galralio.example";

    /// <summary>
    /// This is the mirror host with an https scheme. GetPayWebViewTargetUrlActions uses it as a
    /// Contains pattern to close the payment web view.
    /// </summary>
    public const string MirrorGalralioHost = "https://" + MirrorDomain;
    /// <summary>
    /// GetPaths compares the lowercased scheme of a Uri with this value to treat the Uri as an app
    /// deep link. GalralioDeepLink adds "://" to it.
    /// </summary>
    public const string GalralioDataScheme = "galralio";
    public const string GalralioDeepLink = $"{GalralioDataScheme}://";
    public const string SuffixRedirect = $"{Domain}/applinks";

    public const string TariffsLink = $"https://m.{Domain}/services/tariffs";
    public const string TariffsDevLink = $"https://m-stg.{Domain}/services/tariffs";

    public const string PublicIdProdCp = "<cloudpayments-prod-public-id>";
    public const string PublicIdTestdCp = "<cloudpayments-test-public-id>";
    public const string PublicIdStageCp = "<cloudpayments-stage-public-id>";

    public const string TermsOfUse = $"https://{Domain}/terms";
    /// <summary>
    /// This array holds twelve Cyrillic capital letters. It is built with LINQ ToArray, which gives
    /// the same char[] result as ToCharArray.
    /// </summary>
    public static readonly char[] VinRussiaValidChars = "АВЕКМНОРСТУХ".ToArray();
    /// <summary>
    /// This array holds the 26 Latin capital letters plus the hyphen, 27 characters in all.
    /// </summary>
    public static readonly char[] VinEnglishValidChars = "ABCDEFGHIJKLMNOPQRSTUVWXYZ-".ToCharArray();

    /// <summary>
    /// Passing false for useUserOverride makes the culture ignore the user's regional settings, so
    /// formatting stays the same on every device.
    /// </summary>
    public static readonly CultureInfo Culture = new CultureInfo("ru-RU", false);

    /// <summary>
    /// This is a mutable static field, not a const. Any code can change it, and the new value is
    /// shared by the whole process.
    /// </summary>
    public static int timeZoneDiff = 3;

    /// <summary>
    /// Two check types are listed here, in this order.
    /// </summary>
    public static readonly ChecksType[] CheckTypes = { ChecksType.Autoteka, ChecksType.AutotekaLite };

    public const string DorviraAuctionLink = $"https://avitoauction.{Domain}/";
    public const string LiteEcoOfferLandingLink = $"https://m.{Domain}/landings/galralio-lite-offer";

    /// <summary>
    /// This timeout is ten seconds, held as a TimeSpan.
    /// </summary>
    public static readonly TimeSpan CancelActionTimeout = TimeSpan.FromSeconds(10);

    /// <summary>
    /// The value is read from the local clock each time it is accessed, not stored. It moves at New
    /// Year, and it follows the device's time zone.
    /// </summary>
    public static int MaxYearFilter => DateTime.Now.Year;

    public const string ContentTypeHttpHeader = "Content-Type";
    public const string ContentTypeApplicationJson = "application/json";

    /// <summary>
    /// These are negative sentinel values kept apart from real mileage figures. Test them by
    /// equality, not with range checks.
    /// </summary>
    public const int UnknownMileage = -2;
    public const int NewCarMileage = -1;
    public const int RequestHistoryMaxLength = 30;

    public const double NavigationArrowFontSize = 24;
    public const double NavigationAngleFontSize = 15;

    public const int AutotekaMinutesToLoadReportDefault = 30;
    public const string AutotekaLiteCheckSampleUrl = "https://autoteka.ru/report/web/uuid/42c9097b-54ba-4c5a-bd12-e4020fb690f0?reportBodyOnly=1&hidePromo=1&disableSurvey=1&qd=1";
    public const string AutotekaFullCheckSampleUrl = "https://autoteka.ru/report/web/uuid/9e3d9b4b-54af-4b7e-959a-ad9bad63d255?reportBodyOnly=1&hidePromo=1&disableSurvey=1&qd=1";

    public const string AppStoreLinkAndroid = "market://details?id=ru.galralio.new";
    public const string RustoreLinkAndroid = "rustore://apps.rustore.ru/app/ru.galralio.new";
    public const string AppStoreLinkiOS = "https://apps.apple.com/ru/app/galralio/idYOUR_APP_STORE_ID";

    public const int AppearingThrottle = 200;
    public const int TimerInterval500 = 500;
    public const int ToastVisibleMiliSec = 2000;
    public const int WheelOfFortuneDelayMilliSec = 3000;
    /// <summary>
    /// This is a const int, unlike the mutable timeZoneDiff above, and it has the opposite sign.
    /// </summary>
    public const int UtcTimezoneDiff = -3;

    public const string AuctionBaseHost = $"https://m.{Domain}/services/auction";
    public const string AuctionFilterBaseHost = "/filters";

    /// <summary>
    /// This is the default cookie name used by ASP.NET Core cookie authentication.
    /// </summary>
    public const string CookiesName = ".AspNetCore.Cookies";

    public const int MaxItemCount = 2;
    public const int SelectedItemIndex = 1;
    public const int OnlyBanner = 1;

    public const float CarAdvertImagesSpacing = 4f;
    public const int GarageMaxNumberOfGoals = 2;
    public const int GarageOneCompletedGoal = 1;
    public const int GarageFinancialMaxLength = 9;
    public const int GarageSalesMaxLength = 4;
    public const int GarageCarsPageSize = 10;

    public const double RatingEditorHeight = 128;

    public const string CultureRu = "ru-RU";
    /// <summary>
    /// PrePublishDays is a double, so it can be passed straight to APIs such as DateTime.AddDays.
    /// </summary>
    public const double PrePublishDays = 14;
    public const int PostponedDuration14days = 2;
    public const int StorisCount = 100;

    /// <summary>
    /// Route fragments have no leading slash. The Prefix constants below add Delimiter in front of
    /// them, for example Search becomes "/search".
    /// </summary>
    public static class DeepLinks
    {
        public const string Delimiter = "/";

        public const string StockList = "stock/posting";
        public const string NewTariffs = "tariffs";
        public const string CurrentTariff = "current-tariff";
        public const string AutotekaReport = "verification/autoteka-report";
        public const string PhoneAdvertChecks = "verification/phone";
        public const string LinkAdvertChecks = "verification/url";
        public const string MarketResult = "evaluate/market";
        public const string AutotekaCarPreCheck = "autotekaCarPreCheck";
        public const string AutotekaCarPreCheckDescription = "autotekaCarPreCheckDescription";
        public const string Favorites = "search/favorites";
        public const string MySearches = "search/my-searches";
        public const string Market = "market";
        public const string Settings = "settings";
        public const string Account = "settings/userProfile";
        public const string Telegram = "telegram-guide";
        public const string PromoCodes = "promocodes";
        public const string DorviraAuction = "dorvira-auction";
        public const string DorviraAuctionFilter = "dorvira-auction-filter";
        public const string SupportChat = "support-chat";
        public const string LandingLiteEcoOffer = "lite-eco-offer-landing";
        public const string Search = "search";
        public const string SearchCar = "search/car";
        public const string ContractSample = "contract-sample";
        public const string Stories = "stories";
        public const string AdvertCall = "advert-call";
        public const string SearchAdvertCall = "search/advertcall";
        public const string NotificationCenter = "notification-center";
        public const string NotificationSettings = "notification-settings";
        public const string NotificationChannelKey = "channel";
        public const string Redirect = "applinks";
        public const string Garage = "garage";
        public const string GarageCar = "garage-car";
        public const string GarageAdd = "garage-add";
        public const string GarageGoals = "garage-goals";
        public const string GarageCreateGoal = "garage-create-goal";
        public const string GarageAnalytics = "garage-analytics";
        public const string AttachDorviraId = "attach-avitoid";
        public const string PostponedPublication = "delay-car";
        public const string LandingPostponedPublication = "delay-landing";
        public const string AuctionTabSlugKey = "Slug";
        public const string WheelFortune = "wheel-fortune";
        public const string WheelFortuneAdp = "wheel-fortune/adp";
        public const string WheelFortuneTrial = "wheel-fortune/trial";
        public const string FreeBusinessTariff = "free-business-tariff";
        public const string BusinessTariff = "business-tariff";
        public const string BusinessUpSale = "business-up-sale";
        public const string Recommendations = "recommendations";
        public const string Logout = "logout";
        public const string Pay = "pay";

        /// <summary>
        /// The resolved value is "/application". GetPaths strips the slash and skips any
        /// "application" segment or deep-link host, so "/application/search" resolves to the path
        /// "search".
        /// </summary>
        public const string DefaultPrefix = Delimiter + "application";
        public const string StockListPrefix = Delimiter + StockList;
        public const string NewTariffsPrefix = Delimiter + NewTariffs;
        public const string AutotekaReportPrefix = Delimiter + AutotekaReport;
        public const string MarketResultPrefix = Delimiter + MarketResult;
        public const string PhoneAdvertChecksPrefix = Delimiter + PhoneAdvertChecks;
        public const string LinkAdvertChecksPrefix = Delimiter + LinkAdvertChecks;
        public const string SearchPrefix = Delimiter + Search;
        public const string AccountPrefix = Delimiter + Account;
        public const string PromocodesPrefix = Delimiter + PromoCodes;
        public const string RedirectPrefix = Delimiter + Redirect;

        /// <summary>
        /// This array lists six route fragments, as fragments without a leading slash rather than
        /// as prefixes.
        /// </summary>
        public static readonly string[] LinksWithPurchaseInfo =
        {
            NewTariffs, CurrentTariff, PromoCodes, BusinessTariff, LandingPostponedPublication, FreeBusinessTariff
        };

        /// <summary>
        /// Each program route nests under Main with one extra segment.
        /// </summary>
        public static class SpecialPrograms
        {
            public const string Main = "special-programs";
            public const string Credit = "special-programs/credit";
            public const string ExtendedWarranty = "special-programs/extended-warranty";
            public const string HelpCard = "special-programs/help-card";
        }

        public static class QueriesKeys
        {
            /// <summary>
            /// ParseQuery lowercases keys and looks them up without regard to case, so this key
            /// matches regardless of how the query is cased.
            /// </summary>
            public const string HideMarket = "hidemarket";
        }
    }

    /// <summary>
    /// This format groups mileage digits with spaces. With "#,0" and this separator, 123456 formats
    /// as "123 456".
    /// </summary>
    public static class Mileage
    {
        public static NumberFormatInfo numberFormatInfo;

        public const string NumberFormat = "#,0";
        const string NumberGroupSeparator = " ";

        /// <summary>
        /// The static constructor runs once, before the first access. The invariant culture's
        /// NumberFormatInfo is read-only, so it is cloned before the separator is changed, because
        /// setting it directly would throw. The field stays public and non-readonly, so callers can
        /// replace it.
        /// </summary>
        static Mileage()
        {
            numberFormatInfo = (NumberFormatInfo)CultureInfo.InvariantCulture.NumberFormat.Clone();
            numberFormatInfo.NumberGroupSeparator = NumberGroupSeparator;
        }
    }

    public static class LantaRoTheme
    {
        public static class Fonts
        {
            /// <summary>
            /// These fields are public and static but not readonly, so they can be reassigned. A
            /// Font's own values can't change after construction, because its setters are private.
            /// </summary>
            public static Font Header1 = new("inter_bold.ttf", 24);
            public static Font Header2 = new("inter_semibold.ttf", 16);
            public static Font Body1 = new("inter_regular.ttf", 16);
            public static Font Body2 = new("inter_medium.ttf", 12);
            public static Font Button = new("inter_medium.ttf", 16);

            public class Font
            {
                public string Name { get; private set; }
                public float Size { get; private set; }

                public Font(string name, float size)
                {
                    Name = name;
                    Size = size;
                }
            }
        }

        public static class Colors
        {
            /// <summary>
            /// Colors are six-digit hex strings in #RRGGBB form. InputBackground and InputBorder
            /// share the same value.
            /// </summary>
            public const string Background = "#FFFFFF";
            public const string Icon = "#ADACA8";
            public const string Text01 = "#000000";
            public const string Text02 = "#505565";
            public const string Text03 = "#7A7976";
            public const string Main = "#008AED";
            public const string ErrorPrimary = "#FF4053";
            public const string ErrorSecondary = "#FFACAD";
            public const string InputBackground = "#F7F7F5";
            public const string InputBorder = "#F7F7F5";
            public const string ButtonBackground = "#008AED";
            public const string ButtonBackgroundActive = "#008AED";
            public const string ButtonText = "#FFFFFF";
            public const string ControlBackground = "#F7F7F5";
            public const string ControlBackgroundActive = "#CFEDFF";
            public const string ControlIcon = "#FFFFFF";
            public const string Blackout = "#000000";
        }

        public static class Dimensions
        {
            public const float FormBorder = 6;
            public const float ButtonBorder = 6;

            public const int BlackoutOpacity = 40;
            public const int BlackoutBlur = 0;
        }
    }

    public static class AppResourceCodes
    {
        public const string OnboardingMyAuto = "onboarding_my_auto";
        public const string AutotekaEntryPointMyAuto = "autoteka_my_auto_entry_point";
    }

    public static class AutomationId
    {
        public const string FavoriteStatusMenu = "favoriteStatusMenu";
        public const string HideAdvertMenu = "hideAdvertMenu";
        public const string ExcludeFromMarketMenu = "excludeFromMarketMenu";
        public const string IncludeToMarketMenu = "includeToMarketMenu";
    }

    public static class Dorvira
    {
        public const string AppStore = "https://apps.apple.com/ru/app/id417281773";
        public const string GooglePlay = "https://play.google.com/store/apps/details?id=com.dorvira.android";
    }

    public static class ChangePriceFromTypes
    {
        /// <summary>
        /// Each value is the number in the constant's name divided by ten. For example, Ten is 1
        /// and OneHundredFifty is 15.
        /// </summary>
        public const int Ten = 1;
        public const int Twenty = 2;
        public const int Thirty = 3;
        public const int Forty = 4;
        public const int Fifty = 5;
        public const int OneHundred = 10;
        public const int OneHundredFifty = 15;
        public const int TwoHundred = 20;
    }

    public static class ChangePriceTypeListValues
    {
        /// <summary>
        /// The values are distinct powers of two: 1, 2 and 4.
        /// </summary>
        public const int NewAdvert = 1;
        public const int PriceDeclined = 2;
        public const int RestoredPriceNotChanged = 4;
    }

    public static class FavoriteStatusId
    {
        /// <summary>
        /// These ids are not contiguous, so refer to them by name rather than by range.
        /// </summary>
        public const int WaitingPriceDown = 2405;
        public const int SellerTakingDecision = 2;
        public const int RedemptionPrice = 3;
        public const int CallBackAfter = 2401;
        public const int CarCheckAppointed = 2402;
        public const int Refuse = 2404;
    }

    public static class MarketAdvertType
    {
        /// <summary>
        /// These are string codes, compared as written.
        /// </summary>
        public const string OnlyRelevant = "actual";
        public const string ReleasedOnly = "month";
        public const string CurrentAndReleased = "actual_month";
    }

    public static class ReviewOperationType
    {
        public const string FeedComment = "feed_comment";
        public const string DelayCarComment = "delaycar_comment";
        public const string ImvComment = "imv_comment";
    }

    public static class Tooltip
    {
        public const float Padding = 4.0f;
        public const float Size = 32.0f;
        public const float CornerRadiusSmall = 8.0f;
        public const float CornerRadiusMedium = 12.0f;
        public const float CornerRadiusLarge = 16.0f;
    }
}
