/*
 * Fills the shared default plugin collection with the chart library's built-in components: symbol
 * shapes, increase/decrease/total rules, axis builders, coordinate systems, plot kinds, overlays,
 * trendlines, conditional-formatting rules, data transforms, legend parts and data-label layouts.
 * The work is a single static method with no state of its own. Each of its steps is a call to
 * register on PluginCollection.defaultPluginCollection. Most steps hand over an instance held in a
 * static field of the plugin type, and a few hand over a newly constructed object. Anything that
 * resolves these built-ins through that shared collection depends on Register having run first, so
 * it belongs in startup before charts are built.
 */
using GrapeCity.DataVisualization.Chart.Expression;
using GrapeCity.DataVisualization.Chart.Legends;
using GrapeCity.DataVisualization.Chart.Legends.Hierarchical;
using GrapeCity.DataVisualization.Chart.Excel;

using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Chart.PlotDefinitions.BarFunnel;

using GrapeCity.DataVisualization.Chart.Core.Environments;
using GrapeCity.DataVisualization.Chart.Polygonal;
using GrapeCity.DataVisualization.Chart.BELROVAN;
using GrapeCity.DataVisualization.Chart.Excel.DataLabels;
using GrapeCity.DataVisualization.Chart.Options;
using GrapeCity.DataVisualization.Chart.CoordinateSystems.Plugin;
using GrapeCity.DataVisualization.Chart.CoordinateSystems;
using GrapeCity.DataVisualization.Chart.Excel.TrendlineExpressions;
using GrapeCity.DataVisualization.Chart.Trendlines;
using GrapeCity.DataVisualization.Chart.Plots;
using GrapeCity.DataVisualization.Chart.Overlay.ConditionalFormattings;
using GrapeCity.DataVisualization.Chart.PlotDefinitions.Hlocs;
using GrapeCity.DataVisualization.Chart.Overlays;
using GrapeCity.DataVisualization.Chart.Symbols.Plugin;
using GrapeCity.DataVisualization.Chart.PlotDefinitions.Waterfall;
using GrapeCity.DataVisualization.Chart.PlotDefinitions.EmptyCartesian;
using GrapeCity.DataVisualization.Chart.Encodings.Plugin;
using GrapeCity.DataVisualization.Chart.CartesianAxes.Plugin;
using GrapeCity.DataVisualization.Chart.CartesianAxes.ParallelTile;
using GrapeCity.DataVisualization.Chart.CartesianAxes.Tile;
using GrapeCity.DataVisualization.Chart.CartesianAxes.Radial;
using GrapeCity.DataVisualization.Chart.CartesianAxes.Text;
using GrapeCity.DataVisualization.Chart.CartesianAxes.Polygonal;
using GrapeCity.DataVisualization.Chart.Plugins;
using GrapeCity.DataVisualization.Chart.DataLabels.Plugin;
using GrapeCity.DataVisualization.Chart.DataViews.Labels;
using GrapeCity.DataVisualization.Chart.DataTransforms.Plugin;
using GrapeCity.DataVisualization.Chart.Plots.Plugin;
using GrapeCity.DataVisualization.Chart.Plugins.ParallelTile;
using GrapeCity.DataVisualization.Chart.Plots.Rankflow;
using GrapeCity.DataVisualization.Chart.DataViews.Overlays.Plugins;
using GrapeCity.DataVisualization.Chart.Plots.Sankey;
using GrapeCity.DataVisualization.Chart.CartesianAxes;
using GrapeCity.DataVisualization.Chart.Plots.Candlestick;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Has no fields or instance members; all of its work is done by the static Register method, so
    /// there is nothing to construct or dispose.
    /// </summary>
    public class Registry
    {
        /// <summary>
        /// Registers each built-in with one call per component, in the order written. The second
        /// argument to register is true for some entries, false for others and left out for the
        /// rest; its effect is decided inside PluginCollection. When moving, copying or adding
        /// lines, keep each entry's argument exactly as it is. Running Register more than once
        /// repeats every call against the same shared collection.
        /// </summary>
        public static void Register()
        {
            // Symbol shape builders. Each call reads the builder instance stored in that builder
            // type's static field, which can trigger the type's static initialization at this
            // point if it has not already run.
            PluginCollection.defaultPluginCollection.register(BoxSymbolDefinitionBuilder._boxSymbolDefinitionBuilder);

            PluginCollection.defaultPluginCollection.register(DashSymbolDefinitionBuilder._dashSymbolDefinitionBuilder);
            PluginCollection.defaultPluginCollection.register(DiamondSymbolDefinitionBuilder._diamondSymbolDefinitionBuilder);
            PluginCollection.defaultPluginCollection.register(DotSymbolDefinitionBuilder._dotSymbolDefinitionBuilder);
            PluginCollection.defaultPluginCollection.register(PlusSymbolDefinitionBuilder._plusSymbolDefinitionBuilder);
            PluginCollection.defaultPluginCollection.register(TriangleSymbolDefinitionBuilder._triangleSymbolDefinitionBuilder);

            PluginCollection.defaultPluginCollection.register(XSymbolDefinitionBuilder._xSymbolDefinitionBuilder);
            // This data-label plugin is constructed fresh on every Register call rather than read
            // from a static field, so the collection receives a new object each time.
            PluginCollection.defaultPluginCollection.register(new BELROVANDonutFlippingDataLabelPlugin());
            // The increase, decrease and total rule objects are also created with new here. Unlike
            // the static-field entries, repeated calls to Register hand the collection a separate
            // instance of each rule.
            PluginCollection.defaultPluginCollection.register(new _IncreaseRule());
            PluginCollection.defaultPluginCollection.register(new _DecreaseRule());
            PluginCollection.defaultPluginCollection.register(new _TotalRule());

            // Default builders for line, radial, polygonal and text axes, then the radial parallel
            // axis builder; like the symbol builders, these calls pass no second argument.
            PluginCollection.defaultPluginCollection.register(_LineAxisDefinitionBuilder._defaultLineAxisDefinitionBuilder);
            PluginCollection.defaultPluginCollection.register(_RadialAxisDefinitionBuilder._defaultRadialAxisDefinitionBuilder);
            PluginCollection.defaultPluginCollection.register(_PolygonalAxisDefinitionBuilder._defaultPolygonalAxisDefinitionBuilder);
            PluginCollection.defaultPluginCollection.register(_TextAxisDefinitionBuilder._defaultTextAxisDefinitionBuilder);
            PluginCollection.defaultPluginCollection.register(_RadialParallelAxisDefinitionBuilder._defaultParallelRadialAxisDefinitionBuilder);

            // The line parallel axis builder and the xy parallel coordinate system definition are
            // both registered with true, the first entries in this method to pass an explicit
            // flag.
            PluginCollection.defaultPluginCollection.register(_LineParallelAxisDefinitionBuilder._defaultBuilder, true);
            PluginCollection.defaultPluginCollection.register(_XyParallelCoordinateSystemDefinitionPlugin._defaultPlugin, true);
            // The axis-label layout and expand policies come from their own static fields and,
            // unlike the true-flagged entries around them, are registered without a flag.
            PluginCollection.defaultPluginCollection.register(_ExcelAxisLabelLayoutPolicy.excelAxisLabelLayoutPolicy);
            PluginCollection.defaultPluginCollection.register(_ExcelAxisLabelExpandPolicy.excelAxisLabelExpandPolicy);
            // Base xy coordinate system plugin, followed by the cartesian coordinate system
            // definitions in plain form for xy, radial and polygonal layouts.
            PluginCollection.defaultPluginCollection.register(_XyCoordinateSystemPlugin._defaultPlugin, true);

            PluginCollection.defaultPluginCollection.register(_XyCartesianCoordinateSystemDefinitionPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_RadialCartesianCoordinateSystemDefinitionPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_PolygonalCartesianCoordinateSystemDefinitionPlugin._defaultPlugin, true);
            // Mirrored counterparts of the xy, radial and polygonal cartesian coordinate system
            // definitions, registered with the same flag as the plain ones.
            PluginCollection.defaultPluginCollection.register(_MirrorXyCartesianCoordinateSystemDefinitionPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_MirrorRadialCartesianCoordinateSystemDefinitionPlugin._defaultPlugin, true);

            PluginCollection.defaultPluginCollection.register(_MirrorPolygonalCartesianCoordinateSystemDefinitionPlugin._defaultPlugin, true);
            // Cartesian plot definitions for area, bar, line and scatter plots, then an empty
            // cartesian plot definition, all passing true.
            PluginCollection.defaultPluginCollection.register(_AreaCartesianPlotDefinitionPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_BarCartesianPlotDefinitionPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_LineCartesianPlotDefinitionPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_ScatterCartesianPlotDefinitionPlugin._defaultPlugin, true);

            PluginCollection.defaultPluginCollection.register(_EmptyCartesianPlotDefinitionPlugin._defaultPlugin, true);
            // The smart data-label plugin, then the bar-line and error-bar overlays and the
            // waterfall plot definition, each read from its type's _defaultPlugin field.
            PluginCollection.defaultPluginCollection.register(_SmartDataLabelPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_BarLineOverlayPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_ErrorBarOverlayPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_WaterfallPlotDefinitionPlugin._defaultPlugin, true);

            // Text-category coordinate systems in plain and mirrored form, then the text cartesian
            // plot definition that goes with them.
            PluginCollection.defaultPluginCollection.register(_TextCategoriesCoordinateSystemDefinitionPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_MirrorTextCategoriesCoordinateSystemDefinitionPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_TextCartesianPlotDefinitionPlugin._defaultPlugin, true);
            // Shape and media overlays (ellipse, image, line, needle, path, rectangle and text),
            // each registered with true.
            PluginCollection.defaultPluginCollection.register(_EllipseOverlayPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_ImageOverlayPlugin._defaultPlugin, true);

            PluginCollection.defaultPluginCollection.register(_LineOverlayPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_NeedleOverlayPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_PathOverlayPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_RectangleOverlayPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_TextOverlayPlugin._defaultPlugin, true);

            // Cartesian reference band and reference line overlays, followed by the general
            // trendline overlays with one plugin per trendline kind, from cumulative moving
            // average through weighted moving average.
            PluginCollection.defaultPluginCollection.register(_CartesianReferenceBandOverlayPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_CartesianReferenceLineOverlayPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_CumulativeMovingAverageTrendlineOverlayPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_ExponentialTrendlineOverlayPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_ExponentialMovingAverageTrendlineOverlayPlugin._defaultPlugin, true);

            PluginCollection.defaultPluginCollection.register(_FourierTrendlineOverlayPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_LinearTrendlineOverlayPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_LogarithmicTrendlineOverlayPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_MovingAnnualTotalTrendlineOverlayPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_SimpleMovingAverageTrendlineOverlayPlugin._defaultPlugin, true);

            PluginCollection.defaultPluginCollection.register(_PolynomialTrendlineOverlayPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_PowerTrendlineOverlayPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_WeightedMovingAverageTrendlineOverlayPlugin._defaultPlugin, true);
            // Conditional-formatting rule plugins, one for axes and one for overlay items.
            PluginCollection.defaultPluginCollection.register(_AxisConditionalFormattingRulePlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_OverlayItemConditionalFormattingRulePlugin._defaultPlugin, true);

            // Data source transforms for aggregate, bin, calculate and unpivot operations, all
            // passing true.
            PluginCollection.defaultPluginCollection.register(_AggregateDataSourceTransformPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_BinDataSourceTransformPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_CalculateDataSourceTransformPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_UnpivotDataSourceTransformPlugin._defaultPlugin, true);
            // Candlestick and HLOC plot plugins and a stock reference line overlay. They are
            // followed by a stock-specific trendline overlay for each trendline kind registered in
            // the general set above. The stock set is a separate group of plugin types, not shared
            // with the general trendline overlays.
            PluginCollection.defaultPluginCollection.register(_CandlestickPlotPlugin._defaultPlugin, true);

            PluginCollection.defaultPluginCollection.register(_HlocPlotPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_StockReferenceLineOverlayPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_CumulativeMovingAverageStockTrendlineOverlayPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_ExponentialMovingAverageStockTrendlineOverlayPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_ExponentialStockTrendlineOverlayPlugin._defaultPlugin, true);

            PluginCollection.defaultPluginCollection.register(_FourierStockTrendlineOverlayPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_LinearStockTrendlineOverlayPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_LogarithmicStockTrendlineOverlayPlugin._defaultPlugin);
            PluginCollection.defaultPluginCollection.register(_MovingAnnualTotalStockTrendlineOverlayPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_PolynomialStockTrendlineOverlayPlugin._defaultPlugin, true);

            PluginCollection.defaultPluginCollection.register(_PowerStockTrendlineOverlayPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_SimpleMovingAverageStockTrendlineOverlayPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_WeightedMovingAverageStockTrendlineOverlayPlugin._defaultPlugin, true);
            // Sunburst and tree map plot plugins and the sunburst point visibility policy.
            PluginCollection.defaultPluginCollection.register(_SunburstPlotPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_TreeMapPlotPlugin._defaultPlugin, true);

            PluginCollection.defaultPluginCollection.register(_SunburstPointVisibilityPolicyPlugin._defaultPlugin, true);
            // Area and line plots on radial parallel axes, a line plot on xy parallel axes, and
            // the rankflow plot.
            PluginCollection.defaultPluginCollection.register(_AreaRadialParallelPlotPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_LineRadialParallelPlotPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_LineXyParallelPlotPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_RankflowPlotPlugin._defaultPlugin, true);

            // From here the entries read static fields named defaultPlugin, without the leading
            // underscore, and pass false explicitly. This block covers the BELROVAN cluster label
            // plugin and the data-label plugins for donut flipping and swapped bars.
            PluginCollection.defaultPluginCollection.register(BELROVANClusterLabelPlugin.defaultPlugin, false);
            PluginCollection.defaultPluginCollection.register(BELROVANDataLabelPlugin.defaultPlugin, false);
            PluginCollection.defaultPluginCollection.register(BELROVANDonutFlippingDataLabelPlugin.defaultPlugin, false);
            PluginCollection.defaultPluginCollection.register(BELROVANSwappedBarAlignmentDataLabelPlugin.defaultPlugin, false);
            PluginCollection.defaultPluginCollection.register(BELROVANSwappedBarFloatingDataLabelPlugin.defaultPlugin, false);

            // Multifunctional data labels, the null-value text info policy, the Sjs legend view
            // manager, trendline expressions and the funnel plot layout, all registered with
            // false.
            PluginCollection.defaultPluginCollection.register(MultiFunctionalDataLabelPlugin.defaultPlugin, false);
            PluginCollection.defaultPluginCollection.register(NullValueTextInfoPolicyPlugin.defaultPlugin, false);
            PluginCollection.defaultPluginCollection.register(SjsLegendViewManagerPlugin.defaultPlugin, false);
            PluginCollection.defaultPluginCollection.register(TrendlineExpressionPlugin.defaultPlugin, false);
            PluginCollection.defaultPluginCollection.register(FunnelPlotLayoutPlugin.defaultPlugin, false);

            // Pie and donut plot layout variants and the show-zero-value layouts for donut and
            // rectangle data point views, each passing false.
            PluginCollection.defaultPluginCollection.register(PieExcelPlotLayoutPlugin.defaultPlugin, false);
            PluginCollection.defaultPluginCollection.register(DonutExcelPlotLayoutPlugin.defaultPlugin, false);
            PluginCollection.defaultPluginCollection.register(PiePlotLayoutPlugin.defaultPlugin, false);
            PluginCollection.defaultPluginCollection.register(_ShowZeroValueBarDonutDataPointViewLayoutPlugin.defaultPlugin, false);
            PluginCollection.defaultPluginCollection.register(_ShowZeroValueBarRectangleDataPointViewLayoutPlugin.defaultPlugin, false);

            // The V1 linear y-axis scale policy and a legend item sorting policy, both registered
            // with false.
            PluginCollection.defaultPluginCollection.register(_YLinearAxisScalePolicyV1Plugin.defaultPlugin, false);
            PluginCollection.defaultPluginCollection.register(_ExcelLegendItemSortingPolicyPlugin._defaultPlugin, false);
            // Sankey support: the radial coordinate system plugin and its layout plugin, which is
            // constructed with new instead of read from a static field. The xy and radial Sankey
            // plot plugins follow.
            PluginCollection.defaultPluginCollection.register(_SankeyRadialCoordinateSystemPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(new _SankeyRadialCoordinateSystemLayoutPlugin(), true);
            PluginCollection.defaultPluginCollection.register(_SankeyXyPlotPlugin._defaultPlugin, true);

            PluginCollection.defaultPluginCollection.register(_SankeyRadialPlotPlugin._defaultPlugin, true);
            // Legend pieces: the custom encoding legend definition builder, three legend merge
            // policies, the hierarchical legend data-points policy, the custom and values-name
            // initializer builders, and the cartesian legend layer. The final initializer builder
            // in this group is the only one passed false.
            PluginCollection.defaultPluginCollection.register(_CustomEncodingLegendDefinitionBuilder._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_OptionLegendMergePolicy._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_ColorShapeLegendMergePolicy._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_ValuesNameLegendMergePolicy._defaultPlugin, true);

            PluginCollection.defaultPluginCollection.register(_HierarchicalLegendDataPointsPolicyPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_CustomLegendInitializerBuilder._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_ValuesNameLegendInitializerBuilder._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_CartesianLegendLayerDefinition._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_ExcelLegendInitializerBuilder._defaultPlugin, false);

            // Point space policy, then native data-label layouts for the default case, radial bars
            // and pies. The last pie layout variant passes false, while the three layouts before
            // it pass true.
            PluginCollection.defaultPluginCollection.register(BELROVANPointSpacePolicyPlugin._defaultPlugin, false);
            PluginCollection.defaultPluginCollection.register(_DefaultNativeDataLabelLayoutPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_RadialBarNativeDataLabelLayoutPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_PieNativeDataLabelLayoutPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_LibreOfficePieNativeDataLabelLayoutPlugin._defaultPlugin, false);

            // Legend symbol size plugin, registered last and without a flag.
            PluginCollection.defaultPluginCollection.register(_DefaultLegendSymbolSizePlugin.defaultPlugin);
        }
    }
}
