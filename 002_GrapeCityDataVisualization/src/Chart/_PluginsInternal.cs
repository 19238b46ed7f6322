/*
 * Turns piecewise color options into plot colors for XY cartesian series. The validator reduces a
 * color option to a single CSS color, falling back to a gradient's first stop. The policy maps
 * value ranges on the series' y axis onto stops of a linear gradient laid along that axis. The
 * gradient starts and ends with the out-of-range color. Ranges come in option order, and each
 * range's "to" value ends its band.
 */
using GrapeCity.DataVisualization.Options;
using System;
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{

  /// <summary>
  /// A CSS color passes through unchanged and null stays null. A linear gradient is reduced to the
  /// color of its first stop. Any other option kind is reported and dropped.
  /// </summary>
  public class _PiecewiseColorValidator:_BaseValidator<GrapeCity.DataVisualization.Options.IColorOption>
  {
    public _PiecewiseColorValidator(bool strictMode = true) : base(strictMode)
    {
    }

    public override GrapeCity.DataVisualization.Options.IColorOption validate(GrapeCity.DataVisualization.Options.IColorOption value,string propName,System.Object instance)
    {
      JsonElement? nullable = new JsonElement?();
      if (value == null)
        return (GrapeCity.DataVisualization.Options.IColorOption) null;
      if (!(value is ICssColorOption))
      {
          if (value is ILinearGradientOption)
          {
            // In strict mode a gradient is reported as error L0, but conversion still goes on
            // below.
            bool? instanceStrictMode = this._getInstanceStrictMode(instance);
            if (instanceStrictMode.HasValue)
            {
              if (instanceStrictMode.Value)
                this._processError<JsonElement>(JsonOption.toJsonElement(value), propName, instance, ErrorCode.L0, System.Array.Empty<System.Object>());
            }
            ILinearGradientOption linearGradientOption = value as ILinearGradientOption;
            if (linearGradientOption.colorStops != null)
            {
              if (linearGradientOption.colorStops.Count > 0)
                return (GrapeCity.DataVisualization.Options.IColorOption) new _CssColorOption(nullable, instanceStrictMode, null) { color = linearGradientOption.colorStops[0].color };
            }
            // A gradient with no stops, or null stops, yields null.
            return (GrapeCity.DataVisualization.Options.IColorOption) null;
          }
          this._processError<JsonElement>(JsonOption.toJsonElement(value), propName, instance, ErrorCode.L0, System.Array.Empty<System.Object>());
          return (GrapeCity.DataVisualization.Options.IColorOption) null;
      }
      return value;
    }
  }

  public class _PiecewiseXyCartesianPlotColorPolicy:IPlotColorPolicy
    {
        private readonly List<IColorRangeOption> _ranges;
        private readonly ICssColor _outOfRangeColor;
        /// <summary>
        /// The out-of-range color is turned into a CSS color once, here. If that gives null,
        /// _buildColor returns null for every view.
        /// </summary>
        public _PiecewiseXyCartesianPlotColorPolicy(List<IColorRangeOption> ranges, IColor outOfRangeColor)
        {
            _ranges = ranges;
            _outOfRangeColor = _toCssColor(outOfRangeColor);
        }

        /// <summary>
        /// For a gradient, the first stop's color is used. Colors of other kinds give null.
        /// </summary>
        private ICssColor _toCssColor(IColor color)
        {

            if(color is ILinearGradientColor) {
                return new _CssColor(((color as ILinearGradientColor).colorStops[0]).color);
            }
            if(color is ICssColor) {
                return color as ICssColor;
            }


            return null;
        }

        /// <summary>
        /// Returns null when there are no ranges, when the view is not a cartesian series, when the
        /// y values use a range encoding, or when either end of the y scale has no value.
        /// </summary>
        public IColor _buildColor(IView view)
        {
            if (_ranges.Count == 0||_outOfRangeColor==null)
            {
                return null;
            }
            if (view is ICartesianSeriesView)
            {
                ICartesianSeriesView cartesianSeriesView = view as ICartesianSeriesView;
                ICartesianGroupView cartesianGroupView = cartesianSeriesView._getCartesianGroupView();
                if (cartesianGroupView._getCartesianGroupDataModel()._yValueDefinition() is IRangeValueEncodingDefinition) { return null; }
                ICartesianPlotView cartesianPlotView = cartesianSeriesView._getPlotView() as ICartesianPlotView;
                IAxisScaleModel axisScaleModel = cartesianGroupView._yAxisView()._scaleModel;

                double? nullable1 = axisScaleModel._value(axisScaleModel._minimum);
                double? nullable2 = axisScaleModel._value(axisScaleModel._maximum);

                if (nullable2 == null || nullable1 == null)
                {
                    return null;
                }

                double? nullable3 = nullable1, nullable4 = nullable2;
                // This holds only when both ends have values and minimum equals maximum. On such a
                // flat axis the gradient is widened by 1E-05 at each end. This keeps its two
                // points apart, and the single out-of-range color fills it.
                if ((nullable3.GetValueOrDefault() == nullable4.GetValueOrDefault() ? ((nullable3.HasValue == nullable4.HasValue ? 1 : 0) == 0 ? 1 : 0) : 1) == 0)
                {
                    List<IColorStop> collection = new List<IColorStop>() { (IColorStop)new _ColorStop(_outOfRangeColor.color, 0.0), (IColorStop)new _ColorStop(_outOfRangeColor.color, 1.0) };
                    // The gradient runs vertically in user-space units, or horizontally when the
                    // plot swaps its axes.
                    if (!cartesianPlotView._isSwapedAxes())
                        return (IColor)new _LinearGradientColor(GradientUnits.UserSpaceOnUse, 0.0, (double)nullable1.Value - 1E-05, 0.0, (double)nullable2.Value + 1E-05, collection);
                    return (IColor)new _LinearGradientColor(GradientUnits.UserSpaceOnUse, (double)nullable1.Value - 1E-05, 0.0, (double)nullable2.Value + 1E-05, 0.0, collection);
                }
                List<IColorStop> colorStops1 = this._buildColorStops(axisScaleModel, (double)nullable1.Value, (double)nullable2.Value, _ranges);
                if (!cartesianPlotView._isSwapedAxes())
                    return (IColor)new _LinearGradientColor(GradientUnits.UserSpaceOnUse, 0.0, (double)nullable1.Value, 0.0, (double)nullable2.Value, colorStops1);
                return (IColor)new _LinearGradientColor(GradientUnits.UserSpaceOnUse, (double)nullable1.Value, 0.0, (double)nullable2.Value, 0.0, colorStops1);
            }
            return (IColor)null;
        }
        /// <summary>
        /// Positions are fractions of the span from start to end, and the cursor num1 tracks where
        /// the last accepted range ended. Example, with start 0 and end 100: a range to 30 red and
        /// a range to 70 blue give out-of-range at 0, red at 0.3 and 0, blue at 0.7 and 0.3, and
        /// finally out-of-range at 1 and 0.7.
        /// </summary>
        public List<IColorStop> _buildColorStops(IAxisScaleModel scaleModel, double start, double end, List<IColorRangeOption> ranges)
        {
            List<IColorStop> colorStops = new List<IColorStop>() { (IColorStop)new _ColorStop(_outOfRangeColor.color, 0.0)};
            double num1 = start;
            foreach (IColorRangeOption colorRangeOption in ranges)
            {
                double? nullable1 = scaleModel._value(colorRangeOption.to);
                // Ranges whose "to" has no scale value are skipped, and the cursor stays where it
                // is.
                if (nullable1 != null)
                {
                    double num2 = (num1 - start) / (end - start);
                    double num3 = ((double)nullable1.Value - start) / (end - start);
                    // Once the cursor is past the axis end, no later range can show.
                    if (num2 > 1.0)
                        break;
                    if (num3 > 1.0)
                        num3 = 1.0;
                    // A range ending at or below the cursor is skipped. This covers a "to" value
                    // below the axis start.
                    if (num3 <= num2)
                        continue;
                    IColor color = this._resolveRangeColor(colorRangeOption.color);
                    colorStops.push<IColorStop>(this._buildSegmentStops(color, num2, num3).toArray());
                    // The cursor moves to the unclamped "to" value, so a range that runs past the
                    // end leaves the tail at fraction 1.
                    num1 = (double)nullable1.Value;
                }
            }
            // The remaining tail, from the cursor to the axis end, gets the out-of-range color.
            colorStops.push<IColorStop>(this._buildSegmentStops(this._outOfRangeColor, GrapeCity.DataVisualization.TypeScript.Math.min((num1 - start) / (end - start), 1.0), 1.0).toArray());
            return colorStops;
        }
        /// <summary>
        /// A null option, or a color that is neither CSS nor a linear gradient, falls back to the
        /// out-of-range color.
        /// </summary>
        private IColor _resolveRangeColor(IColorOption option)
        {
            IColor result = (option == null) ? _outOfRangeColor : _OptionUtility._colorFromOption(option);
            if ((result is ICssColor)||(result is ILinearGradientColor)) { return result; }
            return this._outOfRangeColor;
        }

        /// <summary>
        /// A solid color gives two stops, at the end and then at the start. A gradient with several
        /// stops has each offset scaled into the segment. For example, offset 0.5 in the segment
        /// 0.3 to 0.7 becomes 0.5. Any other color kind gives no stops.
        /// </summary>
        private List<IColorStop> _buildSegmentStops(IColor color, double startStop, double endStop)
        {
          List<IColorStop> colorStops = new List<IColorStop>();
          if(color is ICssColor) {
            ICssColor cssColor = color as ICssColor;
            colorStops.push<IColorStop>(new _ColorStop(cssColor.color, endStop));
            colorStops.push<IColorStop>(new _ColorStop(cssColor.color, startStop));
          }else if(color is ILinearGradientColor) {
            ILinearGradientColor gradientColorItem = color as ILinearGradientColor;
            if(gradientColorItem.colorStops.Count == 1) {
              var stopColor = gradientColorItem.colorStops[0].color;
                colorStops.push<IColorStop>(new _ColorStop(stopColor, endStop));
                colorStops.push<IColorStop>(new _ColorStop(stopColor, startStop));
            }else {
              foreach(var stop in gradientColorItem.colorStops) {
                colorStops.push<IColorStop>(new _ColorStop(stop.color, stop.stop * (endStop - startStop) + startStop));
              }
            }
          }
          return colorStops;
        }
    }
}
