/*
 * Two tariff shapes for the account. UserTariffDto carries tariff and delay periods, check counts
 * and display texts. UserTariffDto2 identifies the tariff by an enum, with its start and end dates
 * and a promo code.
 */
using System;
using System.Text.Json.Serialization;

namespace Galralio.Core.Models.Dto.Account;

using System;
using System.Text.Json.Serialization;
using Galralio.Core.Enums;

public class UserTariffDto
{
    public int Id { get; set; }

    public DateTime? EndDate { get; set; }

    public DateTime? DelayEndDate { get; set; }

    /// <summary>
    /// The JSON key keeps the spelling "TarifName". Renaming the attribute would stop this property
    /// from being filled when deserialized.
    /// </summary>
    [JsonPropertyName("TarifName")]
    public string? TariffName { get; set; }

    public int LiteChecksCount { get; set; }

    public int FullChecksCount { get; set; }

    public string? Category { get; set; }

    public DateTime? LastRefillDate { get; set; }

    public DateTime? ChecksExpireDate { get; set; }

    public int? DelayRegionId { get; set; }

    public int? DelayDuration { get; set; }

    public string? DelayDurationText { get; set; }

    public int[]? DelayRegionsIds { get; set; }

    public DateTime? DelayNextChangeRegionDate { get; set; }

    public bool? IsArchiveTariff { get; set; }

    public int? TariffDurationDays { get; set; }

    public int? DelayDurationDays { get; set; }

    /// <summary>
    /// Despite the "Days" names, this and DelayEndDays are TimeSpan values and not counts.
    /// </summary>
    public TimeSpan? TotalTariffDays { get; set; }

    public TimeSpan? DelayEndDays { get; set; }

    public string? TariffEndText { get; set; }

    public string? DelayEndText { get; set; }
}

public class UserTariffDto2
{
    /// <summary>
    /// This is read from and written to the JSON key "tariffId" and typed as TariffTypeEnum, so the
    /// numbers or names in the JSON must match that enum.
    /// </summary>
    [JsonPropertyName("tariffId")]
    public TariffTypeEnum Id { get; set; }

    public DateTime? StartDate { get; set; }

    public DateTime? EndDate { get; set; }

    public string? TariffName { get; set; }

    public int LiteChecksCount { get; set; }

    public int FullChecksCount { get; set; }

    public int? PromocodeId { get; set; }
}
