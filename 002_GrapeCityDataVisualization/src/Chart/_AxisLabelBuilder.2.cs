/*
 * Produces axis label text from a data value through one lazily created shared builder. With a
 * string formatter, the axis view picks the label format from the value and its keys, and the axis
 * option's format type, if set, is passed on. Without a formatter, the value's own string is
 * returned, or null when there is no value.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace GrapeCity.DataVisualization.Chart
{
    public class _AxisLabelBuilder
    {
        private static _AxisLabelBuilder _defaultInstance;

        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _AxisLabelBuilder defaultAxisLabelBuilder()
        {
            if (_defaultInstance == null)
            {
                _defaultInstance = new _AxisLabelBuilder();
            }

            return _defaultInstance;
        }

        public string buildLabel(IAxisView axisView, IStringFormatting stringFormatting, Options.DataValueType value, List<Options.DataValueType> keys)
        {
            if (stringFormatting != null)
            {
                var formatOption = axisView._getDefinition()._option.format;
                var labelFormat = axisView._getLabelFormat(value, keys);
                return stringFormatting.format(labelFormat, value, formatOption?.type);
            }
            else if (value != null)
            {
                return value.toString();
            }
            return null;
        }
    }
}
