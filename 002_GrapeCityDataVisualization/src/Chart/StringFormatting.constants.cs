// Names that _StringFormatting reads and no file declares.
// _DefaultFormat: the formats format() falls back to for a number given without a format. No
// separate integer or double format stands anywhere; the only default number format the code shows is
// the one defaultFormat(DataType.Number) returns, so both read it.
// __StringsFormatting: the other query name that queryInterface answers to. Its value is not part of
// this build and nothing shows it (callers query "IStringFormatting"), so it is null and matches no name;
// nothing here decodes or guesses it.
// _StringFormatType: the unit that a format option's type names (IFormatOption.type, from the JSON);
// format() divides a millisecond value by that unit. The values are the units' names.
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    internal static class _DefaultFormat
    {
        public static string _integer => new _StringFormatting().defaultFormat(DataType.Number, false);

        public static string _double => new _StringFormatting().defaultFormat(DataType.Number, false);
    }

    internal static class __StringsFormatting
    {
        public const string type = null;
    }

    internal static class _StringFormatType
    {
        public const string _Second = "second";
        public const string _Minute = "minute";
        public const string _Hour = "hour";
        public const string _Day = "day";
        public const string _Month = "month";
        public const string _Year = "year";
        public const string _5Years = "5years";
        public const string _10Years = "10years";
        public const string _50Years = "50years";
    }
}
