/*
 * Extension methods that turn account-related REST response models into DTOs, and convert a few
 * values back again. Each Map overload is picked by the static type of its receiver, so the same
 * call name serves user info, table settings, check balances and payments. Most nullable inputs
 * are handled in one of two ways: a null receiver gives a null result, and a null flag or number
 * becomes its default. The authorization-type methods turn enum values into lower-case strings,
 * and parse a fixed set of strings back into enum values.
 */
using System;
using System.Linq;
using Dorvira.Clickstream.Client;
using Galralio.Core.Enums;
using Galralio.Core.Models.Dto;
using Galralio.Core.Models.Dto.Account;
using Galralio.Core.Models.Dto.Client;
using Galralio.Core.Models.Dto.EcoOffer;
using Galralio.Core.Models.RestResponses;
using Galralio.Core.Models.RestResponses.Account;
using Galralio.Core.Models.RestResponses.Payment;

namespace Galralio.Core.Mappers;

using System;
using Galralio.Core.Enums;
using Galralio.Core.Models.RestResponses.Account;
using Galralio.Core.Models.Dto.Account;
using Galralio.Core.Models.Dto;
using Galralio.Core.Extensions;
using Galralio.Core.Models.RestResponses;
using System.Linq;

public static class AccountMapper
{
    /// <summary>
    /// Builds a full UserInfoModelDto from the response model. Counts and many flags are nullable
    /// in the model but not in the DTO, so the code collapses them here. The nested
    /// FavoriteStatuses and Shop are mapped through their own Map overloads, and they stay null
    /// when the source is null.
    /// </summary>
    public static UserInfoModelDto Map(this UserInfoModel model)
    {
        // A missing value and a stored 0 are handled the same way: both fall back to the
        // CheckCount field. For example, LiteChecksCount = 0 and CheckCount = 5 gives 5. If both
        // are null, the result is 0.
        var liteChecksCount = model.LiteChecksCount ?? 0;
        if (liteChecksCount == 0)
        {
            liteChecksCount = model.CheckCount ?? 0;
        }

        // The full-check count uses the same fallback, taking CheckCountFull when FullChecksCount
        // is null or 0.
        var fullChecksCount = model.FullChecksCount ?? 0;
        if (fullChecksCount == 0)
        {
            fullChecksCount = model.CheckCountFull ?? 0;
        }

        return new UserInfoModelDto
        {
            ClientVersion = model.ClientVersion,
            DayCount = model.DayCount,
            IsAdmin = model.IsAdmin,
            Phone = model.Phone,
            UserId = model.UserId,
            Username = model.Username,
            Rights = model.Rights.VerifyToArray(),
            ShowCredit = model.ShowCredit,
            CreditTotalCommissionFee = model.CreditTotalCommissionFee,
            LiteChecksCount = liteChecksCount,
            FullChecksCount = fullChecksCount,
            TariffId = model.TariffId,
            Balance = model.Balance ?? default,
            IsAuctionEnable = model.IsAuctionEnable ?? default,
            FavoriteStatuses = model.FavoriteStatuses?.Select(item => item.Map()).ToArray(),
            IsFreeTariff = model.IsFreeTariff ?? default,
            MinVersionAndroid = model.MinVersionDroid,
            MinVersionIos = model.MinVersionIos,
            SearchPushEnabled = model.SearchPushEnabled,
            Shop = model.Shop?.Map(),
            MaxFilterCount = model.MaxFilterCount,
            BuildsWithDisabledPurchases = model.BuildsWithDisabledPurchases,
            EnableAutoteka = model.EnableAutoteka ?? default,
            EnableAutotekaFeed = model.EnableAutotekaFeed ?? default,
            ShowAutotekaFeed = model.ShowAutotekaFeed ?? default,
            DisableOldTariffs = model.DisableOldTariffs ?? default,
            IsForeignIp = model.IsForeignIp,
            IsDorviraAuctionEnable = model.IsDorviraAuctionEnable ?? default,
            DorviraAuctionBidRegions = model.DorviraAuctionBidRegions,
            DorviraAuctionLastBidStatus = model.DorviraAuctionLastBidStatus,
            DelayOn = model.DelayOn ?? default,
            DelayAvailable = model.DelayAvailable ?? default,
            RegionId = model.RegionId,
            UseImv = model.UseImv ?? default,
            UseApplePay = model.UseApplePay ?? default,
            PaymentsDisabled = model.PaymentsDisabled ?? default,
            CanEditUseImv = model.CanEditUseImv ?? default,
            ShowBadge = model.ShowBadge ?? default,
            IsSuperAdmin = model.IsSuperAdmin,
            Email = model.Email,
            AgreementInfo = model.AgreementInfo,
            CanSpinWheelOfFortune = model.CanSpinWheelOfFortune,
            DorviraPrePublishChangesDate = model.DorviraPrePublishChangesDate,
            CanUseBankCardPayment = model.CanUseBankCardPayment ?? default,
            DorviraPrePublishDelayMinutes = model.DorviraPrePublishDelayMinutes,
            ServerTimeUtc = model.ServerTimeUtc,
            IsGarageEnabled = model.IsGarageEnabled ?? default,
            PaidTariffBrandsCount = model.PaidTariffBrandsCount,
            FreeTariffBrandsCount = model.FreeTariffBrandsCount,
            LantaRoId = model.LantaRoId,
            AllowWheelFortunes = model.AllowWheelFortunes,
            ViewSearchFeed = model.ViewSearchFeed,
            FilterEntryPointTest = model.FilterEntryPointTest ?? default,
            Features = model.Features,
            LiteEcoOffer = model.LiteEcoOffer,
            AllowDorviraAuctionTest = model.AllowDorviraAuctionTest,
            Onboardings = model.Onboardings,
            DorviraAuctionActiveState = model.DorviraAuctionActiveState,
            DorviraAuctionEndDate = model.DorviraAuctionEndDate,
            Badges = model.Badges,
        };
    }

    /// <summary>
    /// Turns the table settings into their DTO and renames two fields along the way. A null model
    /// returns default, which is null for this class type.
    /// </summary>
    public static TableUserModelDto Map(this TableUserModel? model)
    {
        if (model == null)
        {
            return default(TableUserModelDto);
        }

        return new TableUserModelDto
        {
            DiffPercent = model.DiffPercent,
            EnableSound = model.EnableSound,
            OnlyActual = model.OnlyActual,
            IgnoreDuplicate = model.IgnoreDublicates,
            OpenAdvertPushNotificationIn = model.OpenNotifyIn,
            SearchSort = model.SearchSort,
            SearchPeriod = model.SearchPeriod,
            ViewSearchFeed = model.ViewSearchFeed,
        };
    }

    /// <summary>
    /// The reverse of the method above, which restores the model's field names. There is no null
    /// check, so a null argument throws NullReferenceException at the first property read.
    /// </summary>
    public static TableUserModel Map(this TableUserModelDto val)
    {
        var dto = val;

        return new TableUserModel()
        {
            DiffPercent = dto.DiffPercent,
            EnableSound = dto.EnableSound,
            OnlyActual = dto.OnlyActual,
            IgnoreDublicates = dto.IgnoreDuplicate,
            OpenNotifyIn = dto.OpenAdvertPushNotificationIn,
            SearchSort = dto.SearchSort,
            SearchPeriod = dto.SearchPeriod,
            ViewSearchFeed = dto.ViewSearchFeed
        };
    }

    /// <summary>
    /// Produces the enum member's name in lower case, for example Password becomes "password".
    /// </summary>
    public static string Map(this UserAuthorizationActionType model)
    {
        return model.ToString().ToLower();
    }

    public static string Map(this UserAuthorizationType model)
    {
        return model.ToString().ToLower();
    }

    /// <summary>
    /// The match is exact and case-sensitive against three literals. Any other string, including
    /// null, falls to the discard arm and throws NotSupportedException.
    /// </summary>
    public static UserAuthorizationType MapAuthorizationType(this string model)
    {
        var res = model switch
        {
            "password" => UserAuthorizationType.Password,
            "sms" => UserAuthorizationType.Sms,
            "outCall" => UserAuthorizationType.OutCall,
            _ => throw new NotSupportedException("Not supported user authorization type: " + model)
        };

        return res;
    }

    /// <summary>
    /// Returns null for a null input. Otherwise it copies the balance and price fields one to one
    /// and builds the history list.
    /// </summary>
    public static ChecksBalanceInfoDto? Map(this ChecksBalanceInfoModel? val)
    {
        if (val == null)
        {
            return default;
        }

        var balance = val.Balance;
        var liteChecksCount = val.LiteChecksCount;
        var fullChecksCount = val.FullChecksCount;
        var liteCheckPrice = val.LiteCheckPrice;
        var fullCheckPrice = val.FullCheckPrice;
        var unlimitedLiteChecks = val.UnlimitedLiteChecks;
        var enableAutotekaFull = val.EnableAutotekaFull;
        // When AggregateHistory is null, the history is an empty array. Entries that are null, or
        // whose Id is 0 or below, are dropped, because `a?.Id > 0` is false for them. Each
        // remaining Id is cast to ChecksType without checking that it is a defined member. For
        // example, [null, Id 0, Id 2] gives just (ChecksType)2.
        var history = val.AggregateHistory?
            .Where(a => a?.Id > 0)
            .Select(a => (ChecksType)a!.Id)
            .VerifyToArray() ?? Array.Empty<ChecksType>();
        return new ChecksBalanceInfoDto(
            balance,
            liteChecksCount,
            fullChecksCount,
            liteCheckPrice,
            fullCheckPrice,
            unlimitedLiteChecks,
            enableAutotekaFull,
            history
        );
    }

    /// <summary>
    /// Returns null for a null input. The creation date goes through ToDateTime, and every other
    /// field is copied as it is.
    /// </summary>
    public static PaymentDto? Map(this PaymentData? val)
    {
        if (val == null)
        {
            return null;
        }

        return new PaymentDto()
        {
            Id= val.Id,
            CreateDate= val.CreateDate.ToDateTime(),
            EntityId= val.EntityId,
            Amount= val.Amount,
            State= val.State,
            Type= val.Type,
            PayType= val.PayType,
            TotalAmount= val.TotalAmount
          ,Description= val.Description,
            Data= val.Data
        };
    }
}
