/*
 * Turns an axis value into label text, using the given string formatter when one is supplied and
 * the value's own string form otherwise.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace GrapeCity.DataVisualization.Chart {
  public class _AxisLabelBuilder {
    private static _AxisLabelBuilder? _defaultInstance;

    /// <summary>
    /// Lazily creates one shared instance; the synchronized attribute serializes callers, so
    /// concurrent first calls cannot build two instances.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public static _AxisLabelBuilder defaultAxisLabelBuilder() {
      if (_defaultInstance == null)
        _defaultInstance = new _AxisLabelBuilder();
      return _defaultInstance;
    }

    public string? buildLabel(IAxisView axisView, IStringFormatting? stringFormatting, DataValueType value, List<DataValueType> keys) {
      if (stringFormatting != null) {
        // The format type comes from the axis option's format when set, while the format string is
        // chosen by the axis view from the value and its keys.
        var formatOption = axisView._getDefinition()._option.format;
        string? format = axisView._getLabelFormat(value, keys);
        return stringFormatting.format(format, value, formatOption != null ? formatOption.type : null);
      }
      else if (value != null)
        return value.toString();
      // Reached only with no formatter and a null value.
      return null;
    }
  }
}
