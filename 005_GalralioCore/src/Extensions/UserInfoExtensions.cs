/*
 * Derives feature and purchase rules from a possibly null user profile. Purchases require a user
 * whose app build is not in BuildsWithDisabledPurchases and whose payments are not disabled. Other
 * checks build on that result or on the Features list.
 */
using Galralio.Core.Common;
using Galralio.Core.Enums;
using Galralio.Core.Models.Dto.Account;

namespace Galralio.Core.Extensions;

public static class UserInfoExtensions
{
    public static bool IsPurchaseEnable(this UserInfoModelDto? user) => user != null && user.IsNotBuildChecking() && !user.PaymentsDisabled;
    /// <summary>
    /// This is true on iOS whenever purchases are off, including when the user is null.
    /// </summary>
    public static bool IsAppStoreChecking(this UserInfoModelDto? user) => HProvider.Shared.DevicePlatform == HDevicePlatform.iOS && !user.IsPurchaseEnable();

    private static bool IsNotBuildChecking(this UserInfoModelDto? user) => !user.IsBuildChecking();
    private static bool IsBuildChecking(this UserInfoModelDto? user) => user?.BuildsWithDisabledPurchases?.Contains(HProvider.Shared.AppBuild) ?? false;

    /// <summary>
    /// Because &amp;&amp; short-circuits, a null user stops at IsPurchaseEnable before the user's
    /// properties are read.
    /// </summary>
    public static bool IsPostponedPublicationVisible(this UserInfoModelDto? user) => user.IsPurchaseEnable() && (user.DelayAvailable || user.DelayOn);

    public static bool FeatureToggle(this UserInfoModelDto? user, string feature, bool defaultValue = false)
    {
        // A null user or null Features returns defaultValue. Otherwise the result of Contains is
        // returned, even when defaultValue is true.
        return user?.Features?.Contains(feature) ?? defaultValue;
    }

    /// <summary>
    /// The pattern checks that TariffId has a value before comparing it with 0, so a null TariffId
    /// returns false.
    /// </summary>
    public static bool NeedBaseTariff(this UserInfoModelDto? user) =>
        user.FeatureToggle("tariff_base") &&
        user is { IsFreeTariff: true, TariffId: not null } && user.TariffId == 0;

    /// <summary>
    /// Comparing with true turns a null Onboardings into false.
    /// </summary>
    public static bool HasOnboarding(this UserInfoModelDto? user, TooltipOnboardings onboarding) =>
        user != null &&
        user.FeatureToggle("onbording_tooltip_ab") &&
        user.Onboardings?.HasFlag(onboarding) == true;
}
