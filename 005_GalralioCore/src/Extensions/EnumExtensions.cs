using System;
using System.Collections.Generic;
using System.Linq;
using Galralio.Core.Common.Attributes;
using Galralio.Core.Enums;
using Galralio.Core.Models.Dto;

namespace Galralio.Core.Extensions
{
    public static class EnumExtensions
    {
        public static string ToLocalizedString(this Enum value) =>
            value.GetAttributes<Localization>()?.LangKey;
        
        /// <summary>
        /// Builds one DTO for each declared member, pairing the value with its localized text,
        /// which may be null when the attribute is absent.
        /// </summary>
        public static IEnumerable<BaseDto<TEnumType>> LocalizedEnumValues<TEnumType>()
            where TEnumType : Enum =>
            EnumerateValues<TEnumType>()
                .Select(a => new BaseDto<TEnumType>(a, a.ToLocalizedString()));

        public static TEnumType FromLocalizedString<TEnumType>(this string localizedString) where TEnumType : Enum
        {
            // Blank input throws before lookup; an unmatched string throws KeyNotFoundException
            // from ParseToEnum.
            if (localizedString.IsNullOrWhiteSpace()) throw new NullReferenceException("localizedString can't be null");
            return localizedString.ParseToEnum<TEnumType>(TypeAttributeEnum.Localization);
        }
        
        /// <summary>
        /// Checks whether the enum member is marked as obsolete.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>Whether the enum Member has an ObsoleteAttribute or not.</returns>
        public static bool IsObsolete(this Enum value)
        {
            if (value == null) return false;
        
            // Reflection looks up the field by the member name. A value with no declared member,
            // such as a combined flag, has no field to find.
            var obsoleteAttributes =
                (ObsoleteAttribute[]) value.GetType().GetField(value.ToString())
                ?.GetCustomAttributes(typeof(ObsoleteAttribute), false);
            return obsoleteAttributes != null && obsoleteAttributes.Length > 0;
        }

        public static IEnumerable<TEnumType> EnumerateValues<TEnumType>() where TEnumType : Enum => 
            Enum.GetValues(typeof(TEnumType)).Cast<TEnumType>();

        /// <summary>
        /// Получение значения из аттрибута enum-а
        /// </summary>
        /// <param name="value">enum</param>
        /// <param name="typeAttributeEnum">Атрибут, значение которого будет возращено</param>
        public static string GetValue(this Enum value, TypeAttributeEnum typeAttributeEnum = TypeAttributeEnum.StringValue) =>
            typeAttributeEnum switch
            {
                TypeAttributeEnum.StringValue => value.GetStringValue(),
                TypeAttributeEnum.Localization => value.ToLocalizedString(),
                _ => null
            };

        /// <summary>
        /// Тип атрибута, из которого берется строковое значение
        /// </summary>
        public enum TypeAttributeEnum
        {
            StringValue,
            Localization
        }

        /// <summary>
        /// Парсинг строки в enum
        /// </summary>
        /// <param name="stringValue">Строка</param>
        /// <param name="typeAttributeEnum">Способ трактования строки. Описание в <see cref="TypeAttributeEnum"/></param>
        /// <exception cref="KeyNotFoundException">Выбрасывается если не найдено соответствие</exception>
        public static TEnumType ParseToEnum<TEnumType>(this string stringValue, TypeAttributeEnum typeAttributeEnum = TypeAttributeEnum.StringValue)
            where TEnumType : Enum
        {
            if (stringValue.TryParseStringValueToEnum<TEnumType>(out var parsedValue, typeAttributeEnum)) return parsedValue;
            throw new KeyNotFoundException($"Not found '{stringValue}' in {typeof(TEnumType)}");
        }

        /// <summary>
        /// Парсинг collection строк в list enum-ов
        /// </summary>
        /// <param name="stringValueCollection">Collection строковых описаний</param>
        /// <param name="typeAttributeEnum">
        /// <see cref="TypeAttributeEnum.StringValue"/> - Название, которое было указанно в атрибуте типа <see cref="StringValueAttribute"/>
        ///  <see cref="TypeAttributeEnum.Localization"/> - Строковое (только пользовательское) представление enum-а
        /// </param>
        public static List<TEnumType> ParseToEnumList<TEnumType>(
            this IEnumerable<string> stringValueCollection,
            TypeAttributeEnum typeAttributeEnum = TypeAttributeEnum.StringValue)
            where TEnumType : Enum =>
            stringValueCollection
                .Select(item => item.ParseToEnum<TEnumType>(typeAttributeEnum))
                .ToList();

        /// <summary>
        /// Привести строку к enum
        /// </summary>
        /// <param name="stringValue">Строка</param>
        /// <param name="parsedValue">enum. Если приведение не удалось, то значение по умолчанию</param>
        /// <param name="typeAttributeEnum">
        /// <see cref="TypeAttributeEnum.StringValue"/> - <see cref="StringValueAttribute"/>
        /// <see cref="TypeAttributeEnum.Localization"/> - Пользовательское название 
        /// </param>
        public static bool TryParseStringValueToEnum<TEnumType>(
            this string stringValue,
            out TEnumType parsedValue,
            TypeAttributeEnum typeAttributeEnum = TypeAttributeEnum.StringValue)
            where TEnumType : Enum
        {
            if(stringValue == null) throw new ArgumentNullException(nameof(stringValue), "Input string may not be null.");

            // Matching ignores case because both sides are lowered with the current culture. The
            // first member whose attribute text matches wins, so duplicate attribute texts resolve
            // to the earlier declared member.
            stringValue = stringValue.ToLower();
            
            foreach (var enumValue in EnumerateValues<TEnumType>())
            {
                // Members without the requested attribute give null and are skipped.
                if (enumValue.GetValue(typeAttributeEnum)?.ToLower() != stringValue) continue;
                parsedValue = enumValue;
                return true;
            }
            parsedValue = default(TEnumType);
            return false;
        }

        private static string GetStringValue(this Enum value) =>
            value.GetAttributes<StringValueAttribute>()?.Value;
    }
}
