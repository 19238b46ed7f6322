// Copies kept out of the build, moved unchanged from _BarCartesianSeriesView.3.cs: the built copies stand in other files.

namespace GrapeCity.DataVisualization.Chart
{
    public class _EmptyCartesianPlotUtility
    {
        /// <summary>
        /// Built on the first call to _buildPlotPlugin and then shared by every later call.
        /// </summary>
        private static IPlugin _cartesianPlotPlugin;
        /// <summary>
        /// The Synchronized option locks this static method on the type, so two threads calling it
        /// at the same time cannot both see null and create two plugins.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public static IPlugin _buildPlotPlugin()
        {
            if (_cartesianPlotPlugin == null)
            {
                _cartesianPlotPlugin = new _EmptyCartesianPlotPlugin();
            }
            return _cartesianPlotPlugin;
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// A cartesian plot view that builds no group views, so it has no series or point views. It
    /// keeps the base's axis, layout and drawing flow.
    /// </summary>
    public class _EmptyCartesianPlotView<TOwnerView> : _BaseCartesianPlotView<TOwnerView, ICartesianPlotDefinition, ICartesianPlotData, ICartesianGroupView> where TOwnerView : class, IPlotListLayoutView
    {
        public _EmptyCartesianPlotView(TOwnerView ownerView, ICartesianPlotDefinition definition, ICartesianPlotData plotData) : base(ownerView, definition, plotData)
        {
        }
        protected override ICartesianGroupView _createCartesianGroupView(ICartesianGroupData data, int index)
        {
            // The base constructor skips null group views, so returning null here leaves the group
            // view list empty.
            return null;
        }
        protected override ICartesianPlotLayoutPolicy _createDefaultPlotLayoutPolicy()
        {
            // Used only when no built-in or plugin layout policy is found for the plot.
            return new _CartesianPlotLayoutPolicy();
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public partial class _FunnelPlotDefinition<TOwner> : _BaseCartesianPlotDefinition<TOwner> where TOwner : class, ILayoutDefinition
    {
        protected override IPlotView _createPlotView(IPlotListLayoutView ownerView, IPlotData plotData)
        {
            // A funnel view is created only for cartesian plot data. Any other plot data gets
            // null.
            if (plotData is ICartesianPlotData)
            {
                return new _FunnelPlotView<IPlotListLayoutView>(ownerView, this, plotData as ICartesianPlotData);
            }
            return null;
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public class _FunnelUtility
    {
        /// <summary>
        /// Returns true only when the plot's axis mode is not none and either the funnel type is
        /// triangle, trapezoid or rectangle, or the type is the enum's default value and the top
        /// and bottom widths differ. For example, a default type with top width 50 and bottom width
        /// 20 is a funnel. The same type with both widths at 50 matches only if the default value
        /// is itself one of the three named types.
        /// </summary>
        public static bool _isFunnel(GrapeCity.DataVisualization.Options.IConfigOption configOption, GrapeCity.DataVisualization.Options.IPlotConfigOption plotConfigOption)
        {
            // A null plot option counts as axis mode none, so the method returns false.
            var axisMode = (plotConfigOption != null ? plotConfigOption.axisMode : GrapeCity.DataVisualization.Options.AxisMode.none);
            if (axisMode != GrapeCity.DataVisualization.Options.AxisMode.none)
            {
                var funnelType = _calculateFunnelType(configOption, plotConfigOption);
                if (funnelType == default(GrapeCity.DataVisualization.Options.FunnelType) && _getBottomWidth(configOption, plotConfigOption) != _getTopWidth(configOption, plotConfigOption))
                {
                    return true;
                }
                if (funnelType == GrapeCity.DataVisualization.Options.FunnelType.triangle)
                {
                    return true;
                }
                if (funnelType == GrapeCity.DataVisualization.Options.FunnelType.trapezoid)
                {
                    return true;
                }
                if (funnelType == GrapeCity.DataVisualization.Options.FunnelType.rectangle)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// The plot-level bar funnelType wins, then the global bar funnelType, then the enum
        /// default. configOption itself is read directly and must not be null.
        /// </summary>
        public static GrapeCity.DataVisualization.Options.FunnelType _calculateFunnelType(GrapeCity.DataVisualization.Options.IConfigOption configOption, GrapeCity.DataVisualization.Options.IPlotConfigOption plotConfigOption)
        {
            var global = configOption.bar;
            var chart = (plotConfigOption != null ? plotConfigOption.bar : null);
            System.Nullable<GrapeCity.DataVisualization.Options.FunnelType> value;
            if (chart != null)
            {
                value = chart.funnelType;
            }
            else
            {
                value = null;
            }
            if (value == null)
            {
                if (global != null)
                {
                    value = global.funnelType;
                }
            }
            if (value == null)
            {
                value = default(GrapeCity.DataVisualization.Options.FunnelType);
            }
            return value.Value;
        }

        /// <summary>
        /// The lookup order is plot topWidth, then global topWidth, then plot width, then global
        /// width. A missing or NaN result gives 50, and any other result is clamped to 0..100. For
        /// example, 130 becomes 100 and -5 becomes 0.
        /// </summary>
        private static double _getTopWidth(GrapeCity.DataVisualization.Options.IConfigOption configOption, GrapeCity.DataVisualization.Options.IPlotConfigOption plotConfigOption)
        {
            var global = configOption.bar;
            var chart = (plotConfigOption != null ? plotConfigOption.bar : null);
            System.Nullable<double> value;
            if (chart != null)
            {
                value = chart.topWidth;
            }
            else
            {
                value = null;
            }
            if (value == null)
            {
                if (global != null)
                {
                    value = global.topWidth;
                }
            }
            if (value == null)
            {
                if (chart != null)
                {
                    value = chart.width;
                }
            }
            if (value == null)
            {
                if (global != null)
                {
                    value = global.width;
                }
            }
            if (value == null || GrapeCity.DataVisualization.TypeScript.Functions.isNaN(value))
            {
                return 50;
            }
            else
            {
                if (value > 100)
                {
                    value = (100);
                }
                if (value < 0)
                {
                    value = (0);
                }
                return value.Value;
            }
        }
        /// <summary>
        /// Uses the same order as the top width but with bottomWidth. For example, a plot bar with
        /// only width 30 and a global bottomWidth of 60 gives 60, because the global bottomWidth is
        /// checked before the plot width.
        /// </summary>
        private static double _getBottomWidth(GrapeCity.DataVisualization.Options.IConfigOption configOption, GrapeCity.DataVisualization.Options.IPlotConfigOption plotConfigOption)
        {
            var global = configOption.bar;
            var chart = (plotConfigOption != null ? plotConfigOption.bar : null);
            System.Nullable<double> value;
            if (chart != null)
            {
                value = chart.bottomWidth;
            }
            else
            {
                value = null;
            }
            if (value == null)
            {
                if (global != null)
                {
                    value = global.bottomWidth;
                }
            }
            if (value == null)
            {
                if (chart != null)
                {
                    value = chart.width;
                }
            }
            if (value == null)
            {
                if (global != null)
                {
                    value = global.width;
                }
            }
            if (value == null || GrapeCity.DataVisualization.TypeScript.Functions.isNaN(value))
            {
                return 50;
            }
            else
            {
                if (value > 100)
                {
                    value = (100);
                }
                if (value < 0)
                {
                    value = (0);
                }
                return value.Value;
            }
        }
    }
}
