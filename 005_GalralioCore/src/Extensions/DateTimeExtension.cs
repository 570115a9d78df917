/*
 * Formats DateTime values as time, day, month and year text, and converts them to Unix seconds or
 * local time. ComposeDateTimeString takes its month name from GetStringForMonth, which can use a
 * supplied culture, and FormatDateTime builds on FormatDateTimeToDayMonthYear. The other ToString
 * calls use the current culture.
 */
using System;
using System.Globalization;

namespace Galralio.Core.Extensions;

public static class DateTimeExtension
{
    /// <summary>
    /// Subtraction ignores Kind, so val's ticks are read as if UTC. The cast truncates fractional
    /// seconds toward zero.
    /// </summary>
    public static long ToUnixTimeSeconds(this DateTime val) =>
        (long)(val - DateTime.UnixEpoch).TotalSeconds;

    public static string ComposeDateTimeString(this DateTime date, bool addYear = false,
        bool useGenitive = false, CultureInfo? cultureInfo = null)
    {
        var month = date.Month.GetStringForMonth(useGenitive, cultureInfo);

        var time = date.ToString("HH:mm");
        return !addYear ? $"{time} {date.Day} {month}" : $"{time} {date.Day} {month} {date.Year}";
    }

    public static string GetStringForMonth(this int monthNumber, bool useGenitive = false,
        CultureInfo? cultureInfo = null)
    {
        var dateTimeFormatInfo = cultureInfo?.DateTimeFormat ?? CultureInfo.CurrentCulture.DateTimeFormat;

        if (!useGenitive)
            return dateTimeFormatInfo.GetMonthName(monthNumber);

        // Genitive names are indexed from zero, so monthNumber must be 1–12 here.
        return dateTimeFormatInfo.MonthGenitiveNames[monthNumber - 1];
    }

    public static string FormatDateTime(this DateTime dateTime)
    {
        var time = dateTime.ToString("HH:mm");
        var dayMonth = FormatDateTimeToDayMonthYear(dateTime);
        return time + " " + dayMonth;
    }

    public static string FormatDateTimeToDayMonthYear(this DateTime dateTime, bool addYear = false)
    {
        // Keeps the two-digit day, a space and the first three letters of the month. Formatted
        // text shorter than six characters makes the slice throw.
        var date = dateTime.ToString("dd MMMM")[..6];
        if (!addYear) return date;
        var year = dateTime.ToString("yyyy");
        return date + " " + year;
    }

    public static string FormatDateTimeToDayFullMonthYear(this DateTime dateTime) => dateTime.ToString("dd MMMM yyyy");

    public static string FormatDate(this DateTimeOffset? o)
    {
        return o is not null
            ? $"{o.Value:dd MMMM yyyy} г."
            : string.Empty;
    }

    public static string FormatDateWithShortMonth(this DateTime date)
    {
        var day = $"{date.Day}";
        var month = date.ToString("MMMM")[..3];
        var year = $"{date.Year}";

        return day + " " + month + " " + year + " г.";
    }

    public static DateTime BackendTimeToLocalTime(this DateTime dateTime)
    {
        var newDateTime = dateTime;
        // ToLocalTime converts a value of unspecified Kind as if it were UTC. If the conversion
        // throws, the input is returned unchanged.
        try
        {
            newDateTime = dateTime.ToLocalTime();
        }
        catch (Exception)
        {
            //ignored
        }

        return newDateTime;
    }
}
