/*
 * Extension helpers that turn a nullable checks balance into a yes/no answer or a zero-default
 * amount, decide whether a report can be viewed from its status, and thin out a request history.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Galralio.Core.Enums;
using Galralio.Core.Models;
using Galralio.Core.Models.Dto.Account;
using Galralio.Core.Models.Dto.Check;

namespace Galralio.Core.Extensions
{
    public static class AutotekaExtension
    {
        public static bool HasEnoughChecks(this ChecksBalanceInfoDto? info, AutotekaCheckType checkType)
        {
            if (info is null) return false;

            // Only Lite and Full are mapped. When info is present, any other check type throws
            // NotSupportedException rather than returning false.
            var checksCount = checkType switch
            {
                AutotekaCheckType.Lite => info.Value.LiteChecksCount,
                AutotekaCheckType.Full => info.Value.FullChecksCount,
                _ => throw new NotSupportedException(checkType.ToString())
            };

            return checksCount > 0;
        }

        public static decimal Balance(this ChecksBalanceInfoDto? info) => info?.Balance ?? 0.0m;

        public static bool ReportReadyForView(this CheckStatus checkStatus) => checkStatus is CheckStatus.Done or CheckStatus.Success;

        /// <summary>
        /// A null report gives false, because the null-conditional yields null and null is not
        /// true.
        /// </summary>
        public static bool ReportReadyForView(this AutotekaHistoryItemDto report) => report?.Status.ReportReadyForView() is true;

        public static IEnumerable<AutotekaRequestDto> FilterRequestHistory(this IEnumerable<AutotekaRequestDto> requestHistoryDto)
        {
            // Keeps at most the first 30 entries, then one entry per Request and calendar day of
            // RequestedAtUtc, taking the earliest in input order. For example, two entries for the
            // same Request at 09:00 and 18:00 on one day collapse to whichever comes first.
            requestHistoryDto = requestHistoryDto
                .Take(30)
                .GroupBy(o => new { o.Request, o.RequestedAtUtc.Date })
                .Select(o => o.First())
                .ToList();

            return requestHistoryDto;
        }
    }
}
