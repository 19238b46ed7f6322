/*
 * Parses date strings either with a general parser or against a list of formats. Without formats,
 * _Utility._parseDate is used. With formats, a date parser is obtained once from the default date
 * parser builder collection, and each non-blank format is tried in order until one yields a valid
 * date.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _DateStringParser : IDateStringParser
    {
        private readonly List<string> _formats;
        private readonly PluginCollection _pluginCollection;

        /// <summary>
        /// The shared instance has no formats, so it always takes the _Utility._parseDate path.
        /// </summary>
        public static readonly _DateStringParser _dateStringParser =
            new _DateStringParser(null);

        public _DateStringParser(List<string> formats = null, PluginCollection pluginCollection = null)
        {
            _formats = formats;
            _pluginCollection = pluginCollection;
        }

        private static readonly object lockObject = new object();

        private IDateParser _format = null;

        private IDateParser _getFormat()
        {
            // The lock object is static, so all instances serialize through it while resolving
            // their own parser.
            lock (lockObject)
            {
                if (_format == null)
                {
                    // No plugin options are passed; the parser comes from the builders and the
                    // optional plugin collection alone.
                    var configOptions = new System.Collections.Generic.List<Options.IConfigPluginOption>();
                    _format = _BuildInDateParserBuilderCollection._defaultBuildInDateParserBuilders()._dateParser(_BuildInDateParserBuilderCollection._pluginType, configOptions, _pluginCollection);
                }

                return _format;
            }
        }

        public Date _parseDate(string value)
        {
            if (value != null && Functions.TypeOf(value) == "String")
            {
                if (_formats == null)
                {
                    var date = _Utility._parseDate(value);
                    return date != null ? new Date(date) : null;
                }

                // The field is read first without the lock; _getFormat is called only while it is
                // still null, and it checks again under the lock.
                var format = _format;
                if (format == null)
                {
                    format = _getFormat();
                }

                if (format != null)
                {
                    // Null, empty and whitespace-only formats are skipped.
                    foreach (var dateFormat in _formats.filter(a => a != null && a.trim().Length>0))
                    {
                        var date = format.parse(value, dateFormat);
                        // A result whose valueOf is NaN counts as a failed parse, so the next
                        // format is tried; null is returned when none succeed.
                        if (date != null && !Functions.isNaN(date.valueOf()))
                        {
                            return date;
                        }
                    }
                }
            }

            return null;
        }
    }
}
