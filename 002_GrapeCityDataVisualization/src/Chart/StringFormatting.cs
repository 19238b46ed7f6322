/*
 * Formats data values as display text and supplies default format strings. A shared builder
 * collection, seeded with one _StringFormatting instance, hands out a formatter from the first
 * builder that produces one. _StringFormatting acts as both builder and formatter, returning
 * itself from build and from queryInterface. Numbers and dates go through _Globalize._format after
 * their format string is normalized and trimmed or defaulted; numbers can first be rescaled from
 * milliseconds to a larger time unit.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BuildInStringFormatBuilderCollection : _BuildInObjectCollection<IStringFormatBuilder>
    {
        public const string _pluginType = "StringFormat";
        private static _BuildInStringFormatBuilderCollection _instance = null;
        /// <summary>
        /// Synchronized makes the lazy creation of the single shared instance happen once across
        /// threads.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _BuildInStringFormatBuilderCollection _defaultBuildInstringFormatBuilders()
        {
            if(_instance == null)
            {
                _instance = new _BuildInStringFormatBuilderCollection(new List<IStringFormatBuilder>() { new _StringFormatting() }, _pluginType);
            }
            return _instance;
        }

        public _BuildInStringFormatBuilderCollection(List<IStringFormatBuilder> objects, string type) : base(objects, type)
        {

        }

        protected override IStringFormatBuilder _convert(IPlugin plugin)
        {
            if(plugin is IStringFormatBuilder)
            {
                return plugin as IStringFormatBuilder;
            }
            return null;
        }

        /// <summary>
        /// Returns the first non-null formatter in the order _objects yields builders; if none
        /// produces one, a RuntimeError with _ImpossibleException is thrown instead of returning
        /// null.
        /// </summary>
        public IStringFormatting _stringFormating(List<GrapeCity.DataVisualization.Options.IConfigPluginOption> options, PluginCollection pluginCollection = null)
        {
            foreach(_BuildInObjectInfo<IStringFormatBuilder> info in _objects(options, pluginCollection))
            {
                IStringFormatting stringFormatting = info.item.build();
                if(stringFormatting != null)
                {
                    return stringFormatting;
                }
            }
            throw new RuntimeError(ErrorCode._ImpossibleException);
        }
    }

    public class _StringFormatting : IStringFormatting, IStringFormatBuilder, IQueryInterface
    {
        public IStringFormatting build()
        {
            return this;
        }

        /// <summary>
        /// Only the two names checked here resolve, both to this object; any other name gives null.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            if(name == "IStringFormatting")
            {
                return this;
            }
            if(name == __StringsFormatting.type)
            {
                return this;
            }
            return null;
        }

        public string format(string format, DataValueType value, string type = null)
        {
            // Null values, NaN numbers and invalid dates all format to an empty string.
            if(value == null)
            {
                return "";
            }

            // Strings are returned as they are; the format string is not applied.
            if(_DataValueTypeUtility._isString(value))
            {
                return _DataValueTypeUtility._toString(value);
            }

            if(_DataValueTypeUtility._isNumber(value))
            {
                double numberValue = _DataValueTypeUtility._toNumber(value);
                if(Functions.isNaN(numberValue))
                {
                    return "";
                }

                if(format == null || format == "")
                {
                    // With no format, whole numbers get the integer default and others the double
                    // default, so 5 and 5.25 are formatted differently.
                    format = _Utility._isInteger(numberValue) ? _DefaultFormat._integer : _DefaultFormat._double;
                }
                else
                {
                    format = _EscapedCharacterStringUtility._normalize(format);
                    format = _EscapedCharacterStringUtility._trim(format);
                }
                numberValue = _convertToActualValue(numberValue, type);
                return _Globalize._format(numberValue, format);
            }
            else if(_DataValueTypeUtility._isDate(value))
            {
                Date dateValue = _DataValueTypeUtility._toDate(value);
                if(Functions.isNaN(dateValue.valueOf()))
                {
                    return "";
                }

                if(format != null)
                {
                    // Normalizing and trimming before the empty check means a format that trims to
                    // nothing still falls back to the date default.
                    format = _EscapedCharacterStringUtility._normalize(format);
                    format = _EscapedCharacterStringUtility._trim(format);
                }

                if(format == null || format == "")
                {
                    format = defaultFormat(DataType.Date);
                }
                    
                return _Globalize._format(dateValue, format);
            }

            // Values that are neither string, number nor date fall back to their own toString.
            return value.toString();
        }

        /// <summary>
        /// Gives "p2" for percentage numbers, "n" for other numbers, "G" for dates and null for
        /// other types; a null percentage counts as false.
        /// </summary>
        public string defaultFormat(DataType dataType, bool? percentage = false)
        {
            switch(dataType)
            {
                case DataType.Number:
                    if(percentage != null && percentage == true)
                    {
                        return "p2";
                    }
                    return "n";
                case DataType.Date:
                    return "G";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Treats the value as milliseconds and divides by the length of the named unit in
        /// milliseconds, e.g. 90000 with the minute type gives 90000 / 60000 = 1.5 and with the
        /// second type gives 90. A null or unmatched type returns the value unchanged.
        /// </summary>
        double _convertToActualValue(double value, string type)
        {
            if (type == _StringFormatType._Second)
            {
                return value / 1000.0;
            }
            else if (type == _StringFormatType._Minute)
            {
                return value / 60000.0;
            }
            else if (type == _StringFormatType._Hour)
            {
                return value / 3600000.0;
            }
            else if (type == _StringFormatType._Day)
            {
                return value / 86400000.0;
            }
            else if (type == _StringFormatType._Month)
            {
                return value / 2419200000.0;
            }
            else if (type == _StringFormatType._Year)
            {
                return value / 31536000000.0;
            }
            else if (type == _StringFormatType._5Years)
            {
                return value / 157680000000.0;
            }
            else if (type == _StringFormatType._10Years)
            {
                return value / 315360000000.0;
            }
            else if (type == _StringFormatType._50Years)
            {
                return value / 1576800000000.0;
            }
            else
            {
                return value;
            }
        }
    }
}
