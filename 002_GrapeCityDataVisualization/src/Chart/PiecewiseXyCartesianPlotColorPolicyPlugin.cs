/*
 * Builds a piecewise color policy for cartesian plots from a plugin option's arguments.
 * _buildPlotColorPolicy first needs a cartesian view whose definition reports AxisMode.Cartesian.
 * It then reads the arguments either directly as an IPiecewisePlotColorOption or by wrapping their
 * raw option in _PiecewisePlotColorOption, along with any strict-mode setting. A policy is created
 * only when an out-of-range color is given and converts to a color, and each failed check returns
 * null.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class PiecewiseXyCartesianPlotColorPolicyPlugin : IPlotColorPolicyBuilder
    {
        private string name_ = null;
        private string type_ = null;
        private double priority_ = 0;
        public PiecewiseXyCartesianPlotColorPolicyPlugin()
        {
            this.name = "piecewiseXyPlot";
            this.type = "plotColorPolicy";
            this.priority = 1;
        }

        public IPlotColorPolicy _buildPlotColorPolicy(IPlotView plotView, IConfigPluginOption pluginOption)
        {
            if (plotView is ICartesianPlotView)
            {
                var axisMode_ = ((ICartesianPlotView)plotView)._getCartesianPlotDefinition()._getAxisMode();
                if (axisMode_ == AxisMode.Cartesian)
                {
                    // A null pluginOption leaves option null, so the wrapper is built from a null
                    // raw option with no strict mode. Strict mode is taken only from arguments
                    // that implement IOptionStrictMode.
                    var option = pluginOption != null ? pluginOption.arguments : null;
                    var strictMode = option is IOptionStrictMode ? ((IOptionStrictMode)option)._strictMode : null;
                    var pluginOptionEx = option is IPiecewisePlotColorOption
                        ? (IPiecewisePlotColorOption)option
                        : (new _PiecewisePlotColorOption(option?.option(), strictMode));
                    // Both the option value and its converted color must be non-null. A color that
                    // _colorFromOption turns into null gives no policy, just like a missing one.
                    if (pluginOptionEx.outOfRangeColor != null)
                    {
                        var outOfRangeColor = _OptionUtility._colorFromOption(pluginOptionEx.outOfRangeColor);
                        if (outOfRangeColor != null)
                        {
                            // Missing ranges become an empty list, so the policy is still built
                            // and never receives null ranges.
                            return new _PiecewiseXyCartesianPlotColorPolicy(pluginOptionEx.ranges != null ? pluginOptionEx.ranges : new List<IColorRangeOption>(), outOfRangeColor);
                        }
                    }
                }
            }
            return null;
        }

        public string name
        {
            get
            {
                return this.name_;
            }
            private set
            {
                this.name_ = value;
            }
        }
        public string type
        {
            get
            {
                return this.type_;
            }
            private set
            {
                this.type_ = value;
            }
        }
        public double priority
        {
            get
            {
                return this.priority_;
            }
            private set
            {
                this.priority_ = value;
            }
        }
        public static readonly PiecewiseXyCartesianPlotColorPolicyPlugin defaultPlugin = new PiecewiseXyCartesianPlotColorPolicyPlugin();
        /// <summary>
        /// The generic key and the specific key both return this same instance, and any other key
        /// returns null.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            if (name == "plotColorPolicy" || name == "plotColorPolicy.PiecewiseXyCartesianPlot")
            {
                return this;
            }
            return null;
        }
    }
}
