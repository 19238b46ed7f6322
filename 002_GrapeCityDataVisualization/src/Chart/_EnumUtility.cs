/*
 * Converts chart option enums to their string forms, and reads a FontWeight from JSON, by passing
 * each value or JSON element plus the enum's Type to _EnumExtension. Every method here is a
 * single-call wrapper that fixes which enum type is used.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Chart
{
    public class _EnumUtility
    {
        /// <summary>
        /// The return type is nullable, so callers must handle a null FontWeight.
        /// </summary>
        public static FontWeight? _toFontWeightFromJsonElement(JsonElement json)
        {
            return _EnumExtension._toEnumValueOrNullFromJsonElement<FontWeight>(json, typeof(FontWeight));
        }
        /// <summary>
        /// Each wrapper passes the Type that matches its own parameter's enum.
        /// </summary>
        public static string _toStringFromAggregate(Aggregate value)
        {
            return _EnumExtension._toEnumStringFromEnumValue(value, typeof(Aggregate));
        }

        public static string _toStringFromValueOptionType(ValueOptionType value)
        {
            return _EnumExtension._toEnumStringFromEnumValue(value, typeof(ValueOptionType));
        }
        public static string _toStringFromGradientPositionKeyword(GradientPositionKeyword value)
        {
            return _EnumExtension._toEnumStringFromEnumValue(value, typeof(GradientPositionKeyword));
        }
        public static string _toStringFromDetailLevel(DetailLevel value)
        {
            return _EnumExtension._toEnumStringFromEnumValue(value, typeof(DetailLevel));
        }
        public static string _toStringFromFontWeight(FontWeight value)
        {
            return _EnumExtension._toEnumStringFromEnumValue(value, typeof(FontWeight));
        }
    }
}
