/*
 * Cleans and formats phone numbers that have a country code of 7 and ten national digits.
 * GetCleanNumberWithoutCountryCode is the core: it drops a leading "+7", or a leading 7 or 8 when
 * the input is exactly 11 characters, and keeps only the digits. PhoneNumberFilled,
 * GetClearNumberWithoutCountryCode and FormatPhoneNumber build on it, and PhoneToMask writes the
 * digits into the 'X' slots of a mask such as DefaultPhoneMask. GetClearNumber and
 * GetCleanNumberWithCountryCode instead keep every digit, country code included.
 */
using System;
using System.Linq;
using System.Text;

namespace Galralio.Core.Common.Utils
{
    /// <summary>
    /// Код идентичен проекту dorvira, используется для корректной работы классификатора
    /// </summary>
    public static class PhoneUtils
    {
        public static string GetClearNumberWithoutCountryCode(this string phone)
        {
            // Anything without exactly ten national digits becomes an empty string.
            if (!PhoneNumberFilled(phone))
                return string.Empty;

            return GetCleanNumberWithoutCountryCode(phone);
        }
        
        /// <summary>
        /// Проверяет, валиден ли номер телефона. Так требует бекенд.
        /// </summary>
        /// <param name="number">Номер телефона.</param>
        /// <param name="numberMasked">Телефонный номер с маской. Измененное свойство номера телефона.</param>
        /// <param name="fullMask">Полная маска в формате X-X-X-X-X</param>
        public static bool NumberIsValid(string number, string numberMasked = null, string fullMask = null)
        {
            if (string.IsNullOrWhiteSpace(number))
            {
                return false;
            }

            // потому что классификатору нужно отдать именно 10 цифр, содержащихся в маске!
            if (!string.IsNullOrWhiteSpace(numberMasked) && !string.IsNullOrWhiteSpace(fullMask))
            {
                // With both mask values given, only the masked text's length is compared to the
                // mask's length and number is ignored; the default mask needs 16 characters.
                return numberMasked.Length >= fullMask.Length;
            }

            // Without masks, any ten characters pass, digits or not.
            return number.Length >= 10;
        }
        
        public static string FormatPhoneNumber(string text, string mask = null, char? maskChar = null)
        {
            if (string.IsNullOrEmpty(text))
                return text;

            var phoneMask = mask ?? DefaultPhoneMask;

            var clearNumber = GetCleanNumberWithoutCountryCode(text);
            var maskCharsCount = phoneMask.Count(o => o == (maskChar ?? MaskChar));
            // Example: "8 (912) 345-67-89" is not 11 characters, so nothing is stripped and the
            // digits are "89123456789"; that is 11, more than the 10 X slots, so the leading 8 is
            // dropped and the result is "+7 912 345 67 89".
            if (clearNumber.Length > 1 && clearNumber.Length > maskCharsCount)
            {
                if (clearNumber.StartsWith('7') || clearNumber.StartsWith('8'))
                    clearNumber = clearNumber[1..];
            }

            return PhoneToMask(clearNumber, phoneMask, maskChar ?? MaskChar) ?? string.Empty;
        }

        /// <summary>
        /// Номер заполнили или нет
        /// </summary>
        /// <param name="phoneNumber"></param>
        /// <returns></returns>
        public static bool PhoneNumberFilled(string phoneNumber)
        {
            // Requires exactly ten digits after the country code is removed.
            return !string.IsNullOrEmpty(phoneNumber) && phoneNumber != "+7" &&
                   GetCleanNumberWithoutCountryCode(phoneNumber).Length == 10;
        }
        
        public static string GetClearNumber(string text) => GetClearNumberStatic(text);

        public static string GetCleanNumberWithoutCountryCode(string phone)
        {
            var num = phone;
            var countryCode = 0;
            // The 11-length check counts every character, so "89123456789" loses its 8 but a
            // spaced "8 912 345 67 89" keeps it and yields 11 digits.
            if (phone.StartsWith("+7"))
            {
                countryCode = "+7".Length;
            }else if (phone.Length == 11)
            {
                if (phone.StartsWith("7") || phone.StartsWith("8"))
                {
                    countryCode = 1;
                }
            }

            // The range slice skips the code characters before non-digits are filtered out.
            return new string(num[countryCode..].Where(char.IsDigit).ToArray());
        }

        public static string GetCleanNumberWithCountryCode(string phone)
        {
            if (string.IsNullOrEmpty(phone)) return string.Empty;

            var dis = GetClearNumberStatic(phone);

            // A "+" is restored only when the input began with one.
            if (!phone.StartsWith("+"))
                return dis;

            return "+" + dis;
        }

        private static string GetClearNumberStatic(string text)
        {
            // Null input gives an empty string.
            var d = text?.Where(char.IsDigit).ToArray();

            return d != null && d.Any() ? new string(d) : string.Empty;
        }
        
        public static string PhoneToMask(string clearNumber, string fullMask) => PhoneToMask(clearNumber, fullMask, MaskChar);

        private static string PhoneToMask(string clearNumber, string fullMask, char maskChar)
        {
            var mask = fullMask;
            // Returns null for blank input; FormatPhoneNumber turns that into an empty string.
            if (string.IsNullOrWhiteSpace(clearNumber))
                return null;
            var phone = clearNumber;
            var maskedPhone = new StringBuilder();
            var phoneIndex = 0;
            for (int i = 0; i < mask.Length; i++)
            {
                // Stops once the digits run out, so "912" with the default mask gives "+7 912";
                // literal mask characters, including the 7, are copied without using up a digit.
                if (phoneIndex >= phone.Length)
                    break;

                var symbol = mask[i];
                if (symbol == maskChar)
                {
                    var currentSymbol = phone[phoneIndex++];
                    maskedPhone.Append(currentSymbol);
                }
                else maskedPhone.Append(symbol);
            }

            // Trailing spaces from the mask are trimmed.
            return maskedPhone.ToString().TrimEnd(' ');
        }

        /// <summary>
        /// Marks a digit slot in a mask.
        /// </summary>
        public const char MaskChar = 'X';
        public const string DefaultPhoneMask = "+7 XXX XXX XX XX";
    }
}
