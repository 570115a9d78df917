/*
 * The account profile DTO that AccountMapper.Map fills from UserInfoModel. Many booleans here are
 * non-nullable because the mapper turns a null from the server into false. Properties that stay
 * nullable keep the server's null. The check counts already hold the mapper's fallback values.
 */
using Galralio.Core.Enums;
using System;
using Galralio.Core.Models.Dto.Client;
using Galralio.Core.Models.Dto.EcoOffer;

namespace Galralio.Core.Models.Dto.Account;

using Galralio.Core.Enums;
using System;
using System.Text.Json.Serialization;

public class UserInfoModelDto : IMinAppVersion
{
    public int UserId { get; set; }

    public string? ClientVersion { get; set; }

    /// <summary>
    /// This starts as null despite its type, and is assigned by the mapper.
    /// </summary>
    public string Username { get; set; } = default!;

    public string? Phone { get; set; }

    public int DayCount { get; set; }

    public bool IsAdmin { get; set; }

    public bool ShowCredit { get; set; }

    public int? CreditTotalCommissionFee { get; set; }

    /// <summary>
    /// When the server's lite count is missing or 0, the mapper puts the CheckCount value here
    /// instead.
    /// </summary>
    public int LiteChecksCount { get; set; }

    public int FullChecksCount { get; set; }

    public int? TariffId { get; set; }

    public decimal Balance { get; set; }

    public bool IsAuctionEnable { get; set; }

    /// <summary>
    /// This defaults to an empty array, not null, and the mapper assigns it from Rights.
    /// </summary>
    public string[] Rights { get; set; } = Array.Empty<string>();

    public ConstantModelDto[]? FavoriteStatuses { get; set; }
    
    public bool IsFreeTariff { get; set; }

    public bool SearchPushEnabled { get; set; }

    public BaseDto? Shop { get; set; }

    public int MaxFilterCount { get; set; }

    public string? BuildsWithDisabledPurchases { get; set; }

    public bool EnableAutoteka { get; set; }

    public bool EnableAutotekaFeed { get; set; }

    public bool ShowAutotekaFeed { get; set; }

    public bool DisableOldTariffs { get; set; }

    public bool? IsForeignIp { get; set; }
        
    public bool IsDorviraAuctionEnable { get; set; }

    public string? DorviraAuctionBidRegions { get; set; }
        
    public DorviraAuctionLastBidStatus DorviraAuctionLastBidStatus { get; set; }

    public int? RegionId { get; set; }

    public bool DelayOn { get; set; }

    public bool DelayAvailable { get; set; }

    public bool UseImv { get; set; }

    public bool ShowBadge { get; set; }

    public bool IsSuperAdmin { get; set; }

    public string? Email { get; set; }

    public UserAgreementDto? AgreementInfo { get; set; }

    public bool CanSpinWheelOfFortune { get; set; }

    public DateTime? DorviraPrePublishChangesDate { get; set; }

    public bool CanUseBankCardPayment { get; set; }

    public int? DorviraPrePublishDelayMinutes { get; set; }

    public bool UseApplePay { get; set; }

    public bool PaymentsDisabled { get; set; }

    public bool CanEditUseImv { get; set; }

    /// <summary>
    /// Copied straight from the server response by the mapper.
    /// </summary>
    public DateTimeOffset? ServerTimeUtc { get; set; }
    /// <summary>
    /// AccountMapper.Map does not set this, so it stays null after mapping.
    /// </summary>
    public DateTimeOffset? ServerTimeUtcRequestedAtClientUtc { get; set; }

    public string? MinVersionIos { get; set; }

    /// <summary>
    /// Filled from the model's MinVersionDroid.
    /// </summary>
    public string? MinVersionAndroid { get; set; }

    /// <summary>
    /// AccountMapper.Map does not set this either, so it stays null after mapping.
    /// </summary>
    public string? MinVersionHuawei { get; set; }

    public bool IsGarageEnabled { get; set; }

    public int PaidTariffBrandsCount { get; set; }

    public int FreeTariffBrandsCount { get; set; }

    public string? LantaRoId { get; set; }

    public WheelFortuneType[]? AllowWheelFortunes { get; set; }
        
    public SearchViewFeed? ViewSearchFeed { get; set; }

    public bool FilterEntryPointTest { get; set; }

    public string[]? Features { get; set; }

    public LiteEcoOfferDto? LiteEcoOffer { get; set; }
        
    public bool? AllowDorviraAuctionTest { get; set; }
    public TooltipOnboardings? Onboardings { get; set; }

    public DorviraAuctionActiveState? DorviraAuctionActiveState { get; set; }

    public DateTime? DorviraAuctionEndDate { get; set; }

    public AppBadges Badges { get; set; }
}
