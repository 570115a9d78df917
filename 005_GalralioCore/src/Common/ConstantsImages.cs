/*
 * Gathers string constants that name image assets, grouped loosely by feature, with most values
 * prefixed ic_ or img_. ConstantsImages holds the general set plus the nested Services and Themes
 * groups. CarAdverts, Ic24 and Ic24Filled are separate top-level classes at namespace level. Every
 * member is const, so the compiler copies each value into the code that uses it, and a changed
 * value takes effect only in assemblies that are rebuilt. Nothing here checks that a named asset
 * exists.
 */
namespace Galralio.Core.Common
{
  public static class ConstantsImages
  {
    /// <summary>
    /// Numbered members such as Close2, Check2 and Edit2 have their own values, separate from their
    /// unnumbered siblings. Swapping one for the other changes which asset name is passed on.
    /// </summary>
    public const string Close = "ic_close";
    public const string Close2 = "ic_close2";

    public const string Add = "ic_add";
    public const string AutotekaFull = "ic_autoteka_full";
    public const string AutotekaFeedLimited = "ic_autoteka_feed_limited";
    public const string AutotekaMonochrome = "ic_autoteka_monochrome";
    public const string AutotekaMonochromeDark = "ic_autoteka_monochrome_dark";

    /// <summary>
    /// These demo entries all end in _demo, but the second one's value begins with ic_open_. A
    /// search by the prefix shared by the other four will miss it.
    /// </summary>
    public const string AutotekaMileageHistoryDemo = "ic_autoteka_mileage_history_demo";
    public const string OpenAutotekaPreCheckDemo = "ic_open_autoteka_precheck_demo";
    public const string AutotekaPreCheckDemo = "ic_autoteka_precheck_demo";
    public const string AutotekaPreCheckFilterDemo = "ic_autoteka_precheck_filter_demo";
    public const string AutotekaPreCheckPushDemo = "ic_autoteka_precheck_push_demo";
    public const string Check = "ic_check";
    public const string Check2 = "ic_check2";
    public const string ArrowDown = "ic_arrow_down";
    public const string ArrowDown2 = "ic_arrow_down2";
    public const string ArrowUp = "ic_arrow_up";
    public const string Search = "ic_search";
    public const string DoneGreen = "ic_green_done";
    public const string Copy = "ic_copy";
    public const string EditSelectionRequest = "ic_edit_selection_request";
    public const string Back = "ic_back";
    public const string Delete2 = "ic_delete2";
    public const string LogoCircle = "ic_logo_circle";
    public const string Phone = "ic_phone";
    public const string Clear = "ic_clear";
    public const string ChecksPhone = "ic_checks_phone";
    public const string ChecksLink = "ic_checks_link";
    public const string DoneMark = "ic_done_mark";
    public const string SearchGalralioDatabase = "ic_search_galralio_database";
    public const string InputRealNumber = "ic_input_real_number";
    /// <summary>
    /// ListIcon's value is ic_list_two, which does not follow the member name. When tracing where
    /// this asset is used, search by the value.
    /// </summary>
    public const string ListIcon = "ic_list_two";
    public const string ChecksHistory = "ic_checks_history";
    public const string ChecksGalralioItem = "ic_checks_galralio_item";
    public const string ChecksAvtocodItem = "ic_checks_avtocod_item";
    public const string Loading = "ic_loading";
    public const string Evaluation = "ic_evaluation";
    public const string Loupe = "ic_loupe";
    public const string PhoneInCircle = "ic_phone_in_circle";
    public const string City = "ic_city";
    public const string ClearNew = "ic_clear_new";
    public const string ArrowRight = "ic_arrow_right";
    public const string ArrowRight2 = "ic_arrow_right2";
    public const string StatGraph = "ic_stat_graph";
    public const string StatColumn = "ic_stat_column";
    public const string Duplicates2 = "ic_duplicates2";
    public const string Clock = "ic_clock";
    public const string ClockInCircle = "ic_clock_in_circle";
    public const string AdvertFromPhone3 = "ic_advert_from_phone3";
    public const string Visibility = "ic_visibility";
    public const string VisibilityOff = "ic_visibility_off";
    public const string AdsStatus = "ic_ads_status";
    public const string HeartFilled = "ic_heart_filled";
    public const string Heart = "ic_heart";
    public const string User = "ic_user";
    public const string Calendar = "ic_calendar";
    public const string Calendar2 = "ic_calendar2";
    public const string TariffsLogo = "ic_tariffs_logo";
    public const string OpenAdvert = "ic_open_advert";
    public const string MarketExclude = "ic_market_exclude";
    public const string MarketInclude = "ic_market_include";
    public const string Cart = "ic_cart";
    public const string Attention = "ic_attention";
    public const string Percent = "ic_percent";
    public const string Percent2 = "ic_percent2";
    public const string Percent3 = "ic_percent3";
    public const string Guarantee = "ic_guarantee";
    public const string CardAssistance = "ic_card_assistance";
    public const string Fire = "ic_fire";
    public const string FireBlue = "ic_fire_blue";
    public const string FireCircle = "ic_fire_circle";
    /// <summary>
    /// Gift is the first img_ value among the ic_ icons. The prefix comes from the value, not the
    /// member name, so group assets by the string itself.
    /// </summary>
    public const string Gift = "img_gift";
    public const string CircleFilled = "ic_circle_filled";
    public const string Location = "ic_location";
    public const string NewbieTraining = "ic_newbie_training";
    public const string NewbieTraining2 = "ic_newbie_training2";
    public const string TrainingCar = "ic_training_car";
    public const string OrangeJaguarInCircle = "img_orange_jaguar_in_circle";
    public const string CarDemoPeriod = "ic_car_demo_period_tariff";
    public const string GrayCarInCircle = "img_gray_car_in_circle";
    public const string PostponedPublicationItem = "ic_postponed_publication_item";
    public const string PostponedPublicationEnableIllustration = "img_postponed_enable_illustration";
    public const string PostponedPublicationRegionIllustration = "img_postponed_region_illustration";
    public const string Geo = "img_geo";
    public const string Notification = "img_notification";
    public const string Congrats = "img_congrats";
    /// <summary>
    /// The onboarding values follow img_step{step}_{index}: OnboardingStepTwo3 is img_step2_3 and
    /// OnboardingStepFour5 is img_step4_5. The number word in the member name gives the first
    /// digit, and the trailing digit gives the second.
    /// </summary>
    public const string OnboardingStepTwo1 = "img_step2_1";
    public const string OnboardingStepTwo2 = "img_step2_2";
    public const string OnboardingStepTwo3 = "img_step2_3";
    public const string OnboardingStepTwo4 = "img_step2_4";
    public const string OnboardingStepTwo5 = "img_step2_5";
    public const string OnboardingStepFour1 = "img_step4_1";
    public const string OnboardingStepFour2 = "img_step4_2";
    public const string OnboardingStepFour3 = "img_step4_3";
    public const string OnboardingStepFour4 = "img_step4_4";
    public const string OnboardingStepFour5 = "img_step4_5";
    public const string AutotekaGray = "ic_autoteka_gray";
    public const string AutotekaGreen = "ic_autoteka_green";
    public const string AutotekaLoading = "ic_autoteka_loading";
    public const string AutotekaMonochromeNew = "ic_autoteka_monochrome_new";
    public const string AutotekaOrange = "ic_autoteka_orange";
    public const string AutotekaRed = "ic_autoteka_red";
    public const string CarOwner = "ic_car_owner";
    public const string Duplicate = "ic_duplicate";
    public const string PriceDown = "ic_price_down";
    public const string PriceUp = "ic_price_up";
    public const string PriceUpNew = "ic_price_up_new";
    public const string PriceDownNew = "ic_price_down_new";
    public const string Showroom = "ic_showroom";
    public const string ProfSeller = "ic_profseller";
    public const string Person = "ic_person";
    public const string Help = "ic_help";
    public const string ContractSample = "img_contract_sample";

    /// <summary>
    /// These three aliases reuse other constants instead of literals. DealerImage always equals
    /// Showroom's value, ic_showroom; SellerImage equals Person's value and ProfSellerImage equals
    /// ProfSeller's. Changing a source constant changes its alias too.
    /// </summary>
    public const string DealerImage = Showroom;
    public const string SellerImage = Person;
    public const string ProfSellerImage = ProfSeller;
    public const string AutotekaInfo = "ic_autoteka_info";
    public const string InfoInCircle = "ic_info_in_circle";
    public const string AutotekaLockedInfo = "ic_autoteka_locked_info";
    /// <summary>
    /// Unlike most values here, these two evaluation entries carry neither the ic_ nor the img_
    /// prefix.
    /// </summary>
    public const string DorviraEvaluationCut = "dorvira_evaluation_cut";
    public const string DorviraEvaluationDesc = "dorvira_evaluation_desc";
    public const string ArrowAngleLeft = "ic_arrow_angle_left";
    public const string Like = "ic_like";
    public const string LikeFill = "ic_like_fill";
    public const string Menu = "ic_menu";
    public const string Lock = "ic_lock";
    public const string Edit = "ic_edit";
    public const string Edit2 = "ic_edit2";

    /// <summary>
    /// The card group's values all start with img_: one per card scheme, plus Universal and the
    /// separate AddCard below.
    /// </summary>
    public const string Mir = "img_mir";
    public const string Visa = "img_visa";
    public const string MasterCard = "img_mastercard";
    public const string Unionpay = "img_unionpay";
    public const string Universal = "img_universal";
    public const string JCB = "img_jcb";
    public const string Maestro = "img_maestro";

    public const string AddCard = "img_add_card";

    public const string TaskSuccess = "ic_task_success";
    public const string TaskFailed = "ic_task_failed";
    public const string Document = "ic_document";
    
    public const string LockBig = "ic_lock_big";

    public const string Share = "ic_share";
    public const string Question = "ic_question";
    public const string Bell = "ic_bell";

    /// <summary>
    /// ColorPersent is spelled differently in its member name than in its value, ic_color_percent.
    /// A search using one spelling will not find the other.
    /// </summary>
    public const string ColorSearch = "ic_color_search";
    public const string ColorBell = "ic_color_bell";
    public const string ColorChat = "ic_color_chat";
    public const string ColorPersent = "ic_color_percent";
    public const string ColorStar = "ic_color_star";
    public const string RatingStar = "ic_rating_star";
    public const string ColorHammer = "ic_color_hammer";

    public const string UpdateApp = "ic_update_app";
    public const string Warning = "ic_warning";
    public const string DorviraLogo = "img_dorvira_logo";
    public const string AttachAvitIdHint = "img_attach_avitoid_hint";
    public const string AutotekaPrecheck = "img_autoteka_precheck";
    
    public const string NotificationMsg = "img_notification_msg";

    /// <summary>
    /// Services is a nested, non-static class reached as ConstantsImages.Services. Most services
    /// come as a Small and Big pair with matching value suffixes. MyCars uses ic_mycars without the
    /// ic_services_ prefix, and School has no size variant.
    /// </summary>
    public class Services
    {
      public const string ArchiveSmall = "ic_services_archive_small";
      public const string ArchiveBig = "ic_services_archive_big";

      public const string CartSmall = "ic_services_cart_small";
      public const string CartBig = "ic_services_cart_big";

      public const string AuctionSmall = "ic_services_auction_small";
      public const string AuctionBig = "ic_services_auction_big";

      public const string MoreSmall = "ic_services_more_small";
      public const string MoreBig = "ic_services_more_big";

      public const string AutotekaSmall = "ic_services_autoteka_small";
      public const string AutotekaBig = "ic_services_autoteka_big";
      
      public const string MyCars = "ic_mycars";
      
      public const string School = "ic_services_school";
    }

    /// <summary>
    /// The four Tariff constants and the four Logo constants list start, pro, business and comfort
    /// in the same order, and each value ends in that word.
    /// </summary>
    public const string TariffStart = "ic_tariff_start";
    public const string TariffPro = "ic_tariff_pro";
    public const string TariffBusiness = "ic_tariff_business";
    public const string TariffComfort = "ic_tariff_comfort";
    public const string AddBox = "ic_add_box";
    public const string Assignment = "ic_assignment";
    public const string Forward = "ic_forward";

    public const string LogoStart = "ic_logo_start";
    public const string LogoPro = "ic_logo_pro";
    public const string LogoBusiness = "ic_logo_business";
    public const string LogoComfort = "ic_logo_comfort";
    /// <summary>
    /// Lock2 is an img_ asset and is distinct from both Lock (ic_lock) and LockBig (ic_lock_big).
    /// </summary>
    public const string Lock2 = "img_lock";
    public const string Infinity = "ic_infinity";
    public const string Plus = "ic_plus";

    public const string TipTriangle = "ic_tip_triangle";
    public const string Save = "ic_save";

    /// <summary>
    /// Four values cover the light and dark variants in small and big sizes. They differ only in
    /// their size and theme words.
    /// </summary>
    public const string SmallSampleLight = "img_small_sample_light";
    public const string BigSampleLight = "img_big_sample_light";
    public const string SmallSampleDark = "img_small_sample_dark";
    public const string BigSampleDark = "img_big_sample_dark";
    public const string AlertTriangle = "ic_alert_triangle";
    public const string Neutral = "ic_neutral";

    public const string GarageMyCarsEmpty = "img_garage_my_cars_empty";

    public const string Info = "ic_info";
    public const string ChevronRight = "ic_chevron_right";
    public const string Refresh = "ic_refresh";
    public const string DocsEmpty = "ic_docs_empty";
    
    public const string MoreVertical = "ic_more_vertical";

    public const string Shield = "ic_shield";

    public const string SearchImage = "img_search";
    public const string Feature1 = "img_feature1";
    public const string Feature2 = "img_feature2";
    public const string Feature3 = "img_feature3";
    public const string Feature4 = "img_feature4";
    public const string Feature5 = "img_feature5";
    public const string TooltipPointer = "ic_tooltip_pointer";
    
    /// <summary>
    /// These two values repeat their member names in mixed case instead of the lowercase prefixed
    /// form used elsewhere. The exact mixed-case text is what gets passed on.
    /// </summary>
    public const string ImgAutotekaInfoUpsale = "ImgAutotekaInfoUpsale";
    public const string ImgAutotekaInfoPreCheck = "ImgAutotekaInfoPreCheck";

    /// <summary>
    /// Themes is static and nested, reached as ConstantsImages.Themes.System, Light or Dark. Inside
    /// Themes a bare System resolves to this constant, so code added there needs global::System to
    /// reach the namespace.
    /// </summary>
    public static class Themes
    {
      public const string System = "ic_theme_system";
      public const string Light = "ic_theme_light";
      public const string Dark = "ic_theme_dark";
    }
  }

  /// <summary>
  /// CarAdverts is declared at namespace level, outside ConstantsImages, so it is reached as
  /// CarAdverts.X. Its PriceUp and PriceDown hold the same strings as ConstantsImages.PriceUpNew
  /// and PriceDownNew, but as separate literals. Editing one set does not update the other.
  /// </summary>
  public class CarAdverts
  {
    public const string AutotekaColor = "ic_adverts_autoteka_color_new";
    public const string AutotekaLoading = "ic_adverts_autoteka_loading_new";
    public const string AutotekaInfoNew = "ic_autoteka_info_new";
    public const string Autoteka = "ic_adverts_autoteka_new";
    public const string FavoritesNotification = "ic_adverts_favorites_notification_new";
    public const string FavoritesComment = "ic_adverts_favorites_comment_new";
    public const string PhotoPlaceholder = "photo_placeholder_new";
    public const string PriceUp = "ic_price_up_new";
    public const string PriceDown = "ic_price_down_new";

    public const string PhotoPlaceholderGiga = "photo_placeholder_giga_new";
  }

  /// <summary>
  /// Ic24 and Ic24Filled are also top-level and prefix every value with ic_24_. Ic24.Close is
  /// ic_24_close, a different string from ConstantsImages.Close (ic_close).
  /// </summary>
  public class Ic24
  {
    public const string CheckmarkCircle = "ic_24_checkmark_circle";
    
    public const string Close = "ic_24_close";

    public const string Lock = "ic_24_lock";

    public const string ArrowLeft = "ic_24_arrow_left";

    public const string Search = "ic_24_search";
  }

  public class Ic24Filled
  {
    public const string Heart = "ic_24_heart_filled";
    public const string Phone = "ic_24_phone_filled";
    public const string MessageCircle = "ic_24_message_circle_filled";
    public const string CarDorvira = "ic_24_car_dorvira_filled";
    /// <summary>
    /// QuestionMarkCircle's value has no _filled suffix, unlike the other members of this class. A
    /// pattern that appends _filled to a base name would not produce it.
    /// </summary>
    public const string QuestionMarkCircle = "ic_24_question_mark_circle";
    public const string Edit = "ic_24_edit_filled";
    public const string Autoteka = "ic_24_autoteka_filled";
  }
}
