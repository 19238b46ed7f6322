/*
 * Clones format options and builds data options. Cloning uses the source's own clone() when it has
 * one; otherwise it builds a new _FormatOption carrying over the raw JSON, type, value and
 * strict-mode flag.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _FormatOptionCloneMarker : ICloneMaker<IFormatOption>
    {
        public static readonly _FormatOptionCloneMarker _formatOptionCloneMarker = new _FormatOptionCloneMarker();

        public IFormatOption _cloneOf(IFormatOption other)
        {
            if (other is ICloneable<IFormatOption>)
                return ((ICloneable<IFormatOption>) other).clone();
            // Strict mode stays null unless the source implements IOptionStrictMode.
            bool? p = other is IOptionStrictMode ? ((IOptionStrictMode) other)._strictMode : null;
            var des = new _FormatOption(null, p)
            {
                _option = other.option(),
                type = other.type,
                value = other.value
            };

            return des;
        }
    }

    public class _OptionFactory
    {
        public static IDataOption _buildEmptyDataOption()
        {
            // No JSON backs this option, and dateFormats starts as an empty list rather than null.
            return new _DataOption(null, null)
            {
                dateFormats = new List<string>()
            };
        }

        public static IDataOption _buildDataOption(JsonElement json)
        {
            return new _DataOption(json, null);
        }
    }
}
