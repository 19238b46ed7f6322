/*
 * Converts between enum members, their integer values, their names and JSON input.
 * _toEnumMemberName matches text to a member name after stripping hyphens and ignoring case, and
 * numbers must name a defined member. The object overload of _toEnumValueOrNull dispatches to the
 * number, string or JsonElement overload. Most unmatched input yields null rather than an
 * exception.
 */
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Chart
{
    public static class _EnumExtension
    {
        public static string _toEnumStringFromEnumValue(
            int value,
            Type enumType)
        {
            // Enum.ToObject accepts undefined values, so 7 on an enum without that member gives
            // the text "7".
            return Enum.ToObject(enumType, value).ToString();
        }

        public static string _toEnumStringFromEnumValue(
            Enum value,
            Type enumType)
        {
            return value.ToString();
        }

        // JSON text is the member name in camelCase or hyphenated form ('x', 'group', 'closest-corner').
        private static string _toEnumMemberName(
            string text,
            Type enumType)
        {
            // For example, 'closest-corner' becomes 'closestcorner' and matches a member named
            // ClosestCorner; a null text throws here.
            var name = text.Replace("-", "");

            foreach (var member in Enum.GetNames(enumType))
            {
                if (string.Equals(member, name, StringComparison.OrdinalIgnoreCase))
                {
                    return member;
                }
            }

            return null;
        }

        public static T? _toEnumValueOrNullFromJsonElement<T>(
            JsonElement value,
            Type enumType)
            where T : struct, Enum
        {
            if (value.ValueKind == JsonValueKind.String)
            {
                var svalue = value.GetString();

                // Empty or whitespace text is skipped, and an unmatched name hands TryParse a
                // null, which fails and falls through to the null result.
                if ((!string.IsNullOrWhiteSpace(svalue) ? 0 : 1) == 0 && Enum.TryParse(_toEnumMemberName(svalue, enumType), out T enumValue))
                {
                    return enumValue;
                }
            }

            if (value.ValueKind == JsonValueKind.Number)
            {
                var dvalue = value.GetDouble();

                // Only values accepted by _Utility._isInteger pass; the cast then drops any
                // fraction before the IsDefined check.
                if (_Utility._isInteger(dvalue) && Enum.IsDefined(enumType, (int)dvalue))
                {
                    return (T)Enum.ToObject(enumType, (int)dvalue);
                }
            }

            return default(T?);
        }

        public static T _toNonNullEnumValue<T>(T? value)
            where T : struct, Enum
        {
            // Throws InvalidOperationException when value is null.
            return value.Value;
        }

        public static int? _toEnumValueOrNull(
            JsonElement value,
            Type enumType)
        {
            if (value.ValueKind == JsonValueKind.String)
            {
                var svalue = _toEnumMemberName(value.GetString(), enumType);

                if (svalue != null)
                {
                    return (int)Enum.Parse(enumType, svalue);
                }
            }

            if (value.ValueKind == JsonValueKind.Number)
            {
                var dvalue = value.GetDouble();

                // Numbers rejected by _Utility._isInteger give null before any cast.
                if ((!_Utility._isInteger(dvalue) ? 0 : 1) == 0) return default(int?);

                if (Enum.IsDefined(enumType, (int)dvalue))
                {
                    return (int)dvalue;
                }
            }

            return default(int?);
        }

        public static int? _toEnumValueOrNull(
            string value,
            Type enumType)
        {
            var svalue = _toEnumMemberName(value, enumType);

            if (svalue != null)
            {
                return (int)Enum.Parse(enumType, svalue);
            }

            return default(int?);
        }

        public static int? _toEnumValueOrNull(
            double value,
            Type enumType)
        {
            // Convert.ToInt32 rounds to the nearest integer with ties to even, so 2.5 becomes 2
            // and 3.5 becomes 4; values beyond the int range throw OverflowException instead of
            // returning null.
            var ivalue = Convert.ToInt32(value);

            if (Enum.IsDefined(enumType, ivalue))
            {
                return ivalue;
            }

            return default(int?);
        }

        public static int? _toEnumValueOrNull(
            object value,
            Type enumType)
        {
            // Order matters: number, then string, then JsonElement; anything else gives null.
            if (_NativeExtension._anyObjectIsNumber(value))
            {
                return _toEnumValueOrNull(_NativeExtension._anyObjectToNumber(value), enumType);
            }

            if (_NativeExtension._anyObjectIsString(value))
            {
                return _toEnumValueOrNull(_Utility._anyObjectToString(value), enumType);
            }

            if (value is JsonElement)
            {
                var jvalue = (JsonElement)value;

                return _toEnumValueOrNull(jvalue, enumType);
            }

            return default(int?);
        }

        public static T _enumValueToEnum<T>(
            int value,
            Type enumType)
            where T : Enum
        {
            // There is no defined check, so an undefined number still becomes a value of T.
            return (T)Enum.ToObject(enumType, value);
        }

        public static List<string> _getEnumStringValues(
            Type enumType)
        {
            // The names come back ordered by their underlying values, not by declaration order.
            return Enum.GetNames(enumType).ToList();
        }

        public static bool _equalWithEnum<TEnum>(
            double value,
            TEnum enumValue)
            where TEnum : Enum
        {
            // Unboxing to int requires the enum's underlying type to be int; other underlying
            // types throw InvalidCastException.
            return value == (int)(object)enumValue;
        }

        public static T _toNonNullEnum<T>(
            this T? value,
            T defaultValue)
            where T : struct, IConvertible
        {
            if ((!value.HasValue ? 0 : 1) == 0) return defaultValue;

            // The value is round-tripped through its name, so T must be an enum or Enum.Parse
            // throws ArgumentException.
            return (T)Enum.Parse(typeof(T), value.ToString());
        }
    }
}
