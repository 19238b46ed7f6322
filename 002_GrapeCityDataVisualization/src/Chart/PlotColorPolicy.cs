/*
 * Colours cartesian series by value bands: _PiecewiseXyCartesianPlotColorPolicy turns a list of
 * colour ranges into one linear gradient across the y axis span, or the x span when axes are
 * swapped. The out-of-range colour fills the part below the first accepted range and above the
 * last. PiecewiseXyCartesianPlotColorPolicyPlugin reads the plugin option arguments and builds the
 * policy only for cartesian axis mode and a usable out-of-range colour. _buildColor then runs per
 * view, with _buildColorStops and BuildSegmentColorStops producing the stop positions as fractions
 * 0 to 1 of the axis span.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using static GrapeCity.DataVisualization.Chart._ChartPluginManager;

namespace GrapeCity.DataVisualization.Chart
{
    public class _PiecewiseXyCartesianPlotColorPolicy : IPlotColorPolicy
    {
        /// <summary>
        /// Ranges are walked in list order; each range's to value ends its band, and the band
        /// starts where the previous accepted band ended.
        /// </summary>
        private readonly List<IColorRangeOption> ranges;

        /// <summary>
        /// Null when the given colour is neither a CSS colour nor a linear gradient, which makes
        /// _buildColor return null for every view.
        /// </summary>
        private readonly ICssColor outOfRangeCssColor;

        public _PiecewiseXyCartesianPlotColorPolicy(List<IColorRangeOption> ranges, IColor outOfRangeColor)
        {
            this.ranges = ranges;
            this.outOfRangeCssColor = GetOutOfRangeCssColor(outOfRangeColor);
        }

        /// <summary>
        /// A gradient is reduced to the colour of its first stop, so the out-of-range fill is
        /// always a single solid colour.
        /// </summary>
        private ICssColor GetOutOfRangeCssColor(IColor color)
        {
            if (color is ILinearGradientColor)
            {
                return new _CssColor((color as ILinearGradientColor).colorStops.get(0).color);
            }

            if (color is ICssColor)
            {
                return color as ICssColor;
            }

            return null;
        }

        public IColor _buildColor(IView view)
        {
            // An empty range list also yields null, which is what a plugin option without ranges
            // leads to.
            if (this.ranges.Count == 0 || this.outOfRangeCssColor == null)
            {
                return null;
            }
            if (view is ISeriesView)
            {
                if (view is ICartesianSeriesView)
                {
                    ICartesianSeriesView cartesianSerieView = view as ICartesianSeriesView;
                    ICartesianGroupView cartesianGroupView = cartesianSerieView._getCartesianGroupView();

                    // Series whose y value definition is a range value encoding get no piecewise
                    // colour.
                    if (cartesianGroupView._getCartesianGroupDataModel()._yValueDefinition() is IRangeValueEncodingDefinition)
                    {
                        return null;
                    }
                    IAxisScaleModel axisScaleModel = cartesianGroupView._yAxisView()._scaleModel;
                    double? coordMin = axisScaleModel._value(axisScaleModel._minimum);
                    double? coordMax = axisScaleModel._value(axisScaleModel._maximum);
                    // If either axis bound cannot be converted to a number, no gradient is built.
                    if (coordMin == null || coordMax == null)
                    {
                        return null;
                    }

                    // With a zero-width axis the band fractions would divide by zero, so a solid
                    // out-of-range gradient is used instead, widened by 53 on each side; for
                    // example min = max = 5 gives coordinates from -48 to 58.
                    if (coordMin == coordMax)
                    {
                        List<IColorStop> colorStops = new List<IColorStop> { new _ColorStop(this.outOfRangeCssColor.color, 0), new _ColorStop(this.outOfRangeCssColor.color, 1) };
                        // Unswapped axes put min and max in the second and fourth coordinate
                        // arguments with the others at 0; swapped axes use the first and third.
                        if (!cartesianSerieView._getSwapAxes())
                        {
                            return new _LinearGradientColor(
                                GradientUnits.objectBoundingBox, 0, coordMin.Value - 53,
                                0, coordMax.Value + 53, colorStops, 2);
                        }
                        else
                        {
                            return new _LinearGradientColor(
                                GradientUnits.objectBoundingBox, coordMin.Value - 53, 0,
                                coordMax.Value + 53, 0, colorStops, 2);
                        }
                    }

                    List<IColorStop> res = this._buildColorStops(axisScaleModel, coordMin.Value, coordMax.Value, this.ranges);
                    if (!cartesianSerieView._getSwapAxes())
                    {
                        return new _LinearGradientColor(
                            GradientUnits.objectBoundingBox, 0, coordMin.Value,
                            0, coordMax.Value, res, 2);
                    }
                    else
                    {
                        return new _LinearGradientColor(
                            GradientUnits.objectBoundingBox, coordMin.Value, 0,
                            coordMax.Value, 0, res, 2);
                    }

                }
            }
            return null;
        }

        public List<IColorStop> _buildColorStops(IAxisScaleModel scaleModel, double start, double end, List<IColorRangeOption> ranges)
        {
            var res = new List<IColorStop> { new _ColorStop(this.outOfRangeCssColor.color, 0) };

            var preStop = start;
            foreach (var range in ranges)
            {
                var to = scaleModel._value(range.to);
                // A range whose to cannot be converted is skipped and leaves preStop where it was.
                if (to != null)
                {
                    var preStopPercent = (preStop - start) / (end - start);
                    var curStopPercent = (to.Value - start) / (end - start);
                    // Once the previous band already ends past the axis maximum, all later ranges
                    // are ignored.
                    if (preStopPercent > 1)
                    {
                        break;
                    }
                    if (curStopPercent > 1)
                    {
                        curStopPercent = 1;
                    }
                    // A range ending at or below the previous band's end adds no stops and does
                    // not move preStop, so unsorted or below-minimum ranges drop out.
                    if (curStopPercent > preStopPercent)
                    {
                        var color = this.GetRangeColor(range.color);
                        res.push(this.BuildSegmentColorStops(color, preStopPercent, curStopPercent).toArray());
                        preStop = to.Value;
                    }
                }
            }

            // The closing out-of-range band runs from the last accepted end, capped at 1, to 1;
            // when the last range reached the maximum it has zero width.
            res.push(this.BuildSegmentColorStops(this.outOfRangeCssColor, System.Math.Min((preStop - start) / (end - start), 1), 1).toArray());

            return res;
        }

        private IColor GetRangeColor(IColorOption colorOption)
        {
            // A missing colour option falls back to the out-of-range colour, and so does any
            // resolved colour that is neither CSS nor a linear gradient.
            IColor color = colorOption == null ? this.outOfRangeCssColor : _OptionUtility._colorFromOption(colorOption);
            if (!(color is ICssColor) && !(color is ILinearGradientColor))
            {
                color = this.outOfRangeCssColor;
            }
            return color;
        }

        /// <summary>
        /// A CSS colour gives two stops at the band ends, and a one-stop gradient gives its colour
        /// at both ends. A multi-stop gradient has each 0 to 1 stop rescaled into the band, e.g.
        /// stop 0.5 in band 0.3 to 0.7 lands at 0.5. Any other colour type adds nothing.
        /// </summary>
        private List<IColorStop> BuildSegmentColorStops(IColor color, double startPercent, double endPercent)
        {
            var res = new List<IColorStop>();
            if (color is ICssColor)
            {
                var cssColor = color as ICssColor;
                res.push(new _ColorStop(cssColor.color, startPercent));
                res.push(new _ColorStop(cssColor.color, endPercent));
            }
            else if (color is ILinearGradientColor)
            {
                var linearGradientColor = color as ILinearGradientColor;
                if (linearGradientColor.colorStops.Count == 1)
                {
                    var _color = linearGradientColor.colorStops.get(0).color;
                    res.push(new _ColorStop(_color, endPercent));
                    res.push(new _ColorStop(_color, startPercent));
                }
                else
                {
                    foreach (var colorStop in linearGradientColor.colorStops)
                    {
                        res.push(new _ColorStop(colorStop.color, colorStop.stop * (endPercent - startPercent) + startPercent));
                    }
                }
            }

            return res;
        }
    }

    public class PiecewiseXyCartesianPlotColorPolicyPlugin : IPlotColorPolicyBuilder, IQueryInterface, IPlugin
    {
        public PiecewiseXyCartesianPlotColorPolicyPlugin()
        {
            name = "piecewise";
            type = _PluginType.PlotColorPolicy;
            priority = 0;
        }

        /// <summary>
        /// Non-cartesian views and other axis modes get null. Arguments already of type
        /// IPiecewisePlotColorOption are used as they are; otherwise their raw option and strict
        /// mode are wrapped in a _PiecewisePlotColorOption. A missing or unresolvable out-of-range
        /// colour also yields null, while null ranges become an empty list.
        /// </summary>
        public IPlotColorPolicy _buildPlotColorPolicy(IPlotView plotView, IConfigPluginOption pluginOption)
        {
            if (plotView is ICartesianPlotView)
            {
                if (((ICartesianPlotView)plotView)._getAxisMode() == AxisMode.Cartesian)
                {
                    IOption argument = pluginOption?.arguments;
                    bool? strictMode = (argument is IOptionStrictMode) ? ((IOptionStrictMode)argument)._strictMode : null;
                    IPiecewisePlotColorOption option = (argument is IPiecewisePlotColorOption) ? (IPiecewisePlotColorOption)argument : new _PiecewisePlotColorOption(argument?.option(), strictMode);
                    if (option.outOfRangeColor != null)
                    {
                        IColor outOfRangeColor = _OptionUtility._colorFromOption(option.outOfRangeColor);
                        if (outOfRangeColor != null)
                        {
                            return new _PiecewiseXyCartesianPlotColorPolicy(
                                option.ranges != null ? option.ranges : new List<IColorRangeOption>(),
                                outOfRangeColor);
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// The name of plugin.
        /// </summary>
        public string name { get; private set; }
        public string type { get; private set; }
        public double priority { get; private set; }

        public IQueryInterface queryInterface(string name)
        {
            // The same object answers for both the colour policy builder and plugin interface
            // names; any other name gets null.
            if (name == _QueryInterfaceName.IPlotColorPolicyBuilder || name == _QueryInterfaceName.IPlugin)
            {
                return this;
            }
            return null;
        }

        /// <summary>
        /// Shared instance with the fixed name "piecewise" and priority 0.
        /// </summary>
        public static readonly PiecewiseXyCartesianPlotColorPolicyPlugin defaultPlugin = new PiecewiseXyCartesianPlotColorPolicyPlugin();
    }
}
