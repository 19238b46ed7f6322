/*
 * A funnel plot view built on the bar plot view. It creates funnel group views for its groups and
 * uses the bar layout policy by default. Its bar width is derived from the funnel type and the
 * width options, then passed to a bar width policy chosen by the plot's plugins.
 */
using GrapeCity.DataVisualization.Options;
using System.Text.Json.Serialization;
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Immutable;

namespace GrapeCity.DataVisualization.Chart {
    public class _FunnelPlotView<TOwnerView> : _BaseBarCartesianPlotView<TOwnerView, ICartesianPlotDefinition, ICartesianPlotData, ICartesianGroupView>, IFunnelPlotView, IBarCartesianPlotView, ICartesianPlotView, IPlotView, IView, IQueryInterface, IModelView, IViewWithHitTest, IViewModel, IModel, IIdentityView, IViewWithHasSelection, IWithLabelViewTraversal, GrapeCity.DataVisualization.Options.IWithDataPointStyleOption, GrapeCity.DataVisualization.Options.IWithSelectedStyleOption, GrapeCity.DataVisualization.Options.IWithUnselectedStyleOption, GrapeCity.DataVisualization.Options.IWithHoverStyleOption, IWithSwapAxes, IWithAxisMode, IWithShowSymbol
        where TOwnerView : class, IPlotListLayoutView {
        public _FunnelPlotView(TOwnerView ownerView, ICartesianPlotDefinition definition, ICartesianPlotData plotData)
          : base(ownerView, definition, plotData) {
        }
        protected override ICartesianGroupView _createCartesianGroupView(ICartesianGroupData data, int index) {
            return new _FunnelGroupView<ICartesianPlotDefinition, _FunnelPlotView<TOwnerView>, ICartesianGroupData>(this, data);
        }

        protected override ICartesianPlotLayoutPolicy _createDefaultPlotLayoutPolicy() {
            return new _BarCartesianPlotLayoutPolicy();
        }

        protected override double _createBarWith(IConfigOption configOption, IPlotConfigOption plotConfigOption) {
            var configBarOption = configOption.bar;
            var plotBarOption = plotConfigOption.bar;

            // For the default funnel type the starting width is _barBottom() minus _barTop(); any
            // other type starts from null.
            var barEqualWidth = _FunnelUtility._calculateFunnelType(configOption, plotConfigOption) == FunnelType.Default ? _barBottom() - _barTop() : (double?)null;

            var barWidth = barEqualWidth;
            // A plot-level width that is present and not NaN takes precedence over the
            // config-level one, and the chosen value is combined with the starting width by taking
            // the larger. With a starting width of 0.6 and a plot width of 0.8, the result is 0.8.
            if (plotBarOption != null && plotBarOption.width != null && !Functions.isNaN(plotBarOption.width)) {
                barWidth = TypeScript.Math.max(new double?[] { plotBarOption.width, barWidth });
            } else if (configBarOption != null && configBarOption.width != null && !Functions.isNaN(configBarOption.width)) {
                barWidth = TypeScript.Math.max(new double?[] { configBarOption.width, barWidth });
            }

            // The returned width comes from the bar width policy picked by the plot's plugin
            // options and plugin collection, which is given this view and the combined width.
            return _BuildInBarWidthOptionPolicyBuilderCollection._defaultBuildInBarWidthOptionPolicyBuilders()._barWidthOptionPolicy(_definition._plotConfigOption.plugins, _definition._pluginCollection).buildBarWidthOption(this, barWidth);
        }
    }
}
