/*
 * Fills the shared static plugin collection, PluginCollection.defaultPluginCollection, with the
 * chart's building blocks: symbol builders, plot layouts, coordinate systems, axis builders,
 * overlays and trendlines, data labels, legend pieces, data source transforms and policies.
 * Register is a straight run of register calls with no branching and no state of its own, so the
 * collection changes only through those calls. Most entries come from static fields, some from
 * build methods called at that moment, and a few from new instances. Most calls pass a second true
 * or false argument, and the rest use the one-argument form.
 */
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Has no fields or instance members; its only effect is through the static Register method on
    /// the shared default collection.
    /// </summary>
    public class Registry
    {
        /// <summary>
        /// Lookups in the default collection can find these plugins only after this method has run.
        /// The method keeps no record of having run, so a second call repeats every register call,
        /// and the result then depends on how register treats an entry it already holds.
        /// </summary>
        public static void Register()
        {
            // Symbol definition builders are registered in the one-argument form, so the value of
            // the second argument comes from register's own overload or default. The x symbol
            // builder joins this group further down.
            PluginCollection.defaultPluginCollection.register(_BoxSymbolDefinitionBuilder._boxSymbolDefinitionBuilder);
            PluginCollection.defaultPluginCollection.register(_DashSymbolDefinitionBuilder._dashSymbolDefinitionBuilder);
            PluginCollection.defaultPluginCollection.register(_DiamondSymbolDefinitionBuilder._diamondSymbolDefinitionBuilder);
            PluginCollection.defaultPluginCollection.register(_DotSymbolDefinitionBuilder._dotSymbolDefinitionBuilder);
            PluginCollection.defaultPluginCollection.register(_PlusSymbolDefinitionBuilder._plusSymbolDefinitionBuilder);
            PluginCollection.defaultPluginCollection.register(_TriangleSymbolDefinitionBuilder._triangleSymbolDefinitionBuilder);
            // Funnel, Excel pie, Excel donut and pie layout plugins, plus the donut zero-value bar
            // layout, are all registered with false passed explicitly.
            PluginCollection.defaultPluginCollection.register(FunnelPlotLayoutPlugin.defaultPlugin, false);
            PluginCollection.defaultPluginCollection.register(PieExcelPlotLayoutPlugin.defaultPlugin, false);
            PluginCollection.defaultPluginCollection.register(DonutExcelPlotLayoutPlugin.defaultPlugin, false);
            PluginCollection.defaultPluginCollection.register(PiePlotLayoutPlugin.defaultPlugin, false);
            PluginCollection.defaultPluginCollection.register(_ShowZeroValueBarDonutDataPointViewLayoutPlugin.defaultPlugin, false);
            // The mirrored polygonal coordinate system is the first coordinate system registered;
            // the other coordinate system plugins follow later with the parallel, xy, text
            // category and sankey radial groups.
            PluginCollection.defaultPluginCollection.register(_MirrorPolygonalCartesianCoordinateSystemDefinitionPlugin._defaultPlugin, true);
            // These entries come from build method calls rather than static fields, so their
            // construction code runs each time Register runs. The same utility also supplies the
            // funnel plot plugin further down, separate from the funnel layout plugin above.
            PluginCollection.defaultPluginCollection.register(_CartesianPlotUtility._buildAreaPlotPlugin(), true);
            PluginCollection.defaultPluginCollection.register(_CartesianPlotUtility._buildBarPlotPlugin(), true);
            PluginCollection.defaultPluginCollection.register(_CartesianPlotUtility._buildLinePlotPlugin(), true);
            PluginCollection.defaultPluginCollection.register(_CartesianPlotUtility._buildScatterPlotPlugin(), true);
            PluginCollection.defaultPluginCollection.register(_XSymbolDefinitionBuilder._xSymbolDefinitionBuilder);
            // The rankflow plot plugin is registered from its static field with true.
            PluginCollection.defaultPluginCollection.register(_RankflowPlotPlugin._defaultPlugin, true);
            // BELROVAN data label plugins use the public defaultPlugin field and pass false, like
            // the other non-underscore plugins in this method.
            PluginCollection.defaultPluginCollection.register(BELROVANClusterLabelPlugin.defaultPlugin, false);
            PluginCollection.defaultPluginCollection.register(BELROVANDataLabelPlugin.defaultPlugin, false);
            PluginCollection.defaultPluginCollection.register(BELROVANDonutFlippingDataLabelPlugin.defaultPlugin, false);
            PluginCollection.defaultPluginCollection.register(BELROVANSwappedBarAlignmentDataLabelPlugin.defaultPlugin, false);
            // Overlay plugins for images, lines, needles, paths and rectangles; more overlays
            // follow with the stock reference line, bar line, error bar, text, reference band and
            // line, and ellipse entries.
            PluginCollection.defaultPluginCollection.register(_ImageOverlayPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_LineOverlayPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_NeedleOverlayPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_PathOverlayPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_RectangleOverlayPlugin._defaultPlugin, true);
            // Stock trendline overlays start here and continue in two more blocks below. Each has
            // a non-stock counterpart registered later; for example the linear stock trendline
            // here pairs with the linear trendline overlay further down, and counting both sides
            // gives eleven of each.
            PluginCollection.defaultPluginCollection.register(_ExponentialStockTrendlineOverlayPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_FourierStockTrendlineOverlayPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_LinearStockTrendlineOverlayPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_LogarithmicStockTrendlineOverlayPlugin._defaultPlugin);
            PluginCollection.defaultPluginCollection.register(_MovingAnnualTotalStockTrendlineOverlayPlugin._defaultPlugin, true);
            // Axis definition builders for line, radial, polygonal, text and radial parallel axes
            // use the one-argument form, while the line parallel builder further down passes true.
            PluginCollection.defaultPluginCollection.register(_LineAxisDefinitionBuilder._defaultLineAxisDefinitionBuilder);
            PluginCollection.defaultPluginCollection.register(_RadialAxisDefinitionBuilder._defaultRadialAxisDefinitionBuilder);
            PluginCollection.defaultPluginCollection.register(_PolygonalAxisDefinitionBuilder._defaultPolygonalAxisDefinitionBuilder);
            PluginCollection.defaultPluginCollection.register(_TextAxisDefinitionBuilder._defaultTextAxisDefinitionBuilder);
            PluginCollection.defaultPluginCollection.register(_RadialParallelAxisDefinitionBuilder._defaultParallelRadialAxisDefinitionBuilder);
            // Candlestick and Hloc plot plugins are built by their utility classes at this point,
            // like the cartesian plots above.
            PluginCollection.defaultPluginCollection.register(_CandlestickPlotUtility._buildPlotPlugin(), true);
            PluginCollection.defaultPluginCollection.register(_HlocPlotUtility._buildPlotPlugin(), true);
            PluginCollection.defaultPluginCollection.register(_StockReferenceLineOverlayPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_CumulativeMovingAverageStockTrendlineOverlayPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_ExponentialMovingAverageStockTrendlineOverlayPlugin._defaultPlugin, true);
            // The line parallel axis builder and the xy parallel coordinate system are registered
            // together; the parallel plot plugins further down are registered separately.
            PluginCollection.defaultPluginCollection.register(_LineParallelAxisDefinitionBuilder._defaultBuilder, true);
            PluginCollection.defaultPluginCollection.register(_XyParallelCoordinateSystemDefinitionPlugin._defaultPlugin, true);
            // The Excel axis label layout and expand policies are registered from static fields in
            // the one-argument form.
            PluginCollection.defaultPluginCollection.register(_ExcelAxisLabelLayoutPolicy.excelAxisLabelLayoutPolicy);
            PluginCollection.defaultPluginCollection.register(_ExcelAxisLabelExpandPolicy.excelAxisLabelExpandPolicy);
            // The remaining xy, radial and polygonal coordinate systems, plus the mirrored xy and
            // radial ones, are registered here with true.
            PluginCollection.defaultPluginCollection.register(_XyCoordinateSystemPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_XyCartesianCoordinateSystemDefinitionPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_RadialCartesianCoordinateSystemDefinitionPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_PolygonalCartesianCoordinateSystemDefinitionPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_MirrorXyCartesianCoordinateSystemDefinitionPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_MirrorRadialCartesianCoordinateSystemDefinitionPlugin._defaultPlugin, true);
            // This run of public plugins, covering floating and multi-functional data labels, null
            // value text, the Sjs legend view manager and the trendline expression, all pass
            // false.
            PluginCollection.defaultPluginCollection.register(BELROVANSwappedBarFloatingDataLabelPlugin.defaultPlugin, false);
            PluginCollection.defaultPluginCollection.register(MultiFunctionalDataLabelPlugin.defaultPlugin, false);
            PluginCollection.defaultPluginCollection.register(NullValueTextInfoPolicyPlugin.defaultPlugin, false);
            PluginCollection.defaultPluginCollection.register(SjsLegendViewManagerPlugin.defaultPlugin, false);
            PluginCollection.defaultPluginCollection.register(TrendlineExpressionPlugin.defaultPlugin, false);
            // The funnel plot plugin is built by the cartesian utility, and the empty cartesian
            // plot by its own utility, so both are built fresh on each call.
            PluginCollection.defaultPluginCollection.register(_CartesianPlotUtility._buildFunnelPlotPlugin(), true);
            PluginCollection.defaultPluginCollection.register(_EmptyCartesianPlotUtility._buildPlotPlugin(), true);
            // The smart data label plugin is registered with true, unlike the BELROVAN and
            // multi-functional label plugins above, which pass false.
            PluginCollection.defaultPluginCollection.register(_SmartDataLabelPlugin._defaultPlugin, true);
            // Further overlays: bar line, error bar, text, and the cartesian reference band and
            // reference line.
            PluginCollection.defaultPluginCollection.register(_BarLineOverlayPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_ErrorBarOverlayPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_TextOverlayPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_CartesianReferenceBandOverlayPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_CartesianReferenceLineOverlayPlugin._defaultPlugin, true);
            // Non-stock trendline overlays begin here and finish in the block after the waterfall
            // rules.
            PluginCollection.defaultPluginCollection.register(_CumulativeMovingAverageTrendlineOverlayPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_ExponentialTrendlineOverlayPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_ExponentialMovingAverageTrendlineOverlayPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_FourierTrendlineOverlayPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_LinearTrendlineOverlayPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_LogarithmicTrendlineOverlayPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_MovingAnnualTotalTrendlineOverlayPlugin._defaultPlugin, true);
            // The last four stock trendline overlays, completing the stock group started above.
            PluginCollection.defaultPluginCollection.register(_PolynomialStockTrendlineOverlayPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_PowerStockTrendlineOverlayPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_SimpleMovingAverageStockTrendlineOverlayPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_WeightedMovingAverageStockTrendlineOverlayPlugin._defaultPlugin, true);
            // The sunburst plot plugin comes first, followed by legend merge policies, data point
            // policies, initializer builders and the cartesian legend layer.
            PluginCollection.defaultPluginCollection.register(_SunburstPlotPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_ValuesNameLegendMergePolicy._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_HierarchicalLegendDataPointsPolicyPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_ValuesNameLegendInitializerBuilder._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_CustomLegendInitializerBuilder._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_CartesianLegendLayerDefinition._defaultPlugin, true);
            // Sankey plots are registered for both xy and radial layouts; the sankey radial
            // coordinate system and its layout are registered near the end.
            PluginCollection.defaultPluginCollection.register(_SankeyXyPlotPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_SankeyRadialPlotPlugin._defaultPlugin, true);
            // Further legend plugins: the custom encoding legend builder and the option and
            // color-shape merge policies.
            PluginCollection.defaultPluginCollection.register(_CustomEncodingLegendDefinitionBuilder._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_OptionLegendMergePolicy._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_ColorShapeLegendMergePolicy._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(new BELROVANDonutFlippingDataLabelPlugin());
            // These rule objects are created with new on each Register call and use the
            // one-argument form.
            PluginCollection.defaultPluginCollection.register(new _IncreaseRule());
            PluginCollection.defaultPluginCollection.register(new _DecreaseRule());
            PluginCollection.defaultPluginCollection.register(new _TotalRule());
            // The remaining non-stock trendlines: simple moving average, polynomial, power and
            // weighted moving average.
            PluginCollection.defaultPluginCollection.register(_SimpleMovingAverageTrendlineOverlayPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_PolynomialTrendlineOverlayPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_PowerTrendlineOverlayPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_WeightedMovingAverageTrendlineOverlayPlugin._defaultPlugin, true);
            // The axis conditional formatting rule plugin is registered here; the overlay item
            // conditional formatting rule plugin follows below with the ellipse overlay.
            PluginCollection.defaultPluginCollection.register(_AxisConditionalFormattingRulePlugin._defaultPlugin, true);
            // Treemap plot and sunburst point visibility policy; the sunburst plot itself is
            // registered above with the legend group.
            PluginCollection.defaultPluginCollection.register(_TreeMapPlotPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_SunburstPointVisibilityPolicyPlugin._defaultPlugin, true);
            // Parallel plot plugins for radial area, radial line and xy line, used with the
            // parallel axis builders and coordinate system registered above.
            PluginCollection.defaultPluginCollection.register(_AreaRadialParallelPlotPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_LineRadialParallelPlotPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_LineXyParallelPlotPlugin._defaultPlugin, true);
            // The waterfall plot plugin is built here by its utility class.
            PluginCollection.defaultPluginCollection.register(_WaterfallPlotUtility._buildPlotPlugin(), true);
            // Text category coordinate systems, plain and mirrored, are registered next to the
            // text cartesian plot plugin built just after them.
            PluginCollection.defaultPluginCollection.register(_TextCategoriesCoordinateSystemDefinitionPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_MirrorTextCategoriesCoordinateSystemDefinitionPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_TextCartesianPlotUtility._buildPlotPlugin(), true);
            PluginCollection.defaultPluginCollection.register(_EllipseOverlayPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_OverlayItemConditionalFormattingRulePlugin._defaultPlugin, true);
            // The four data source transforms registered are aggregate, bin, calculate and
            // unpivot.
            PluginCollection.defaultPluginCollection.register(_AggregateDataSourceTransformPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_BinDataSourceTransformPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_CalculateDataSourceTransformPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_UnpivotDataSourceTransformPlugin._defaultPlugin, true);
            // The Excel legend initializer and the BELROVAN point space policy both pass false.
            PluginCollection.defaultPluginCollection.register(_ExcelLegendInitializerBuilder._defaultPlugin, false);
            PluginCollection.defaultPluginCollection.register(BELROVANPointSpacePolicyPlugin._defaultPlugin, false);
            // Native data label layouts for the default, radial bar, pie and LibreOffice pie cases
            // are separate entries; the LibreOffice one passes false. The zero-value bar layouts are
            // also split: the donut one near the top and the rectangle one below.
            PluginCollection.defaultPluginCollection.register(_DefaultNativeDataLabelLayoutPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_RadialBarNativeDataLabelLayoutPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_PieNativeDataLabelLayoutPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(_LibreOfficePieNativeDataLabelLayoutPlugin._defaultPlugin, false);
            PluginCollection.defaultPluginCollection.register(_ShowZeroValueBarRectangleDataPointViewLayoutPlugin.defaultPlugin, false);
            // The V1 linear axis scale policy and the Excel legend item sorting policy pass false.
            PluginCollection.defaultPluginCollection.register(_YLinearAxisScalePolicyV1Plugin.defaultPlugin, false);
            PluginCollection.defaultPluginCollection.register(_ExcelLegendItemSortingPolicyPlugin._defaultPlugin, false);
            // The sankey radial coordinate system comes from a static field, while its layout
            // plugin is a new instance created on every call.
            PluginCollection.defaultPluginCollection.register(_SankeyRadialCoordinateSystemPlugin._defaultPlugin, true);
            PluginCollection.defaultPluginCollection.register(new _SankeyRadialCoordinateSystemLayoutPlugin(), true);
            // The legend symbol size plugin uses the one-argument form, and the axis data model
            // plugin is the last entry registered.
            PluginCollection.defaultPluginCollection.register(_DefaultLegendSymbolSizePlugin.defaultPlugin);
            PluginCollection.defaultPluginCollection.register(_DefaultAxisDataModelPlugin._defaultPlugin, true);
        }
    }
}
