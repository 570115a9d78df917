namespace Galralio.Core.Common
{
    /// <summary>
    /// Keys of remote feature flags; the values must match the flag names on the server.
    /// </summary>
    public static class FeatureToggle
    {
        public const string ServicesMyAutoAB = "services_my_auto_ab";
        public const string TariffBase = "tariff_base";
        public const string MyAutoGoalsAB = "my_auto_goals";
        public const string RecommenderAB = "recommender_ab";
        public const string FilterRecommenderAB = "filter_recommender_ab";
        /// <summary>
        /// The value is spelled "onbording"; the server flag uses this exact spelling.
        /// </summary>
        public const string OnboardingTooltipAB = "onbording_tooltip_ab";
        public const string DarkTheme = "dark_theme";

        public const string MyAutoOnboardingScreen = "my_auto_onboarding_screen_ab";
        public const string NoTryMainThreadFilterDictionary = "no_try_main_thread_filter_dictionary";

        // отображение тарифов по новому URL
        public const string TestTariffWebview = "test_tariff_webview";
        // добавлен экран с кнопками вызова отчетов Автотеки (Полный (Премиум) и Лайт) при проверке авто
        public const string GarageAutotekaEntryPoint = "my_auto_new_entry_point";
        // добавлены бейджи для списка проверок, кнопки "Получить Полный/Лайт"
        public const string GarageEntryPointBadges = "my_auto_new_entry_point_badges";

    }
}
