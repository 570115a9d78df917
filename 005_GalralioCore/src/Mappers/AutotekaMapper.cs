/*
 * Converts Autoteka request history items to DTOs that store UTC time, and back again. The reverse
 * direction also adds a label for the day the request was made.
 */
using System;
using Galralio.Core.Models;
using Galralio.Core.Models.Dto;

namespace Galralio.Core.Mappers
{
    public static class AutotekaMapper
    {
        public static AutotekaRequestDto Map(this AutotekaRequestHistoryItem model)
        {
            return new AutotekaRequestDto
            {
                Request = model.Request,
                RequestedAtUtc = model.RequestedAt.ToUniversalTime(),
            };
        }

        public static AutotekaRequestHistoryItem Map(this AutotekaRequestDto model)
        {
            // The label compares calendar dates in the device's local time. Today gives "Сегодня",
            // yesterday gives "Вчера", and any other day gives "Давно". So a request at 23:50
            // yesterday, viewed at 00:10, is labelled "Вчера".
            var localDateTime = model.RequestedAtUtc.ToLocalTime().DateTime;
            var now = DateTime.Now;
            var period = now.Date == localDateTime.Date
                ? "Сегодня"
                : now.AddDays(-1).Date == localDateTime.Date ? "Вчера" : "Давно";
            return new AutotekaRequestHistoryItem(
                model.Request,
                localDateTime,
                period
            );
        }
    }
}
