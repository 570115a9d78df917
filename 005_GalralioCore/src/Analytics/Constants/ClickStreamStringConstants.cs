/*
 * Groups clickstream string values into nested static classes, so callers write
 * ClickStreamStringConstants.Group.Member rather than repeating literals. Every member is a
 * compile-time const, so C# copies its value into each calling assembly at build time, and a
 * changed value reaches callers only when they are rebuilt. Values repeat across groups; favorites
 * appears in five places and close in seven, so a received string alone does not tell which group
 * produced it. Most values are lower snake_case, and the few that differ in case, spacing or form
 * must be sent and compared exactly as written.
 */
using System;

namespace Galralio.Core.Analytics.Constants
{
	public static class ClickStreamStringConstants
	{
		/// <summary>
		/// On and Off are the only values declared outside both regions, at the top level of the
		/// class.
		/// </summary>
		public const string On = "on";
		public const string Off = "off";

		#region Types
		
		/// <summary>
		/// PurchaseType's value is PascalCase, unlike every other value in the Types region; C#
		/// string equality is ordinal and case-sensitive, so a lower-case copy would not match it.
		/// </summary>
		public const string PurchaseType = "GetPurchaseType";
		public const string TypePlus = "plus";
		public const string TypeButton = "button";
		public const string TypeOnSale = "on_sale";
		public const string TypeSold = "sold";
		public const string TypeFavorites = "favorites";
		public const string TypeChecks = "checks";
		public const string TypeCustom = "custom";
		public const string TypeLink = "link";
		public const string TypeMark = "mark";
		public const string TypeModel = "model";

		#endregion

		#region Dictionaries

		/// <summary>
		/// Inside ClickStreamStringConstants this nested Action hides the System.Action delegate
		/// imported by the using directive, so code added to this class must write System.Action to
		/// mean the delegate.
		/// </summary>
		public static class Action
		{
			//Константы, описывающие из какого действия перешли на новый функционал,нужно для кампаний упсейля
			public const string HowToAdd = "how_to_add"; //Как добавить авто
			public const string AddAll = "add_all"; //Списком
			public const string AddCover = "add_cover"; //Обложка
			public const string AddDocs = "add_docs"; //Документы
			public const string AddItem = "add_item"; //Отдельный пункт (Особенность/Комплектация)
			public const string AddPhoto = "add_photo"; //Фото
			public const string Back = "back"; //Возврат
			public const string CarSold = "car_sold"; //Авто продано
			/// <summary>
			/// Close and Delete carry no comment of their own; close is shared with six other
			/// members in this file, and delete with MySearchesPage.Delete.
			/// </summary>
			public const string Close = "close";
			public const string Delete = "delete";
		}

		public static class AdBaseTargetPage
		{
			public const string PhoneCheck = "phone_check";
			public const string LinkCheck = "link_check";
			public const string Hidden = "hidden";
		}

		public static class AdditionalServicesTargetPage
		{
			public const string Credits = "credits";
			public const string Guarantees = "guarantees";
			/// <summary>
			/// RoadMaps is the only value in this file with a space instead of an underscore, and
			/// it goes out with that space.
			/// </summary>
			public const string RoadMaps = "road maps";
		}

		public static class Authorization
		{
			public const string WelcomeScreen = "welcome_screen";
			public const string BanPopup = "ban_popup";
			public const string CallProblem = "call_problem";
			public const string Primary = "primary"; //проверка номера
			public const string Secondary = "secondary"; //ввод кода
		}

		public static class AutotekaRequestHistoryPage
		{
			public const string Vin = "vin";
		}

		public static class AutotekaWelcomePage
		{
			/// <summary>
			/// Full and Lite form a pair; the third value, autoteka, is also sent by
			/// FiltersSelectTypes.Autoteka.
			/// </summary>
			public const string Full = "full";
			public const string Lite = "lite";
			public const string Autoteka = "autoteka";
		}

		public static class BlockedItemAlertBackdrop
		{
			public const string PaywallStandard = "paywall_standart";
		}

		public static class CarAdvertVisible
		{
			/// <summary>
			/// Search, Favorites and Market send the same strings as the members of CarDetailsPage
			/// with the same names, so the value alone does not show which of the two groups
			/// supplied it.
			/// </summary>
			public const string Search = "search";
			public const string SearchHidden = "search_hidden";
			public const string Favorites = "favorites";
			public const string Market = "market";
			public const string MyAutoFromFavorites = "my_auto_from_favorites";
		}

		public static class CarCheckGetLiteOrFull
		{
			/// <summary>
			/// money and balance also appear as MyCars.Money and MainSettingsItem.Balance.
			/// </summary>
			public const string Money = "money";
			public const string Balance = "balance";
		}

		public static class CarDetailsPage
		{
			public const string AdvertDetails = "advert_details";
			public const string Characteristics = "characteristics";
			public const string PrecheckAutoteka = "precheck_autoteka";
			public const string PrecheckActivate = "precheck_activate";
			public const string SellerComment = "seller_comment";
			public const string SellerProfile = "seller_profile";
			public const string SimilarAds = "similar_ads";
			public const string PriceHistory = "price_history";
			public const string Duplicates = "duplicates";
			public const string Search = "search";
			public const string Market = "market";
			public const string Hidden = "hidden";
			public const string Favorites = "favorites";
			public const string MyCars = "my_cars";
			public const string Recommendation = "recomendation";
			public const string Unknown = "unknown";
			public const string Checks = "checks";
			public const string ClassifiedTags = "classified_tags";
			public const string Review = "review";
			public const string ReviewAdd = "review_add";
			public const string ReviewDorviraInfo = "review_dorvira_info";
			public const string AdditionalInfo = "additional_info";

			/// <summary>
			/// Blank lines split this class into three runs. In this run and the next, Hide and
			/// Unhide, and CalculationOn and CalculationOff, are pairs whose values differ only by
			/// a prefix or a suffix.
			/// </summary>
			public const string Expand = "expand";
			public const string AddStatus = "add_status";
			public const string Hide = "hide";
			public const string Unhide = "unhide";

			public const string CalculationOn = "calculation_on";
			public const string CalculationOff = "calculation_off";
		}


		public static class ChatFromPage
		{
			//Все значения указанные в /Names.ContactsSource сервиса закидываются в активность из StartChatViewModel
			public const string Services = "services";
			//Остальные значения записываются из дефолтных параметров viewModel.StartChatAsync
		}

		public static class CompareTariffsPage
		{
			/// <summary>
			/// CheckDemo, PrecheckInfp and Credit have identical values in NewTariffsGroupPage, but
			/// they are separate consts, so editing one leaves the other unchanged.
			/// </summary>
			public const string TariffComparison = "tariff_comparison";
			public const string CheckDemo = "check_demo";
			public const string PrecheckInfp = "precheck_info";
			public const string Credit = "credit";
		}

		public static class DemoType
		{
			public const string Start = "start";
		}

		public static class EcoOffer
		{
			/// <summary>
			/// The DorviraId prefix exists only in the member names; the values sent are the bare
			/// continue and close.
			/// </summary>
			public const string DorviraIdContinue = "continue";
			public const string DorviraIdClose = "close";
			public const string LandingShowTariffs = "tariffs_show";
		}

		public static class EditSearchPage
		{
			/// <summary>
			/// Edit is the only capitalised value in this group; under ordinal comparison it does
			/// not equal edit.
			/// </summary>
			public const string Edit = "Edit";
			public const string EditSearch = "edit_search";
		}
		
		public static class FilterTypes
		{
			public const string Chose = "chose";
			public const string Exclude = "exclude";
		}

		public static class FiltersSelectTypes
		{
			/// <summary>
			/// FiltersSelectTypes shares region, price, brand, model, generation, seller_type,
			/// country, release_year and condition with FromPage, while Delay, Autoteka, Prediction
			/// and All have no counterpart there.
			/// </summary>
			public const string Region = "region";
			public const string Price = "price";
			public const string Brand = "brand";
			public const string Model = "model";
			public const string Generation = "generation";
			public const string SellerType = "seller_type";
			public const string Delay = "delay";
			public const string Country = "country";
			public const string ReleaseYear = "release_year";
			public const string Condition = "condition";

			public const string Autoteka = "autoteka";
			public const string Prediction = "prediction";
			public const string All = "all";
		}

		public static class FromPage
		{
			public const string AutoPage = "auto_page";
			public const string CheckPage = "check_page";
			public const string Check = "check";
			public const string Checks = "checks";

			public const string MyAuto = "my_auto";
			public const string MyAutoOnboarding = "my_auto_onboarding";

			public const string Custom = "custom";
			public const string Link = "link";
			public const string Favorites = "favorites";

			public const string Landing = "landing";
			public const string InfoPage = "info_page";

			public const string Search = "search";

			public const string Brand = "brand";
			public const string Model = "model";
			public const string Generation = "generation";
			public const string Region = "region";
			public const string Price = "price";
			public const string SellerType = "seller_type";
			public const string Country = "country";
			public const string ReleaseYear = "release_year";
			public const string Condition = "condition";
			/// <summary>
			/// FilterRegion, FilterMark and FilterModel each have a twin whose value adds _fast, so
			/// the plain and fast forms are distinct strings.
			/// </summary>
			public const string FilterMain = "filter_main";
			public const string FilterRegion ="filter_region";
			public const string FilterRegionFast = "filter_region_fast";
			public const string FilterPriceFast = "filter_price_fast";
			public const string FilterMark = "filter_mark";
			public const string FilterMarkFast = "filter_mark_fast";
			public const string FilterModel = "filter_model";
			public const string FilterModelFast = "filter_model_fast";

			public const string DeepLink = "deeplink";
		}

		/// <summary>
		/// Endpoint values sit on this class and action values on its nested Action, so inside
		/// GarageEntryPoint the simple name Action means GarageEntryPoint.Action, not the outer
		/// ClickStreamStringConstants.Action.
		/// </summary>
		public static class GarageEntryPoint
		{
			// Endpoints
			public const string AutoChecks = "auto_checks";
			public const string MyReports = "my_reports";
			public const string ChecksMyAuto = "checks_my_auto";
			public const string ChecksForgetMyAuto = "checks_forget_my_auto";
			
			// Actions
			public static class Action
			{
				public const string Next = "next";
				public const string Close = "close";
			}
		}

		public static class InAppCommunications
		{
			/// <summary>
			/// Several values here, namely next, back, close and open, are shared with other groups
			/// such as GarageEntryPoint.Action, Action and OnboardingBar.
			/// </summary>
			public const string Stories = "stories";
			public const string Popup = "popup";
			public const string StoreReview = "store_review";
			public const string LantaRo = "welrafen";
			public const string Next = "next";
			public const string Back = "back"; //на последней странице сторис кнопка следующая превращается в кнопку назад 
			public const string Close = "close";
			public const string TargetButton = "target_button";
			public const string Success = "success";
			public const string Open = "open";
		}

		public static class InfoType
		{
			public const string ChecksOnboarding = "checks_onboarding";
			public const string DelayOnboarding = "delay_onboarding";
		}

		public static class MainSettingsItem
		{
			public const string PersonalData = "personal_data";
			public const string Balance = "balance";
			public const string TelegramBot = "telegram_bot";
			public const string SupportChat = "support_chat";
			public const string Exit = "exit";
			public const string AppExit = "app_exit";
			/// <summary>
			/// CurrentTariff sends my_tariff, so a search of logged data by the member name will
			/// not find it.
			/// </summary>
			public const string CurrentTariff = "my_tariff";
			public const string Notifications = "notifications";
		}

		public static class Market
		{
			public const string MarketTestOver = "market_test_over";
		}

		public static class MyCars
		{
			public const string Comment = "comment";
			public const string PurchaseDate = "purchase_date";
			public const string SellerName = "seller_name";
			public const string SellPrice = "sell_price";
			public const string PurchasePrice = "purchase_price";
			public const string CarPage = "car_page";

			public const string MyGoal = "my_goal";

			public const string MyAutoPage = "my_auto_page";

			public const string Change = "change";
			public const string HowItWorksButton = "how_it_works_button";
			public const string HowItWorksLink = "how_it_works_link";

			/// <summary>
			/// PlusButton and Button send plus_button and button, which are distinct from the
			/// top-level TypePlus and TypeButton values plus and button.
			/// </summary>
			public const string PlusButton = "plus_button";
			public const string Button = "button";

			public const string Remove = "remove";
			public const string Update = "update";
			public const string Creation = "creation";

			public const string OneWeek = "one_week";
			public const string OneMonth = "one_month";
			public const string Other = "other";

			public const string Money = "money";
			public const string Car = "car";

			/// <summary>
			/// These differ from Money and Car above only by the _goal suffix, and both pairs are
			/// kept as separate values.
			/// </summary>
			public const string MoneyGoal = "money_goal";
			public const string CarGoal = "car_goal";

			/// <summary>
			/// ExpensesMain sends plain main, the same string as Recommendations.Main, so the value
			/// does not carry the expenses context by itself.
			/// </summary>
			public const string ExpensesMain = "main";
			public const string Expenses = "expenses";
		}

		public static class MySearchItem
		{
			public const string BlockSearchStart = "block_search_start";
			public const string BlockSearchFree = "block_search_free";
		}

		public static class MySearchesPage
		{
			public const string Delete = "delete";
			public const string SearchDelete = "search_delete";
			public const string GroupSearchDelete = "group_search_delete";
			public const string Region = "region";
			public const string Notification = "notification";
			/// <summary>
			/// MaxSearchesLimit sends max_searches_limit, which is distinct from the
			/// max_searches_free and max_searches_start values in NewSearchFilterPage.
			/// </summary>
			public const string MaxSearchesLimit = "max_searches_limit";
		}

		public static class NewSearchFilterPage
		{
			/// <summary>
			/// MaxSearchesFree and MaxSearchesStart end in the same free and start suffixes as the
			/// two values in MySearchItem.
			/// </summary>
			public const string MaxSearchesFree = "max_searches_free";
			public const string MaxSearchesStart = "max_searches_start";
			public const string NewSearch = "new_search";
			public const string Filters = "filters";
			public const string Create = "create";
			public const string Precheck = "precheck";
			public const string Delay = "delay";
			public const string PremodOnFilter = "premod_on_filter";
			public const string SearchOnlyPremode = "search_only_premode";
			public const string FilterClear = "filter_clear";
		}
		public static class NewTariffsGroupPage
		{
			/// <summary>
			/// business_tariff here and tariff_business in NewTariffsPage are different strings,
			/// even though they use the same words.
			/// </summary>
			public const string BusinessTariff = "business_tariff";
			public const string Day = "day";
			public const string Month = "month";
			/// <summary>
			/// ThreeMonth's value begins with a digit, as does PostponedPublicationPage.TwoWeeks.
			/// </summary>
			public const string ThreeMonth = "3month";
			public const string TariffPage = "tariff_page";
			public const string CheckDemo = "check_demo";
			public const string PrecheckInfp = "precheck_info";
			public const string Credit = "credit";
		}

		public static class NewTariffsPage
		{
			public const string Delay = "delay";
			public const string TariffList = "tariff_list";
			public const string TariffStart = "tariff_start";
			public const string TariffComfort = "tariff_comfort";
			public const string TariffBusiness = "tariff_business";
		}

		public static class Notifications
		{
			public const string Push = "push";
			public const string Telegram = "telegram";
			public const string Email = "email";
		}

		public static class NotificatonSettingsTumbler
		{
			/// <summary>
			/// The three auction values share the auction_ prefix, and the two marketing values
			/// share the _marketing suffix.
			/// </summary>
			public const string Service = "service";
			public const string Support = "support";
			public const string AuctionOutbid = "auction_outbid";
			public const string AuctionSellerChoose = "auction_seller_choose";
			public const string AuctionLotProlonged = "auction_lot_prolonged";
			public const string GalralioMarketing = "galralio_marketing";
			public const string PartnerMarketing = "partner_marketing";
		}

		public static class OnboardingBar
		{
			public const string Close = "close";
			/// <summary>
			/// OnboardingBar lists Close before Open; both strings also occur in
			/// InAppCommunications.
			/// </summary>
			public const string Open = "open";
		}

		public static class OpenAdvert
		{
			public const string External = "external";
			public const string InApp = "in_app";
		}

		/// <summary>
		/// Overlay keys are opaque identifiers: most are GUID-shaped strings and the last seven are
		/// snake_case names. Nothing in this class parses them, so each key only has to match,
		/// character for character, the string it is compared with. Several keys differ in just a
		/// few characters, so copy them rather than retype them.
		/// </summary>
		public static class Overlay
		{
			public const string FreeTariffContactLimit = "5e45f031-6ad1-417a-a9da-f40890fb2317";
			public const string AreYouSureToRemoveCards = "e05cb7c1-930a-4bb2-9874-d34dfaf3c50f";

			public const string Default = "39215029-ff37-4e31-b440-2ff1875c59s7";
			public const string SearchHiddenPageDescription = "37215029-ff37-4e31-b440-2ff1875c59b7";
			public const string MarketSelectItem = "30e5f423-f6c8-496d-a2c6-194f1bed52eb";
			public const string CarChecksPageDescription = "4cdafd7f-8dd5-40a5-bb23-5dcda5f0592d";
			public const string ShareViewModelClassName = "f8f3be20-60a3-4f0a-a079-9bc12f4a4efa";
			public const string AuthorizeFromDemo = "0fa84402-4278-4463-9653-dc4f9eb10778";
			public const string AddEmail = "5e45f331-6ad1-427a-a8da-f40810fb2317";	
			public const string ShowStoryPopup = "550bb491-292b-478d-9af5-bba2586ea293";
			public const string DelayServiceConnected = "e3eb339c-d0fb-4894-b50a-0a4a29a58ffd";
			public const string DelayServiceAlreadyBought = "cbbff52d-252d-4a04-8f5a-ae497af7a664";
			public const string RestrictedDelayServiceConnection = "abdfded3-3bda-4f48-b01b-0658cf269cc8";
			public const string SuccessPurchaseTariffAndService = "f0bcdb6d-724f-4b8a-bec9-4c3c1770b3ba";
			public const string TariffAndServiceBought = "25cbbf11-2107-4e9c-8056-f38c005518e5";
			public const string ChangeNotificationsState = "dfed138d-32e5-42d8-a2aa-8e113d2b20c6";
			public const string ConfirmDeleteSearches = "f08a9181-f2b9-4eed-ae6a-c330085305ba";
			public const string ConfirmDeleteOneSearch = "fdb9434c-1c3f-485a-b4a3-7d39c07163c3";
			public const string SearchCancelEditSelectionRequestConfirmation = "a49dcbde-c4be-4eb5-a4d1-729007224327";
			public const string MarketUnavailableByTariff = "41328f4c-7658-4e0a-90bd-673c9b6e4bd2";
			public const string SearchUnavailableByTariff = "4w328f4c-7658-4e0a-90bd-673c9b6e4br2";
			public const string MySearchUnavailableByTariff = "15176460-c9a3-4d62-9cf6-609b276ac8f1";
			public const string CancelEditSelectionRequestConfirmation = "a901b2cf-65be-4dab-a37f-856e091d0285";
			public const string WantToChangeRegion = "47ab4b6d-aa6f-4006-a1c4-401c7e9dd241";
			public const string ChangeServiceRegion = "881e53b5-23dd-4226-b393-b5a929938f93";
			public const string NeedInstallDorviraApp = "d2c132aac-dc90-49a3-a3a4-483c93d1a9a4";
			public const string ConfirmClearAllFilters = "w2c162ac-dc90-41a3-a3a4-483c93d1a9a4";
			public const string FavoriteDeleteConfirm = "e49bd0c4-2068-44df-ae2f-25d86a5c824c";
			public const string PushNotificationIsNotAvailable = "5ff6b78a-4369-4299-be02-867faaa99957";
			public const string CloseRequest = "0b716126-1cf2-4d6f-a27f-041729942e5c";
			public const string ContactsUnavailable = "5e45f431-6ad1-427a-a8da-f40890fb2317";
			public const string TrialPeriodExpired = "60be8799-a0d3-45b4-ad55-15562dd6f375";
			public const string FreeTariffAlert = "8ef76428-2e79-4bbe-92ec-eec9df8c1d85";
			public const string ActivityLimit = "96778ce8-8aad-4588-bb26-a9f5176316ce";
			public const string MultisearchTariffEnd = "multisearch_tariff_end";

			public const string MultisearchFreeExclude = "multisearch_free_exclude";

			public const string MyCarsDeleteItem = "my_cars_delete_item";
			public const string MyCarDeleteDocItem = "my_car_delete_document";
			public const string MyCarDeletePhotoItem = "my_car_delete_photo";
			public const string MyGoalDeleteItem = "my_cars_goal_delete_item";
			public const string OpenPayAttention = "open_pay_attention";
		}

		public static class PaymentTariffType
		{
			public const string ApplyTariff = "apply_tariff";
			public const string Details = "details"; //Detailed rates
			public const string OtherTariff = "other_tariff"; //Choosing another tariff
		}

		public static class Popups
		{
			public const string ButtonClick = "button_click"; //Action On Popup is done
			public const string Close = "close"; //Popup dismissed by Back or Back button
			public const string InAppEvaluation = "in_app_evaluation";
			public const string AppEvaluationSendStore = "app_evaluation_send_store";
			public const string NoConnection = "no_connection";
		}

		public static class PostponedPublicationPage
		{
			public const string TwoWeeks = "2weeks";
			/// <summary>
			/// delay is also sent by FiltersSelectTypes, NewSearchFilterPage and NewTariffsPage.
			/// </summary>
			public const string Delay = "delay";
		}

		public static class PostponedPublicationPopup
		{
			/// <summary>
			/// The two values differ only by the _tariff suffix.
			/// </summary>
			public const string DorviraPremod = "new_dorvira_premod";
			public const string DorviraPremodTariff = "new_dorvira_premod_tariff";
		}

		public static class Recommendations
		{
			public const string Main = "main";
			/// <summary>
			/// main and favorites here match MyCars.ExpensesMain and the other favorites members.
			/// </summary>
			public const string SearchEnd = "search_end";
			public const string EmptySearch = "empty_search";
			public const string Favorites = "favorites";
		}

		public static class SearchLimits
		{
			public const string MySearchLimit20 = "search_limit20";
			/// <summary>
			/// AdClick50 sends free_click_limit, with no number in the value, while MySearchLimit20
			/// keeps its 20.
			/// </summary>
			public const string AdClick50 = "free_click_limit";
		}

		public static class SearchResultPage
		{
			public const string MoreThanOneSearch = "more_then_one_search";
		}

		public static class SearchSettingsPage
		{
			/// <summary>
			/// ShowSearchHidden and SearchPushEnabled drop the search prefix in their values,
			/// show_hidden and push_enabled.
			/// </summary>
			public const string ShowDuplicates = "show_duplicates";
			public const string ShowUnpublished = "show_unpublished";
			public const string DeviationPercent = "deviation_percent";
			public const string FeedImage = "feed_image";
			public const string ShowSearchHidden = "show_hidden";
			public const string SearchPushEnabled = "push_enabled";
		}

		public static class SellerTypeItem
		{
			public const string FilterProfessionalSeller = "filter_professional_seller";
		}

		public static class ServicesCarCheckItemTargetPage
		{
			public const string AutotekaCheck = "autoteka_check";
			/// <summary>
			/// my_reports is also the value of GarageEntryPoint.MyReports.
			/// </summary>
			public const string MyReports = "my_reports";
			public const string AboutChecks = "about_checks";
		}

		public static class ServicesTargetPage
		{
			public const string CarCheck = "car_check";
			public const string AdBaseCheck = "ad_base_check";
			public const string Tariffs = "tariffs";
			public const string AdditionalServices = "additional_services";
			public const string DorviraAuction = "dorvira_auction";
			public const string PrePublish = "pre_publish";
			/// <summary>
			/// MyCar sends my_auto, the same value as FromPage.MyAuto.
			/// </summary>
			public const string MyCar = "my_auto";
		}

		public static class TariffPopup
		{
			/// <summary>
			/// Both values share the tariffs_ prefix and end with pop and up split by an
			/// underscore.
			/// </summary>
			public const string TariffsOneDay = "tariffs_1_day_premod_pop_up";
			public const string TariffsProlongPremod = "tariffs_prolong_premod_pop_up";
		}

		public static class TariffsFromPage
		{
			public const string TariffsSettings = "tariffs_settings";
			public const string TariffPage = "tariff_page";
			public const string Tariff = "tariff";
			/// <summary>
			/// checks appears here and also as TypeChecks, CarDetailsPage.Checks and
			/// FromPage.Checks.
			/// </summary>
			public const string Checks = "checks";
		}

		public static class Tooltip
		{
			/// <summary>
			/// These two ids are uint, unlike the strings elsewhere in the file; comparing one with
			/// an int widens both operands to long.
			/// </summary>
			public const uint FiltersFreeTariffId = 5;
			public const uint SearchStoriesId = 6;

			public static class Action
			{
				public const string Next = "next";
				public const string Close = "close";
			}
			
			/// <summary>
			/// This nested Type hides System.Type inside Tooltip, so reflection code written in
			/// this class would need System.Type spelled out in full.
			/// </summary>
			public static class Type
			{
				public const string Search = "search";
				public const string Filters = "filters";
				public const string Garage = "garage";
			}
		}

		public static class UseImv
		{
			/// <summary>
			/// Only ImvType's value carries the use_ prefix; the two Status values are bare words.
			/// </summary>
			public const string ImvType = "use_imv";
			public const string StatusImv = "imv";
			public const string StatusGalralio = "galralio";
		}
		
		#endregion
	}
}
