/*
 * Formats numbers for display: prices with the ruble sign, millions and thousands, counts,
 * mileage, percentages, time zones and Russian word forms chosen by number. It also rounds to
 * multiples of five and maps ints to enums. The nullable price overloads funnel into ToPrice(int),
 * which applies the digit cap, the sign and the currency suffix. Most output uses the current
 * culture's number format, while ToValueString for double and decimal uses the invariant culture.
 */
using System;
using System.Globalization;
using System.Text;
using Galralio.Core.Common;
using Galralio.Core.Common.Attributes;
using Galralio.Core.Enums;

namespace Galralio.Core.Extensions
{
    public static class IntExtensions
    {
        public static int[] ToArray(this int value) => new[] { value };
        
        public static int[] ToArray(this int? value) => value == null ? null : new [] { value.Value };
        
        /// <summary>
        /// Unlike ToArray(int?), a null value gives an empty array instead of null.
        /// </summary>
        public static int[] VerifyToArray(this int? value) => value == null ? Array.Empty<int>() : new [] { value.Value };

        public static int[] ToArray(this long? value) => value == null ? null : new [] { (int)value.Value };
        
        public static string ToPriceWithPlaceholder(this int? val, string nullValuePlaceholder = "нет данных", bool returnZero = false, SignOptions sign = SignOptions.None, bool addCurrencySymbol = true)
        {
            if (val == null)
            {
                return nullValuePlaceholder;
            }

            // The placeholder also appears for zero when returnZero is false, because ToPrice
            // returns null in that case.
            return val.ToPrice(returnZero, sign, addCurrencySymbol) ?? nullValuePlaceholder;
        }

        public static string ToPrice(this int? val, bool returnZero = false, SignOptions sign = SignOptions.None, bool addCurrencySymbol = true)
        {
            // Null gives null, and so does zero unless returnZero is set.
            if (val != null && (val != 0 || returnZero))
            {
                return val.Value.ToPrice(sign, addCurrencySymbol);
            }

            return null;
        }
        
        public static string ToPrice(this long? val, bool returnZero = false, SignOptions sign = SignOptions.None, bool addCurrencySymbol = true)
        {
            if (val != null && (val != 0 || returnZero))
            {
                // Values at or above int.MaxValue give null instead of being formatted.
                return val >= int.MaxValue 
                    ? null 
                    : ((int)val.Value).ToPrice(sign, addCurrencySymbol);
            }

            return null;
        }
        
        /// <summary>
        /// Rounds up before the int conversion, so 199.2 becomes 200.
        /// </summary>
        public static string ToPrice(this decimal? val, bool returnZero = false, SignOptions sign = SignOptions.None, bool addCurrencySymbol = true) =>
            (val.HasValue ? (int) Math.Ceiling(val.Value) : default(int?)).ToPrice(returnZero, sign, addCurrencySymbol: addCurrencySymbol);

        public static string ToPrice(
            this int val, SignOptions sign = SignOptions.None, bool addCurrencySymbol = true, int maxDigits = default)
        {
            // The cap only lowers large values: with maxDigits 3, 12345 becomes 999, and negative
            // values pass unchanged.
            if (maxDigits > 0) val = Math.Min(val, (int) Math.Pow(10, maxDigits) - 1);

            // Math.Abs throws OverflowException for int.MinValue, so that value is replaced before
            // the absolute value is taken.
            if (val == int.MinValue) val = int.MaxValue;
            
            var result = $@"{Math.Abs(val):N0}";

            if (addCurrencySymbol)
                result += "\u00A0₽";

            // The number is always formatted without a sign. Both adds "+" to positives, and any
            // option other than None adds "-" to negatives, so -1500 gives "-1,500 ₽" in a culture
            // that uses a comma as the group separator.
            if (sign == SignOptions.Both && val > 0)
                return $"+{result}";

            if (sign != SignOptions.None && val < 0)
                return $"-{result}";

            return result;
        }

        /// <summary>
        /// Форматирует decimal в строку в формате стоимости (200 000 ₽). 
        /// </summary>
        /// <param name="val">Стоимость в целочисленном формате</param>
        /// <param name="addSign">Если параметр установлен, цена будет иметь знак в соответствии со значением (200 000 ₽ для положительного и -200 000 ₽ для отрицательного). Знак "+" не отображается даже если addSign установлен в True. По умолчанию false (200 000 ₽)</param>
        /// <returns>Строка в формате стоимости (200 000 ₽)</returns>
        public static string ToPrice(this decimal val, bool addSign = false, bool addCurrencySymbol = true)
        {
            var result = $@"{Math.Abs(val):N0}";
            if (addCurrencySymbol)
                result += " ₽";
            if (addSign && val < decimal.Zero) return $@"-{result}";
            return result;
        }
        
        /// <summary>
        /// Форматирует int? в строку в формате млн. p. (200.000 млн. p.). 
        /// </summary>
        /// <param name="value">Стоимость в целочисленном формате</param>
        public static string ToMillionPrice(this int? value)
        {
            if (!value.HasValue)
            {
                return string.Empty;
            }
            // 2500000 divided by one million gives 2.5, which F1 formats as "2.5" using the
            // current culture.
            var priceInMillion = value / 1000000d; 
            var formattedPrice = priceInMillion.Value.ToString("F1");

            return $"{formattedPrice}\u00A0млн\u00A0₽";
        }

        public static string ToThousandPrice(this int? value, bool isZeroAvailable = false) =>
            value.HasValue && (value.Value != 0 || isZeroAvailable) 
                ? value.Value.ToThousandPrice()
                : null;

        public static string ToThousandPrice(this int value)
        {
            var val = value / 1000d;
            string result;
            // Under 1 thousand, the raw value is shown in rubles (800 gives "800 р."). From one
            // million up, the value is shown in millions (2500000 gives "2.5 млн.р."). Anything in
            // between is shown in thousands (1500 gives "1.5 т.р."). The double text follows the
            // current culture.
            switch (Math.Abs(val))
            {
                case < 1:
                    result = $"{value} р.";
                    break;
                case >= 1000:
                    result = $"{val / 1000d} млн.р.";
                    break;
                default:
                    result = $"{val} т.р.";
                    break;
            }
        
            return result;
        }

        public static string ToPercent(this decimal val) => val.ToString("N1") + "%";
        
        public static string ToPercent(this int? val) => val.ToValueString("%");
        
        public static string ToCount(this int? val) => val.ToValueString("шт");
        
        public static string ToCount(this int val) => val.ToValueString("шт");
        
        public static string ToMileage(this int val) => val.ToValueString("км");

        public static string ToMileage(this int? val) => val.ToValueString("км");
        
        /// <summary>
        /// A null value is formatted as 0, so a null percent gives "0 %".
        /// </summary>
        public static string ToValueString(this int? val, string valType) =>
            $"{val ?? default:N0} {valType}";
        
        public static string ToValueString(this int val, string valType = null) =>
            string.IsNullOrEmpty(valType) ? $"{val:N0}" : $"{val:N0} {valType}";

        public static string ToMileageFormat(this int val) =>
            val.ToString("#,0", Constants.Mileage.numberFormatInfo);
        
        /// <summary>
        /// A null value stays null; the digit grouping comes from the NumberFormatInfo held in
        /// Constants.Mileage.
        /// </summary>
        public static string ToMileageFormat(this int? val) =>
            val?.ToString("#,0", Constants.Mileage.numberFormatInfo);
        
        public static string ToValueString(this double val) =>
            val.ToString("0.0", CultureInfo.InvariantCulture);
        
        public static string ToValueString(this decimal? val) =>
            val == null ? string.Empty : $"{val.Value.ToValueString()}";
        
        public static string ToValueString(this decimal val) =>
            val.ToString("0.0", CultureInfo.InvariantCulture);

        public static string ToGMT(this int timeZone)
        {
            // The offset is shifted by Constants.timeZoneDiff. Only positive results get an
            // explicit "+", negatives carry their own minus, and zero prints as "GMT0".
            var timeZoneRes = timeZone + Constants.timeZoneDiff;
            StringBuilder timeZoneResBuilder = new StringBuilder();
            return timeZoneResBuilder.Append("GMT").
                Append(timeZoneRes > 0 ? "+" : "").
                Append(timeZoneRes).ToString();
        }

        public static int DivideByThousand(this int val) => val / 1000;
        
        /// <summary>
        /// Math.Floor rounds toward negative infinity, so 12 gives 10 and -3 gives -5;
        /// CeilingByFive turns 12 into 15.
        /// </summary>
        public static int FloorByFive(this double val) => (int) Math.Floor(val / 5d) * 5;
        public static int FloorByFive(this int val) => ((double) val).FloorByFive();
        public static int CeilingByFive(this double val) => (int) Math.Ceiling(val / 5d) * 5;
        public static long ToLong(this int val) => val;

        public static int CeilingByFive(this int val) => ((double) val).CeilingByFive();
        
        public static string ToDeclension(this int value, DeclensionsEnum declension)
        {
            int GenerateDeclension(int number)
            {
                // Index is the last digit (4 and up share slot 5): 1 gives Singular, 2 to 4 give
                // Paucal, and 0 or 5 to 9 give Plural. Numbers ending in 11 to 14 map to Plural
                // through the %100 test. Negative inputs use the absolute value of the remainder.
                int[] modDeclension = {2, 0, 1, 1, 1, 2};
                var lastTwo = Math.Abs(number % 100);
                return lastTwo is > 4 and < 20
                    ? 2
                    : modDeclension[lastTwo % 10 < 5 ? lastTwo % 10 : 5];
            }

            var attribute = declension.GetAttributes<DeclensionsAttribute>();

            // GenerateDeclension returns 0, 1 or 2 for Singular, Paucal or Plural: 21 ends in 1
            // and gives Singular, 112 ends in 12 and gives Plural.
            return GenerateDeclension(value) switch
            {
                0 => attribute.Singular,
                1 => attribute.Paucal,
                2 => attribute.Plural,
                _ => attribute.Singular
            };
        }

        public static string ToDeclensionWithValue(this int value, DeclensionsEnum declension) => $"{value} {value.ToDeclension(declension)}";
            
        
        public static string ToDaysDeclension(this int? value, string nullVal = "—") =>
            value == null ? nullVal : value.Value.ToDaysDeclension();

        public static string ToDaysDeclension(this int value) =>
            $"{value} {value.ToDeclension(DeclensionsEnum.Days)}";
            
        public static string ToFiltersDeclension(this int value) =>
            $"{value} {value.ToDeclension(DeclensionsEnum.Filters)}";

        public static T? ToEnum<T>(this int value) where T: struct
        {
            var type = typeof(T);
    
            if (!type.IsEnum)
            {
                throw new ArgumentException($"{type} is not an enum.");
            }

            // Throws for a non-enum T. An int that matches no member of T gives null instead of an
            // undefined enum value.
            return type.IsEnumDefined(value) ? (T?) Enum.ToObject(type, value) : default;
        }

        /// <summary>
        /// Maps 1 to 4 to transmission codes; null and any other number give an empty string.
        /// </summary>
        public static string ToTransmissionStr(this int? val) =>
            val switch
            {
                1 => "AT",
                2 => "MT",
                3 => "CVT",
                4 => "AMT",
                _ => string.Empty,
            };
    }
}
