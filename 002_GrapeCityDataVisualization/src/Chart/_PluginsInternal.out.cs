// Copies kept out of the build, moved unchanged from _PluginsInternal.cs: the built copies stand in other files.
using GrapeCity.DataVisualization.Options;
using System;
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
  /// <summary>
  /// Keeps the leading color ranges whose to values rise strictly, and cuts the list at the first
  /// entry that breaks this order.
  /// </summary>
  public class _ColorRangeOptionArrayValidator:_BaseValidator<System.Collections.Generic.List<GrapeCity.DataVisualization.Options.IColorRangeOption>>
  {
    public _ColorRangeOptionArrayValidator(bool strictMode = true) :base(strictMode)
    {
    }

    public override System.Collections.Generic.List<GrapeCity.DataVisualization.Options.IColorRangeOption> validate(System.Collections.Generic.List<GrapeCity.DataVisualization.Options.IColorRangeOption> rangeOptions,string propName,System.Object instance)
    {
      // Null or empty input is returned as it is, not as a new list.
      if (rangeOptions == null || rangeOptions.Count == 0)
        return rangeOptions;
      double? num3 = new double?();
      List<IColorRangeOption> colorRangeOptionList = new List<IColorRangeOption>();
      foreach (IColorRangeOption rangeOption in rangeOptions)
      {
        // A null entry, or an entry without a to value, ends the list quietly, with no error.
        if (rangeOption == null)
          break;
        JsonElement? nullable = rangeOption.option();
        System.Object jsonElement = nullable.HasValue ? (System.Object)nullable : rangeOption;
        double? to = rangeOption.to;
        if (!to.HasValue)
          break;
        if (num3.HasValue)
        {
          double? nullable1 = num3;
          double? nullable2 = rangeOption.to;
          // An equal or falling to value raises ErrorCode.L0 and ends the list. The error is
          // raised on the entry's raw JSON when it has one, and on the entry itself otherwise. For
          // to values 10, 20, 15 the result is [10, 20].
          if (nullable1.GetValueOrDefault() >= nullable2.GetValueOrDefault() && nullable1.HasValue && nullable2.HasValue)
          {
            this._processError<System.Object>(jsonElement, propName, instance, ErrorCode.L0, System.Array.Empty<System.Object>());
            break;
          }
        }
        colorRangeOptionList.push<IColorRangeOption>(rangeOption);
        num3 = rangeOption.to;
      }
      return colorRangeOptionList;
    }
  }
}
