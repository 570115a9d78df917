/*
 * Maps tariff enum values to flags, a group, a duration caption and group display data. It also
 * finds a tariff by id within a tariffs response and counts the days left for a user's tariff and
 * its delayed publication. The lookups are switch tables. A value missing from a table gives false
 * or empty text, except in GetTariffGroup, which throws NotSupportedException. Day counts include
 * the current day, and they fall back to 0 when a date in the chain is null.
 */
using System;
using System.Drawing;
using System.Linq;
using Galralio.Core.Common;
using static Galralio.Core.Common.Constants;
using Galralio.Core.Enums;
using Galralio.Core.Models.Dto.Account;
using Galralio.Core.Models.RestResponses.Account;

namespace Galralio.Core.Extensions
{
    public static class TariffExtensions
    {
        /// <summary>
        /// Casts to the nullable overload, so both overloads share one list of values.
        /// </summary>
        public static bool IsNewTariff(this TariffTypeEnum tariff)
            => ((TariffTypeEnum?)tariff).IsNewTariff();

        /// <summary>
        /// Only the listed Start, Comfort, Business, StartNew and Pro values are true. Null,
        /// OneDay, Free, Base, DeferredTrial and TrialNew all give false.
        /// </summary>
        public static bool IsNewTariff(this TariffTypeEnum? tariff)
            => tariff switch
            {
                TariffTypeEnum.StartOneDay => true,
                TariffTypeEnum.StartOneMonth => true,
                TariffTypeEnum.StartThreeMonth => true,
                TariffTypeEnum.ComfortOneDay => true,
                TariffTypeEnum.ComfortOneMonth => true,
                TariffTypeEnum.ComfortThreeMonth => true,
                TariffTypeEnum.BusinessOneDay => true,
                TariffTypeEnum.BusinessOneMonth => true,
                TariffTypeEnum.BusinessThreeMonth => true,
                TariffTypeEnum.StartWeek => true,
                TariffTypeEnum.ComfortWeek => true,
                TariffTypeEnum.BusinessWeek => true,
                TariffTypeEnum.StartHalfYear => true,
                TariffTypeEnum.StartYear => true,
                TariffTypeEnum.ComfortHalfYear => true,
                TariffTypeEnum.ComfortYear => true,
                TariffTypeEnum.BusinessHalfYear => true,
                TariffTypeEnum.BusinessYear => true,
                TariffTypeEnum.StartNewWeek => true,
                TariffTypeEnum.StartNewOneMonth => true,
                TariffTypeEnum.StartNewThreeMonth => true,
                TariffTypeEnum.ProWeek => true,
                TariffTypeEnum.ProOneMonth => true,
                TariffTypeEnum.ProThreeMonth => true,
                TariffTypeEnum.StartNewDay => true,
                TariffTypeEnum.ProDay => true,
                _ => false
            };

        /// <summary>
        /// StartNewDay and ProDay are not included, so they give false here even though IsNewTariff
        /// treats them as new.
        /// </summary>
        public static bool IsOneDay(this TariffTypeEnum tariff) => tariff switch
        {
            TariffTypeEnum.OneDay => true,
            TariffTypeEnum.StartOneDay => true,
            TariffTypeEnum.ComfortOneDay => true,
            TariffTypeEnum.BusinessOneDay => true,
            _ => false
        };

        /// <summary>
        /// Covers only the Start, Comfort and Business month and three-month tariffs. The StartNew
        /// and Pro month variants give false.
        /// </summary>
        public static bool IsMonthOrThreeMonth(this TariffTypeEnum tariff) =>
            tariff == TariffTypeEnum.StartOneMonth ||
            tariff == TariffTypeEnum.StartThreeMonth ||
            tariff == TariffTypeEnum.ComfortOneMonth ||
            tariff == TariffTypeEnum.ComfortThreeMonth ||
            tariff == TariffTypeEnum.BusinessOneMonth ||
            tariff == TariffTypeEnum.BusinessThreeMonth;

        public static (string Description, Color Color, Color ActionColor, string Summary) GetTariffGroupData(this TariffGroupTypeEnum type) =>
            type switch
            {
                TariffGroupTypeEnum.StartOld => ("Хорошее начало с\u00A0мгновенной\nвыдачей объявлений по\u00A0нескольким\nсохранённым поискам",
                    CoreColors.TariffStartColor,
                    CoreColors.TariffStartActionColor,
                    "Хорошее начало с\u00A0мгновенной выдачей объявлений по\u00A0нескольким сохранённым поискам"),
                TariffGroupTypeEnum.Comfort => ("Продолжите работу, вооружась\nотчётами Автотеки",
                    CoreColors.TariffComfortColor,
                    CoreColors.TariffComfortActionColor,
                    "Продолжите работу, вооружась отчётами Автотеки"),
                TariffGroupTypeEnum.Business => ("Используйте ленту поиска\nс\u00A0уже проверенными Автотекой\nобъявлениями из\u00A0Авито",
                    CoreColors.TariffBusinessColor,
                    CoreColors.TariffBusinessActionColor,
                    "Используйте ленту поиска с\u00A0уже проверенными Автотекой объявлениями из\u00A0Авито"),
                _ => (string.Empty, default, default, string.Empty)
            };

        /// <summary>
        /// DeferredTrial is placed in Business and TrialNew in Pro. Values not listed, such as
        /// OneDay, throw NotSupportedException, so callers must pass only mapped values.
        /// </summary>
        public static TariffGroupTypeEnum GetTariffGroup(this TariffTypeEnum type) =>
            type switch
            {
                TariffTypeEnum.StartOneDay => TariffGroupTypeEnum.StartOld,
                TariffTypeEnum.StartOneMonth => TariffGroupTypeEnum.StartOld,
                TariffTypeEnum.StartThreeMonth => TariffGroupTypeEnum.StartOld,
                TariffTypeEnum.StartWeek => TariffGroupTypeEnum.StartOld,
                TariffTypeEnum.StartHalfYear => TariffGroupTypeEnum.StartOld,
                TariffTypeEnum.StartYear => TariffGroupTypeEnum.StartOld,
                TariffTypeEnum.ComfortOneDay => TariffGroupTypeEnum.Comfort,
                TariffTypeEnum.ComfortOneMonth => TariffGroupTypeEnum.Comfort,
                TariffTypeEnum.ComfortThreeMonth => TariffGroupTypeEnum.Comfort,
                TariffTypeEnum.ComfortWeek => TariffGroupTypeEnum.Comfort,
                TariffTypeEnum.ComfortHalfYear => TariffGroupTypeEnum.Comfort,
                TariffTypeEnum.ComfortYear => TariffGroupTypeEnum.Comfort,
                TariffTypeEnum.BusinessOneDay => TariffGroupTypeEnum.Business,
                TariffTypeEnum.BusinessOneMonth => TariffGroupTypeEnum.Business,
                TariffTypeEnum.BusinessThreeMonth => TariffGroupTypeEnum.Business,
                TariffTypeEnum.BusinessWeek => TariffGroupTypeEnum.Business,
                TariffTypeEnum.BusinessHalfYear => TariffGroupTypeEnum.Business,
                TariffTypeEnum.BusinessYear => TariffGroupTypeEnum.Business,
                TariffTypeEnum.DeferredTrial => TariffGroupTypeEnum.Business,
                TariffTypeEnum.Free => TariffGroupTypeEnum.Free,
                TariffTypeEnum.Base => TariffGroupTypeEnum.Free,
                TariffTypeEnum.StartNewWeek => TariffGroupTypeEnum.Start,
                TariffTypeEnum.StartNewOneMonth => TariffGroupTypeEnum.Start,
                TariffTypeEnum.StartNewThreeMonth => TariffGroupTypeEnum.Start,
                TariffTypeEnum.StartNewDay => TariffGroupTypeEnum.Start,
                TariffTypeEnum.ProWeek => TariffGroupTypeEnum.Pro,
                TariffTypeEnum.ProOneMonth => TariffGroupTypeEnum.Pro,
                TariffTypeEnum.ProThreeMonth => TariffGroupTypeEnum.Pro,
                TariffTypeEnum.TrialNew => TariffGroupTypeEnum.Pro,
                TariffTypeEnum.ProDay => TariffGroupTypeEnum.Pro,
                _ => throw new NotSupportedException(type.ToString())
            };

        /// <summary>
        /// The older week tariffs show "1 неделя" while the StartNew and Pro week tariffs show "7
        /// дней". Unlisted values, such as OneDay, DeferredTrial and TrialNew, give an empty
        /// string.
        /// </summary>
        public static string GetDurationTitle(this TariffTypeEnum type) => type switch
        {
            TariffTypeEnum.StartOneDay => "1 день",
            TariffTypeEnum.StartWeek => "1 неделя",
            TariffTypeEnum.StartOneMonth => "30 дней",
            TariffTypeEnum.StartThreeMonth => "90 дней",
            TariffTypeEnum.StartHalfYear => "6 месяца",
            TariffTypeEnum.StartYear => "12 месяца",
            TariffTypeEnum.ComfortOneDay => "1 день",
            TariffTypeEnum.ComfortOneMonth => "30 дней",
            TariffTypeEnum.ComfortThreeMonth => "90 дней",
            TariffTypeEnum.ComfortWeek => "1 неделя",
            TariffTypeEnum.ComfortHalfYear => "6 месяца",
            TariffTypeEnum.ComfortYear => "12 месяца",
            TariffTypeEnum.BusinessOneDay => "1 день",
            TariffTypeEnum.BusinessOneMonth => "30 дней",
            TariffTypeEnum.BusinessThreeMonth => "90 дней",
            TariffTypeEnum.BusinessWeek => "1 неделя",
            TariffTypeEnum.BusinessHalfYear => "6 месяца",
            TariffTypeEnum.BusinessYear => "12 месяца",
            TariffTypeEnum.Free => "Бесплатно",
            TariffTypeEnum.Base => "30 дней",
            TariffTypeEnum.StartNewWeek => "7 дней",
            TariffTypeEnum.StartNewOneMonth => "30 дней",
            TariffTypeEnum.StartNewThreeMonth => "90 дней",
            TariffTypeEnum.StartNewDay => "1 день",
            TariffTypeEnum.ProWeek => "7 дней",
            TariffTypeEnum.ProOneMonth => "30 дней",
            TariffTypeEnum.ProThreeMonth => "90 дней",
            TariffTypeEnum.ProDay => "1 день",
            
            _ => string.Empty
        };

        /// <summary>
        /// Returns the first tariff whose Id equals tariffId together with the group that contains
        /// it, or (null, null) when none matches or the response or its groups are null.
        /// </summary>
        public static (NewTariffsGroupModel TariffsGroup, NewTariffModel Tariff) GetCurrentTariffInfo(this NewTariffsResponse tariffs, int tariffId)
        {
            NewTariffsGroupModel tariffsGroup = null;
            NewTariffModel tariff = null;
            if (tariffs?.TariffGroups != null)
            {
                foreach (NewTariffsGroupModel tg in tariffs.TariffGroups)
                {
                    // The inner break leaves only the inner loop. This check stops the outer loop
                    // on its next pass once a match has been stored.
                    if (tariffsGroup != null) break;
                    // Null groups and groups without a tariff list are skipped.
                    if (tg?.Tariffs != null)
                    {
                        foreach (NewTariffModel t in tg.Tariffs)
                        {
                            if (t.Id == tariffId)
                            {
                                tariffsGroup = tg;
                                tariff = t;
                                break;
                            }
                        }
                    }
                }
            }

            return (tariffsGroup, tariff);
        }

        /// <summary>
        /// Subtracts today from EndDate and adds 1, so a tariff ending today gives 1 and one that
        /// ended yesterday gives 0. TimeSpan.Days truncates toward zero. A null tariff or EndDate
        /// gives 0.
        /// </summary>
        public static int GetTariffDaysLeft(this UserTariffDto tariff)
            => (tariff?.EndDate - DateTime.Today)?.Days + 1 ?? 0;

        public static int GetTariffDaysLeft(this DateTime? endDate)
            => (endDate - DateTime.Today)?.Days + 1 ?? 0;

        /// <summary>
        /// Combines the latest end date across the current and deferred tariffs with the day count
        /// above. A null profile gives 0.
        /// </summary>
        public static int GetLastTariffDaysLeft(this MyProfileDto profile)
            => profile.GetLastTariffEndDaysLeft().GetTariffDaysLeft();

        public static DateTime? GetLastTariffEndDaysLeft(this MyProfileDto profile)
        {
            // When there are deferred tariffs, the current tariff's end date is appended and the
            // maximum is taken. LINQ's Max over DateTime? ignores nulls and returns null only when
            // every value is null.
            return profile?.DeferredTariffs == null
                ? profile?.UserTarif?.EndDate
                : profile?.DeferredTariffs.Select(a => a.EndDate).Append(profile?.UserTarif?.EndDate).Max();
        }

        /// <summary>
        /// Counts the days from today to DelayEndDate, including the current day. A null tariff or
        /// DelayEndDate gives 0.
        /// </summary>
        public static int GetPostponedPublicationDaysLeft(this UserTariffDto tariff)
            => (tariff?.DelayEndDate - DateTime.Today)?.Days + 1 ?? 0;

        /// <summary>
        /// Counts the days from EndDate to DelayEndDate plus 1, so a DelayEndDate 10 days after
        /// EndDate gives 11. If either date is null, the result is 0.
        /// </summary>
        public static int GetPostponedPublicationAndTariffDaysLeft(this UserTariffDto tariff)
            => (tariff?.DelayEndDate - tariff?.EndDate)?.Days + 1 ?? 0;
    }
}
