/*
 * Declares the interface contracts that the chart layer's classes implement and call one another
 * through. Builders turn definitions, views or lists of legends into legend, symbol, overlay and
 * label-layout objects. View and model interfaces cover legends, axes, overlays, line series and
 * parallel plots. Render-engine elements describe single lines and polylines, and policies cover
 * linear, logarithmic and ordinal axis scales. Every declaration here is an interface and holds no
 * logic, and many extend IQueryInterface or the IView, IViewModel and IModel chain, so one object
 * can answer to several of these contracts at once.
 */
namespace GrapeCity.DataVisualization.Chart
{
}
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Builder that combines many legend views into one list view, given the legend layer view that
    /// contains them.
    /// </summary>
    public interface ILegendListViewBuilder /* GrapeCity.DataVisualization.Chart.ILegendListViewBuilder */
    {
        /// <summary>
        /// The layer view is passed with the views so the result can be built in the context of its
        /// owning layer. The order of legendViews is whatever order the caller passes in.
        /// </summary>
        ILegendListView _buildLegendListView(ILegendLayerView legendLayerView, System.Collections.Generic.List<ILegendView> legendViews); // GrapeCity.DataVisualization.Chart.ILegendListViewBuilder._buildLegendListView
    }
}
namespace GrapeCity.DataVisualization.Chart
{
}
namespace GrapeCity.DataVisualization.Chart
{
}
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Extends IQueryInterface, so a merge-policy builder can be found through the same query
    /// mechanism as other components rather than only by direct reference.
    /// </summary>
    public interface ILegendMergePolicyBuilder : IQueryInterface /* GrapeCity.DataVisualization.Chart.ILegendMergePolicyBuilder */
    {
        /// <summary>
        /// Receives the whole list of legend data models at once, so one policy can decide across
        /// all legends together instead of pairing them one at a time.
        /// </summary>
        ILegendMergePolicy _buildLegendMergePolicy(System.Collections.Generic.List<ILegendDataModel> legends); // GrapeCity.DataVisualization.Chart.ILegendMergePolicyBuilder._buildLegendMergePolicy
    }
}
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Read-only legend model. kind is typed double rather than as an enum, so any check against it
    /// is a numeric comparison.
    /// </summary>
    public interface ILegendModel : IViewModel, IModel, IQueryInterface /* GrapeCity.DataVisualization.Chart.ILegendModel */
    {
        string title { get; } // GrapeCity.DataVisualization.Chart.ILegendModel.title
        double kind { get; } // GrapeCity.DataVisualization.Chart.ILegendModel.kind
    }
}
namespace GrapeCity.DataVisualization.Chart
{
}
namespace GrapeCity.DataVisualization.Chart
{
}
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Yields the color for a legend symbol. ILegendSymbolView exposes one of these builders, and
    /// the builder in turn takes that view, so each side can reach the other.
    /// </summary>
    public interface ILegendSymbolColorBuilder /* GrapeCity.DataVisualization.Chart.ILegendSymbolColorBuilder */
    {
        /// <summary>
        /// The only input is the symbol view, so any color decision must come from what the view
        /// itself exposes.
        /// </summary>
        IColor _buildLegendSymbolColor(ILegendSymbolView legendSymbolView); // GrapeCity.DataVisualization.Chart.ILegendSymbolColorBuilder._buildLegendSymbolColor
    }
}
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Yields a drawing style for a legend symbol. The same builder serves both symbol and
    /// non-symbol styling, and the isSymbol flag selects between them.
    /// </summary>
    public interface ILegendSymbolStyleBuilder /* GrapeCity.DataVisualization.Chart.ILegendSymbolStyleBuilder */
    {
        /// <summary>
        /// The render context is passed alongside the view, so the resulting style can depend on
        /// the current render pass as well as on the view's own options.
        /// </summary>
        IStyle _buildLegendSymbolStyle(ILegendSymbolView legendSymbolView, IRenderContext context, bool isSymbol); // GrapeCity.DataVisualization.Chart.ILegendSymbolStyleBuilder._buildLegendSymbolStyle
    }
}
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Legend symbol view that is a rectangle-layout view, a legend-item symbol model and a shape
    /// model at once. It can be laid out, read as a model and drawn as a shape through a single
    /// reference.
    /// </summary>
    public interface ILegendSymbolView : IRectangleLayoutView, IView, IQueryInterface, ILegendItemSymbolModel, IViewModel, IModel, IShapeModel /* GrapeCity.DataVisualization.Chart.ILegendSymbolView */
    {
        /// <summary>
        /// Color builder tied to this symbol. The builder's method takes a symbol view, so callers
        /// typically pass this same view back to it.
        /// </summary>
        ILegendSymbolColorBuilder _colorBuilder { get; } // GrapeCity.DataVisualization.Chart.ILegendSymbolView._colorBuilder
        /// <summary>
        /// A method rather than a property, so the answer can be worked out at call time instead of
        /// being stored.
        /// </summary>
        bool _showSymbol(); // GrapeCity.DataVisualization.Chart.ILegendSymbolView._showSymbol
        /// <summary>
        /// Link back to the legend item view that owns this symbol, letting symbol code read
        /// item-level state.
        /// </summary>
        ILegendItemView _legendItemView(); // GrapeCity.DataVisualization.Chart.ILegendSymbolView._legendItemView
        /// <summary>
        /// The next four getters return separate option objects for data-point, selected,
        /// unselected and text styling. A style builder can pick among them without a reference to
        /// the series.
        /// </summary>
        GrapeCity.DataVisualization.Options.IDataPointStyleOption _getDataPointStyleOption(); // GrapeCity.DataVisualization.Chart.ILegendSymbolView._getDataPointStyleOption
        GrapeCity.DataVisualization.Options.ISelectionStyleOption _getSelectedStyle(); // GrapeCity.DataVisualization.Chart.ILegendSymbolView._getSelectedStyle
        GrapeCity.DataVisualization.Options.ISelectionStyleOption _getUnselectedStyle(); // GrapeCity.DataVisualization.Chart.ILegendSymbolView._getUnselectedStyle
        GrapeCity.DataVisualization.Options.ITextStyleOption _getTextStyle(); // GrapeCity.DataVisualization.Chart.ILegendSymbolView._getTextStyle
        /// <summary>
        /// Sizing takes an IRender, so the symbol size is computed against a renderer rather than
        /// from model values alone.
        /// </summary>
        ISize _calculateSymbolSize(IRender render); // GrapeCity.DataVisualization.Chart.ILegendSymbolView._calculateSymbolSize
    }
}
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Builder that creates the symbol view for one legend item from that item view and the plot
    /// definition it belongs to.
    /// </summary>
    public interface ILegendSymbolViewBuilder /* GrapeCity.DataVisualization.Chart.ILegendSymbolViewBuilder */
    {
        ILegendSymbolView _buildLegendSymbolView(ILegendItemView legendItemView, IPlotDefinition plotDefinition); // GrapeCity.DataVisualization.Chart.ILegendSymbolViewBuilder._buildLegendSymbolView

        /// <summary>
        /// Equality comparer over plot config options. It can be given to dictionaries or sets so
        /// that option objects are grouped by this comparer's rule instead of by reference.
        /// </summary>
        IEqualityComparer<GrapeCity.DataVisualization.Options.IPlotConfigOption> _plotConfigOptionUsageEqualityComparer { get; } // GrapeCity.DataVisualization.Chart.ILegendSymbolViewBuilder._plotConfigOptionUsageEqualityComparer
    }
}
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Read-only model holding a legend title as a plain string.
    /// </summary>
    public interface ILegendTitleModel : IViewModel, IModel, IQueryInterface /* GrapeCity.DataVisualization.Chart.ILegendTitleModel */
    {
        string title { get; } // GrapeCity.DataVisualization.Chart.ILegendTitleModel.title
    }
}
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Legend title view that is a rectangle view with metrics, a layout view, a label view and the
    /// title model. It can be measured, placed, drawn as text and read as data.
    /// </summary>
    public interface ILegendTitleView : IRectangleView, IView, IQueryInterface, IRectangleViewMetrics, IRectangleLayoutView, ILabelView, ILegendTitleModel, IViewModel, IModel, IShapeModel /* GrapeCity.DataVisualization.Chart.ILegendTitleView */
    {
        /// <summary>
        /// Returns the overflow mode from the Options namespace that applies to the title text,
        /// read through a method at call time.
        /// </summary>
        GrapeCity.DataVisualization.Options.TextOverflow _textOverflow(); // GrapeCity.DataVisualization.Chart.ILegendTitleView._textOverflow
    }
}
namespace GrapeCity.DataVisualization.Chart
{
}
namespace GrapeCity.DataVisualization.Chart
{
}
namespace GrapeCity.DataVisualization.Chart
{
}
namespace GrapeCity.DataVisualization.Chart
{
}
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Annotation overlay that is also a legend overlay definition and carries both a plot
    /// definition and a config option. A line annotation can therefore appear in legends as well as
    /// on the plot.
    /// </summary>
    public interface ILineAnnotationDefinition : IAnnotationOverlayDefinition, IOverlayDefinition, IDefinition, GrapeCity.DataVisualization.Options.IWithDvConfigOption, IWithPlotDefinition, ILegendOverlayDefinition /* GrapeCity.DataVisualization.Chart.ILineAnnotationDefinition */
    {
        /// <summary>
        /// Gives the typed line-overlay option, so callers need not downcast the generic option
        /// that IWithDvConfigOption carries.
        /// </summary>
        GrapeCity.DataVisualization.Options.ILineOverlayOption _getLineOverlayOption(); // GrapeCity.DataVisualization.Chart.ILineAnnotationDefinition._getLineOverlayOption
    }
}
namespace GrapeCity.DataVisualization.Chart
{
}
namespace GrapeCity.DataVisualization.Chart
{
}
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Tick label of a line axis, combining overlap handling, hover, identity and
    /// conditional-formatting support with axis-label and tick-value models.
    /// </summary>
    public interface ILineAxisLabelView : IAxisTickLabelView, IAxisLabelView, IOverlapLabelView, ILabelView, IView, IQueryInterface, IHoverView, IIdentityView, ISupportConditionalFormattingRuleView, ISupportConditionalFormattingRuleActionPropertyAccessor, IAxisLabelModel, IViewModel, IModel, ITickValueModel /* GrapeCity.DataVisualization.Chart.ILineAxisLabelView */
    {
        /// <summary>
        /// The only member that mutates, and it sets the region that limits where the label draws.
        /// Callers change clipping through this call rather than through a property.
        /// </summary>
        void _setClipping(IRegion clipping); // GrapeCity.DataVisualization.Chart.ILineAxisLabelView._setClipping
    }
}
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Axis-line view that can also be laid out as a rectangle.
    /// </summary>
    public interface ILineAxisLineView : IAxisLineView, IView, IQueryInterface, IRectangleLayoutView /* GrapeCity.DataVisualization.Chart.ILineAxisLineView */
    {
        /// <summary>
        /// The line's own rectangle and its clipping rectangle are returned separately, so the
        /// drawn area and the visible area can differ.
        /// </summary>
        IRectangle _rectangle(); // GrapeCity.DataVisualization.Chart.ILineAxisLineView._rectangle
        IRectangle _getClippingRectangle(); // GrapeCity.DataVisualization.Chart.ILineAxisLineView._getClippingRectangle
        /// <summary>
        /// Width is returned as a plain double, not as a nullable, so callers always receive a
        /// number.
        /// </summary>
        double _getWidth(); // GrapeCity.DataVisualization.Chart.ILineAxisLineView._getWidth
    }
}
namespace GrapeCity.DataVisualization.Chart
{
}
namespace GrapeCity.DataVisualization.Chart
{
}
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Pair of coordinate values for the two ends of a line, both reached through methods.
    /// </summary>
    public interface ILineCoordinateValues : IQueryInterface /* GrapeCity.DataVisualization.Chart.ILineCoordinateValues */
    {
        ICoordinateValue _start(); // GrapeCity.DataVisualization.Chart.ILineCoordinateValues._start
        ICoordinateValue _end(); // GrapeCity.DataVisualization.Chart.ILineCoordinateValues._end
    }
}
namespace GrapeCity.DataVisualization.Chart
{
}
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Overlay item model whose start and end are strings, unlike ILineCoordinateValues, which
    /// gives ICoordinateValue objects. Turning these strings into positions happens outside this
    /// contract.
    /// </summary>
    public interface ILineOverlayItemModel : IOverlayItemModel, IViewModel, IModel, IQueryInterface /* GrapeCity.DataVisualization.Chart.ILineOverlayItemModel */
    {
        string start { get; } // GrapeCity.DataVisualization.Chart.ILineOverlayItemModel.start
        string end { get; } // GrapeCity.DataVisualization.Chart.ILineOverlayItemModel.end
    }
}
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Line series view of a parallel plot with hover, selection, identity, conditional formatting
    /// and the three style-option mixins.
    /// </summary>
    public interface ILineParalleSeriesView : IParallelSeriesView, ISeriesView, IView, IQueryInterface, IHoverView, ISelectingView, IIdentityView, ISupportConditionalFormattingRuleView, ISupportConditionalFormattingRuleActionPropertyAccessor, IViewModel, IModel, GrapeCity.DataVisualization.Options.IWithDataPointStyleOption, GrapeCity.DataVisualization.Options.IWithSelectedStyleOption, GrapeCity.DataVisualization.Options.IWithUnselectedStyleOption /* GrapeCity.DataVisualization.Chart.ILineParalleSeriesView */
    {
        /// <summary>
        /// Draws the connecting lines from a list of style-split curves, so a series whose style
        /// changes along its length arrives as separate curve pieces.
        /// </summary>
        void _renderConnectingLines(IRender render, IRenderContext context, System.Collections.Generic.List<IStyleSplitSeriesCurve> seriesCurves); // GrapeCity.DataVisualization.Chart.ILineParalleSeriesView._renderConnectingLines
        /// <summary>
        /// Length of one series segment, as a double.
        /// </summary>
        double _getSeriesSegmentLength(); // GrapeCity.DataVisualization.Chart.ILineParalleSeriesView._getSeriesSegmentLength
        /// <summary>
        /// Visitor-style walk over series segments. TContext must implement ITraverseContext, and
        /// the context object passed here is handed along to the callback, so traversal state lives
        /// in that object rather than in the view.
        /// </summary>
        void _traverseSeriesSegment<TContext>(ITraverseSeriesSegmentCallBack<IStyleSplitSeriesCurve, TContext> callback, TContext context) where TContext : ITraverseContext; // GrapeCity.DataVisualization.Chart.ILineParalleSeriesView._traverseSeriesSegment
    }
    /// <summary>
    /// Line series view of a parallel plot, typed by its point views; it draws its series curves
    /// as one line shape.
    /// </summary>
    public interface ILineParalleSeriesView<TPointView> : IParallelSeriesView, ILineSeriesGraphicShapeView<TPointView>, IWithLineAspect, IWithSwapAxes where TPointView : class, IXyLocation
    {
    }
}
namespace GrapeCity.DataVisualization.Chart
{
}
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Render-engine element for one straight line. Its endpoints are read-only, and its stroke
    /// settings can be changed after creation.
    /// </summary>
    public interface ILineRenderEngineElement : IRenderEngineElement /* GrapeCity.DataVisualization.Chart.ILineRenderEngineElement */
    {
        /// <summary>
        /// The four endpoint coordinates are fixed for the element's lifetime, since the interface
        /// offers no setters for them.
        /// </summary>
        double x1 { get; } // GrapeCity.DataVisualization.Chart.ILineRenderEngineElement.x1
        double y1 { get; } // GrapeCity.DataVisualization.Chart.ILineRenderEngineElement.y1
        double x2 { get; } // GrapeCity.DataVisualization.Chart.ILineRenderEngineElement.x2
        double y2 { get; } // GrapeCity.DataVisualization.Chart.ILineRenderEngineElement.y2
        /// <summary>
        /// Stroke opacity, width and scaling are nullable, so each can be left without a value.
        /// Stroke color is a reference type and the dash pattern is a string.
        /// </summary>
        System.Nullable<double> strokeOpacity { get; set; } // GrapeCity.DataVisualization.Chart.ILineRenderEngineElement.strokeOpacity
        IColor stroke { get; set; } // GrapeCity.DataVisualization.Chart.ILineRenderEngineElement.stroke
        System.Nullable<double> strokeWidth { get; set; } // GrapeCity.DataVisualization.Chart.ILineRenderEngineElement.strokeWidth
        string strokeDasharray { get; set; } // GrapeCity.DataVisualization.Chart.ILineRenderEngineElement.strokeDasharray
        /// <summary>
        /// Nullable flag, so it has three states: true, false or no value.
        /// </summary>
        System.Nullable<bool> scalingStroke { get; set; } // GrapeCity.DataVisualization.Chart.ILineRenderEngineElement.scalingStroke
    }
}
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Series shape view drawn from curve segments.
    /// </summary>
    public interface ILineSeriesGraphicShapeView : ISeriesGraphicShapeView /* GrapeCity.DataVisualization.Chart.ILineSeriesGraphicShapeView */
    {
        /// <summary>
        /// Same visitor pattern as _traverseSeriesSegment. The callback works on
        /// ISeriesCurveSegment, and the caller's TContext carries state across calls.
        /// </summary>
        void _traverseCurveSegment<TContext>(ITraverseSeriesCurveSegmentCallBack<ISeriesCurveSegment, TContext> callback, TContext context) where TContext : ITraverseContext; // GrapeCity.DataVisualization.Chart.ILineSeriesGraphicShapeView._traverseCurveSegment
        /// <summary>
        /// Renders from an explicit segment list, so the segments to draw are chosen by the caller,
        /// not read inside the call.
        /// </summary>
        void _renderSeriesGraphicShape(IRender render, IRenderContext context, System.Collections.Generic.List<ISeriesCurveSegment> seriesShape); // GrapeCity.DataVisualization.Chart.ILineSeriesGraphicShapeView._renderSeriesGraphicShape
    }
}
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Measured result for one line of text. The cloneable contract returns the same interface
    /// type, so copies keep their typed text and size.
    /// </summary>
    public interface ILineStringMetricsResult : ICloneable<ILineStringMetricsResult> /* GrapeCity.DataVisualization.Chart.ILineStringMetricsResult */
    {
        string text { get; } // GrapeCity.DataVisualization.Chart.ILineStringMetricsResult.text
        /// <summary>
        /// Size of the measured text. IMultiLineStringMetricsResult keeps one of these results per
        /// line.
        /// </summary>
        ISize size { get; } // GrapeCity.DataVisualization.Chart.ILineStringMetricsResult.size
    }
}
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Path command that draws a straight line to a point. Equality is declared against
    /// IPathCommand, so comparisons are defined across every command kind, not only line-to.
    /// </summary>
    public interface ILineToPathCommand : IPathCommand, ICloneable<IPathCommand>, IEquatable<IPathCommand> /* GrapeCity.DataVisualization.Chart.ILineToPathCommand */
    {
        double x { get; } // GrapeCity.DataVisualization.Chart.ILineToPathCommand.x
        double y { get; } // GrapeCity.DataVisualization.Chart.ILineToPathCommand.y
    }
}
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Transform info described by a start point and an end point.
    /// </summary>
    public interface ILineTransformInfo : ITransformInfo, IEquatable<ITransformInfo>, ICloneable<ITransformInfo> /* GrapeCity.DataVisualization.Chart.ILineTransformInfo */
    {
        IPoint _getStart(); // GrapeCity.DataVisualization.Chart.ILineTransformInfo._getStart
        IPoint _getEnd(); // GrapeCity.DataVisualization.Chart.ILineTransformInfo._getEnd
        /// <summary>
        /// Both ends are updated in one call, so a caller never needs to leave the transform with
        /// only one end changed.
        /// </summary>
        void _updateLocation(IPoint start, IPoint end); // GrapeCity.DataVisualization.Chart.ILineTransformInfo._updateLocation
    }
}
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Scale policy for linear axes, exposing each step of range and tick calculation as a separate
    /// public method.
    /// </summary>
    public interface ILinearAxisScalePolicy : IAxisScalePolicy, IQueryInterface /* GrapeCity.DataVisualization.Chart.ILinearAxisScalePolicy */
    {
        /// <summary>
        /// Only min and max must be given. The custom bounds default to null and both use-actual
        /// flags default to false, so a two-argument call means no user overrides.
        /// </summary>
        IDataDomain calculateMinMax(System.Nullable<double> min, System.Nullable<double> max, System.Nullable<double> customMin = default, System.Nullable<double> customMax = default, bool useActualMin = false, bool useActualMax = false); // GrapeCity.DataVisualization.Chart.ILinearAxisScalePolicy.calculateMinMax
        /// <summary>
        /// Same inputs as calculateMinMax but with every argument required, so callers must state
        /// the custom bounds and flags explicitly.
        /// </summary>
        IDataDomain calculateCustomMinMax(System.Nullable<double> min, System.Nullable<double> max, System.Nullable<double> customMin, System.Nullable<double> customMax, bool useActualMin, bool useActualMax); // GrapeCity.DataVisualization.Chart.ILinearAxisScalePolicy.calculateCustomMinMax
        /// <summary>
        /// Takes non-nullable bounds, so callers must already have resolved min and max before
        /// adjusting them against an origin.
        /// </summary>
        IDataDomain adjustMinMaxByOrigin(double min, double max, double origin); // GrapeCity.DataVisualization.Chart.ILinearAxisScalePolicy.adjustMinMaxByOrigin
        double calculateNiceMax(double max, double majorUnit); // GrapeCity.DataVisualization.Chart.ILinearAxisScalePolicy.calculateNiceMax
        double calculateNiceMin(double min, double majorUnit); // GrapeCity.DataVisualization.Chart.ILinearAxisScalePolicy.calculateNiceMin
        /// <summary>
        /// Derives a unit from a data range and a requested tick count, both doubles. The log and
        /// ordinal policies use different inputs for their unit calculations.
        /// </summary>
        double calculateMajorUnit(double range, double tickNumber); // GrapeCity.DataVisualization.Chart.ILinearAxisScalePolicy.calculateMajorUnit
        /// <summary>
        /// Bounds may be null while unit and precision are required. Tick values come back as a
        /// list of doubles.
        /// </summary>
        System.Collections.Generic.List<double> calculateTicks(System.Nullable<double> min, System.Nullable<double> max, double unit, double precision); // GrapeCity.DataVisualization.Chart.ILinearAxisScalePolicy.calculateTicks
        IDataDomain calculateValueRange(double min, double max); // GrapeCity.DataVisualization.Chart.ILinearAxisScalePolicy.calculateValueRange
    }
}
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Linear gradient color that exposes both the x1, y1, x2, y2 endpoints and an angle in degree,
    /// plus its ordered color stops.
    /// </summary>
    public interface ILinearGradientColor : IColor, IEquatable<IColor> /* GrapeCity.DataVisualization.Chart.ILinearGradientColor */
    {
        /// <summary>
        /// Coordinate system from the Options namespace that the endpoints are expressed in.
        /// </summary>
        GrapeCity.DataVisualization.Options.GradientUnits gradientUnits { get; } // GrapeCity.DataVisualization.Chart.ILinearGradientColor.gradientUnits
        double x1 { get; } // GrapeCity.DataVisualization.Chart.ILinearGradientColor.x1
        double y1 { get; } // GrapeCity.DataVisualization.Chart.ILinearGradientColor.y1
        double x2 { get; } // GrapeCity.DataVisualization.Chart.ILinearGradientColor.x2
        double y2 { get; } // GrapeCity.DataVisualization.Chart.ILinearGradientColor.y2
        System.Collections.Generic.List<IColorStop> colorStops { get; } // GrapeCity.DataVisualization.Chart.ILinearGradientColor.colorStops
        double degree { get; } // GrapeCity.DataVisualization.Chart.ILinearGradientColor.degree
    }
}
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Maps numeric values onto a range of color stops between a minimum and a maximum.
    /// </summary>
    public interface ILinearGradientColorScale /* GrapeCity.DataVisualization.Chart.ILinearGradientColorScale */
    {
        /// <summary>
        /// Reversal is a settable flag, so the direction of the color mapping can be flipped on an
        /// existing scale.
        /// </summary>
        bool _reversed { get; set; } // GrapeCity.DataVisualization.Chart.ILinearGradientColorScale._reversed
        double _getMinimum(); // GrapeCity.DataVisualization.Chart.ILinearGradientColorScale._getMinimum
        double _getMaximum(); // GrapeCity.DataVisualization.Chart.ILinearGradientColorScale._getMaximum
        System.Collections.Generic.List<IColorStop> _getRange(); // GrapeCity.DataVisualization.Chart.ILinearGradientColorScale._getRange
        /// <summary>
        /// Both bounds are nullable here, yet _getMinimum and _getMaximum return plain doubles, so
        /// a value is supplied even when an update passes null.
        /// </summary>
        void _updateDomain(System.Nullable<double> minimum, System.Nullable<double> maximum); // GrapeCity.DataVisualization.Chart.ILinearGradientColorScale._updateDomain
        void _updateRange(System.Collections.Generic.List<IColorStop> value); // GrapeCity.DataVisualization.Chart.ILinearGradientColorScale._updateRange
        /// <summary>
        /// Converts one value into a single color stop.
        /// </summary>
        IColorStop _scaleValue(double value); // GrapeCity.DataVisualization.Chart.ILinearGradientColorScale._scaleValue
        /// <summary>
        /// Returns the stops that cover the span from start to end, as a list.
        /// </summary>
        System.Collections.Generic.List<IColorStop> _calculateColorStopsOfRange(double start, double end); // GrapeCity.DataVisualization.Chart.ILinearGradientColorScale._calculateColorStopsOfRange
    }
}
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Legend data for a continuous color legend, backed by a linear gradient scale and a
    /// value-to-color provider.
    /// </summary>
    public interface ILinearLegendDataModel : ILegendDataModel, IQueryInterface /* GrapeCity.DataVisualization.Chart.ILinearLegendDataModel */
    {
        ILinearGradientColorScale _linearScale(); // GrapeCity.DataVisualization.Chart.ILinearLegendDataModel._linearScale
        IValueColorProvider _getColorProvider(); // GrapeCity.DataVisualization.Chart.ILinearLegendDataModel._getColorProvider
        /// <summary>
        /// Color for one point view, so plot points can be colored with the same mapping the legend
        /// shows.
        /// </summary>
        IColor _getColorByPoint(IPointView pointView); // GrapeCity.DataVisualization.Chart.ILinearLegendDataModel._getColorByPoint
        System.Collections.Generic.List<double> _ticks(); // GrapeCity.DataVisualization.Chart.ILinearLegendDataModel._ticks
        /// <summary>
        /// Builds the gradient at a given angle, so one data model can produce gradients for
        /// differently oriented legends.
        /// </summary>
        ILinearGradientColor _linearColor(double degree); // GrapeCity.DataVisualization.Chart.ILinearLegendDataModel._linearColor
        /// <summary>
        /// Format string applied to the legend's values.
        /// </summary>
        string _format(); // GrapeCity.DataVisualization.Chart.ILinearLegendDataModel._format
    }
}
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Legend data model whose per-point result is a lightness value. The nullable return lets a
    /// point have no lightness.
    /// </summary>
    public interface ILinearLightnessLegendDataModel : ILegendDataModel, IQueryInterface /* GrapeCity.DataVisualization.Chart.ILinearLightnessLegendDataModel */
    {
        System.Nullable<double> _getLightnessByPoint(IPointView pointView); // GrapeCity.DataVisualization.Chart.ILinearLightnessLegendDataModel._getLightnessByPoint
    }
}
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Regression result that pairs an equation of type T, constrained to IEquation, with its
    /// _RSquare value.
    /// </summary>
    public interface ILinearRegression<T> where T : IEquation /* GrapeCity.DataVisualization.Chart.ILinearRegression`1 */
    {
        T equation(); // GrapeCity.DataVisualization.Chart.ILinearRegression`1.equation
        _RSquare rSquare(); // GrapeCity.DataVisualization.Chart.ILinearRegression`1.rSquare
    }
}
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Legend data model that maps each point to a size. A null return means the point gets no size
    /// from this legend.
    /// </summary>
    public interface ILinearSizeLegendDataModel : ILegendDataModel, IQueryInterface /* GrapeCity.DataVisualization.Chart.ILinearSizeLegendDataModel */
    {
        System.Nullable<double> _getSizeByPoint(IPointView pointView); // GrapeCity.DataVisualization.Chart.ILinearSizeLegendDataModel._getSizeByPoint
    }
}
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Render-engine element for a connected polyline. Coordinates are kept as two separate lists,
    /// xs and ys, rather than a list of point objects.
    /// </summary>
    public interface ILinesRenderEngineElement : IRenderEngineElement /* GrapeCity.DataVisualization.Chart.ILinesRenderEngineElement */
    {
        System.Collections.Generic.List<double> xs { get; } // GrapeCity.DataVisualization.Chart.ILinesRenderEngineElement.xs
        System.Collections.Generic.List<double> ys { get; } // GrapeCity.DataVisualization.Chart.ILinesRenderEngineElement.ys
        /// <summary>
        /// Stroke settings match ILineRenderEngineElement: nullable opacity, width and scaling
        /// flag, a color reference and a dash-pattern string.
        /// </summary>
        System.Nullable<double> strokeOpacity { get; set; } // GrapeCity.DataVisualization.Chart.ILinesRenderEngineElement.strokeOpacity
        IColor stroke { get; set; } // GrapeCity.DataVisualization.Chart.ILinesRenderEngineElement.stroke
        System.Nullable<double> strokeWidth { get; set; } // GrapeCity.DataVisualization.Chart.ILinesRenderEngineElement.strokeWidth
        string strokeDasharray { get; set; } // GrapeCity.DataVisualization.Chart.ILinesRenderEngineElement.strokeDasharray
        System.Nullable<bool> scalingStroke { get; set; } // GrapeCity.DataVisualization.Chart.ILinesRenderEngineElement.scalingStroke
    }
}
namespace GrapeCity.DataVisualization.Chart
{
}
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Receives a dictionary of data sources in one call and returns nothing, so loading works by
    /// side effect on the implementer.
    /// </summary>
    public interface ILoadDataSource : IQueryInterface /* GrapeCity.DataVisualization.Chart.ILoadDataSource */
    {
        void _loadDataSources(IDataSourceDictionary dataSources); // GrapeCity.DataVisualization.Chart.ILoadDataSource._loadDataSources
    }
}
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Scale policy for logarithmic axes. Unlike the linear policy, calculateMinMax here has no
    /// optional custom bounds or flags.
    /// </summary>
    public interface ILogAxisScalePolicy : IAxisScalePolicy, IQueryInterface /* GrapeCity.DataVisualization.Chart.ILogAxisScalePolicy */
    {
        IDataDomain calculateMinMax(System.Nullable<double> min, System.Nullable<double> max); // GrapeCity.DataVisualization.Chart.ILogAxisScalePolicy.calculateMinMax
        IDataDomain calculateCustomMinMax(System.Nullable<double> min, System.Nullable<double> max, System.Nullable<double> customMin, System.Nullable<double> customMax); // GrapeCity.DataVisualization.Chart.ILogAxisScalePolicy.calculateCustomMinMax
        IDataDomain adjustMinMaxByOrigin(double min, double max, double origin); // GrapeCity.DataVisualization.Chart.ILogAxisScalePolicy.adjustMinMaxByOrigin
        /// <summary>
        /// The nice bounds take the log base instead of a major unit and return nullable doubles,
        /// so a caller must handle a case with no result.
        /// </summary>
        System.Nullable<double> calculateNiceMax(double max, double logBase); // GrapeCity.DataVisualization.Chart.ILogAxisScalePolicy.calculateNiceMax
        System.Nullable<double> calculateNiceMin(double min, double logBase); // GrapeCity.DataVisualization.Chart.ILogAxisScalePolicy.calculateNiceMin
        /// <summary>
        /// Major and minor ticks come from separate calls, each needing the base and its own unit.
        /// </summary>
        System.Collections.Generic.List<double> generateMajorTicks(double min, double max, double logBase, double majorUnit); // GrapeCity.DataVisualization.Chart.ILogAxisScalePolicy.generateMajorTicks
        System.Collections.Generic.List<double> generateMinorTicks(double min, double max, double logBase, double minorUnit); // GrapeCity.DataVisualization.Chart.ILogAxisScalePolicy.generateMinorTicks
        IDataDomain calculateValueRange(double min, double max); // GrapeCity.DataVisualization.Chart.ILogAxisScalePolicy.calculateValueRange
    }
}
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Four-sided margin whose sides are all settable, unlike IPadding, which only exposes getters.
    /// </summary>
    public interface IMargin /* GrapeCity.DataVisualization.Chart.IMargin */
    {
        double left { get; set; } // GrapeCity.DataVisualization.Chart.IMargin.left
        double top { get; set; } // GrapeCity.DataVisualization.Chart.IMargin.top
        double right { get; set; } // GrapeCity.DataVisualization.Chart.IMargin.right
        double bottom { get; set; } // GrapeCity.DataVisualization.Chart.IMargin.bottom
    }
}
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Mutable 2D transform matrix. The values list exposes its entries, and most operations return
    /// void, so they act on the receiver.
    /// </summary>
    public interface IMatrix : ICloneable<IMatrix> /* GrapeCity.DataVisualization.Chart.IMatrix */
    {
        System.Collections.Generic.List<double> values { get; } // GrapeCity.DataVisualization.Chart.IMatrix.values
        /// <summary>
        /// Returns void and so changes this matrix in place.
        /// </summary>
        void reset(); // GrapeCity.DataVisualization.Chart.IMatrix.reset
        /// <summary>
        /// Unlike the other operations it returns a matrix, so the inverse is handed back to the
        /// caller.
        /// </summary>
        IMatrix invert(); // GrapeCity.DataVisualization.Chart.IMatrix.invert
        void transform(IMatrix matrix); // GrapeCity.DataVisualization.Chart.IMatrix.transform
        /// <summary>
        /// offsetY is optional and defaults to null, so a translation can be given with only an x
        /// offset.
        /// </summary>
        void translate(double offsetX, System.Nullable<double> offsetY = default); // GrapeCity.DataVisualization.Chart.IMatrix.translate
        /// <summary>
        /// center defaults to null, so a rotation can be requested without a pivot point.
        /// </summary>
        void rotate(double angle, IPoint center = null); // GrapeCity.DataVisualization.Chart.IMatrix.rotate
        /// <summary>
        /// scaleY is optional and defaults to null, so a scale can be given with only scaleX.
        /// </summary>
        void scale(double scaleX, System.Nullable<double> scaleY = default); // GrapeCity.DataVisualization.Chart.IMatrix.scale
        void skew(double skewX, double skewY); // GrapeCity.DataVisualization.Chart.IMatrix.skew
        void skewX(double angle); // GrapeCity.DataVisualization.Chart.IMatrix.skewX
        void skewY(double angle); // GrapeCity.DataVisualization.Chart.IMatrix.skewY
        /// <summary>
        /// Shear takes x and y amounts together, alongside the three skew methods.
        /// </summary>
        void shear(double shearX, double shearY); // GrapeCity.DataVisualization.Chart.IMatrix.shear
        /// <summary>
        /// output defaults to null. A caller may pass an existing point to receive the result, and
        /// the result is returned in every case.
        /// </summary>
        IPoint transformPoint(double x, double y, IPoint output = null); // GrapeCity.DataVisualization.Chart.IMatrix.transformPoint
    }
}
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Transform info that describes rotation, scale and skew as separate components.
    /// </summary>
    public interface IMatrixTransformInfo : ITransformInfo, IEquatable<ITransformInfo>, ICloneable<ITransformInfo> /* GrapeCity.DataVisualization.Chart.IMatrixTransformInfo */
    {
        /// <summary>
        /// Rotation and both scales have getters and setters, while skew can only be read here, so
        /// skew can't be changed through this interface.
        /// </summary>
        double _getRotation(); // GrapeCity.DataVisualization.Chart.IMatrixTransformInfo._getRotation
        void _setRotation(double value); // GrapeCity.DataVisualization.Chart.IMatrixTransformInfo._setRotation
        double _getScaleX(); // GrapeCity.DataVisualization.Chart.IMatrixTransformInfo._getScaleX
        void _setScaleX(double value); // GrapeCity.DataVisualization.Chart.IMatrixTransformInfo._setScaleX
        double _getScaleY(); // GrapeCity.DataVisualization.Chart.IMatrixTransformInfo._getScaleY
        void _setScaleY(double value); // GrapeCity.DataVisualization.Chart.IMatrixTransformInfo._setScaleY
        double _getSkewX(); // GrapeCity.DataVisualization.Chart.IMatrixTransformInfo._getSkewX
        double _getSkewY(); // GrapeCity.DataVisualization.Chart.IMatrixTransformInfo._getSkewY
        /// <summary>
        /// Public init, separate from the setters, for preparing the instance.
        /// </summary>
        void init(); // GrapeCity.DataVisualization.Chart.IMatrixTransformInfo.init
    }
}
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Render API that measures text broken over several lines, using the word-wrap policy it
    /// exposes.
    /// </summary>
    public interface IMeasureMultiLineStringRenderApi : IRenderApi /* GrapeCity.DataVisualization.Chart.IMeasureMultiLineStringRenderApi */
    {
        IStringWrapPolicy wordWrapPolicy { get; } // GrapeCity.DataVisualization.Chart.IMeasureMultiLineStringRenderApi.wordWrapPolicy
        /// <summary>
        /// Takes the render engine explicitly along with a width limit, an overflow mode and a list
        /// of separator strings to break the text on. The result holds a total size and per-line
        /// results.
        /// </summary>
        IMultiLineStringMetricsResult measureMultiLineString(IRenderEngine renderEngine, string s, double limit, GrapeCity.DataVisualization.Options.TextOverflow overflow, System.Collections.Generic.List<string> separators); // GrapeCity.DataVisualization.Chart.IMeasureMultiLineStringRenderApi.measureMultiLineString
    }
}
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Render API that measures one line of text, returning only its size.
    /// </summary>
    public interface IMeasureSingleLineStringRenderApi : IRenderApi /* GrapeCity.DataVisualization.Chart.IMeasureSingleLineStringRenderApi */
    {
        ISize measureSingleLineString(IRenderEngine renderEngine, string s); // GrapeCity.DataVisualization.Chart.IMeasureSingleLineStringRenderApi.measureSingleLineString
    }
}
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Legend data model formed by merging, which keeps the list of legend definitions it came
    /// from.
    /// </summary>
    public interface IMergedLegendDataModel : ILegendDataModel, IQueryInterface /* GrapeCity.DataVisualization.Chart.IMergedLegendDataModel */
    {
        System.Collections.Generic.List<ILegendDefinition> _definitions { get; } // GrapeCity.DataVisualization.Chart.IMergedLegendDataModel._definitions
    }
}
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Path-based property access. get takes a string path and set writes an untyped object to a
    /// path.
    /// </summary>
    public interface IModelProxy : IQueryInterface /* GrapeCity.DataVisualization.Chart.IModelProxy */
    {
        /// <summary>
        /// onlyCheckProxy defaults to false. The result is a _PropertyValueResult rather than the
        /// raw value.
        /// </summary>
        _PropertyValueResult get(string path, bool onlyCheckProxy = false); // GrapeCity.DataVisualization.Chart.IModelProxy.get
        void set(string path, object value); // GrapeCity.DataVisualization.Chart.IModelProxy.set
    }
}
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Path command that moves the current point to x and y. Like the line-to command, it is
    /// equatable against any path command.
    /// </summary>
    public interface IMoveToPathCommand : IPathCommand, ICloneable<IPathCommand>, IEquatable<IPathCommand> /* GrapeCity.DataVisualization.Chart.IMoveToPathCommand */
    {
        double x { get; } // GrapeCity.DataVisualization.Chart.IMoveToPathCommand.x
        double y { get; } // GrapeCity.DataVisualization.Chart.IMoveToPathCommand.y
    }
}
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Query grouping that groups by several data fields at once, held as a list of field
    /// definitions.
    /// </summary>
    public interface IMultiDataFieldQueryGroupingDefinition : IQueryGroupingDefinition /* GrapeCity.DataVisualization.Chart.IMultiDataFieldQueryGroupingDefinition */
    {
        System.Collections.Generic.List<IDataFieldDefinition> _groupingFieldDefinitions { get; } // GrapeCity.DataVisualization.Chart.IMultiDataFieldQueryGroupingDefinition._groupingFieldDefinitions
    }
}
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Text measurement result that holds an overall size plus one ILineStringMetricsResult per
    /// line.
    /// </summary>
    public interface IMultiLineStringMetricsResult /* GrapeCity.DataVisualization.Chart.IMultiLineStringMetricsResult */
    {
        ISize size { get; } // GrapeCity.DataVisualization.Chart.IMultiLineStringMetricsResult.size
        System.Collections.Generic.List<ILineStringMetricsResult> lineMetricsResults { get; } // GrapeCity.DataVisualization.Chart.IMultiLineStringMetricsResult.lineMetricsResults
    }
}
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Color with a settable alpha that can be turned into a CSS color string.
    /// </summary>
    public interface INativeColor /* GrapeCity.DataVisualization.Chart.INativeColor */
    {
        double _alpha { get; set; } // GrapeCity.DataVisualization.Chart.INativeColor._alpha

        /// <summary>
        /// Produces the CSS string form of the color, read through a method at call time.
        /// </summary>
        string _toCss(); // GrapeCity.DataVisualization.Chart.INativeColor._toCss
    }
}
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Builds the data-label layout policy for a single plot view.
    /// </summary>
    public interface INativeDataLabelLayoutBuilder : IQueryInterface /* GrapeCity.DataVisualization.Chart.INativeDataLabelLayoutBuilder */
    {
        IPlotDataLabelViewListLayoutPolicy _buildDataLabelLayout(IPlotView plotView); // GrapeCity.DataVisualization.Chart.INativeDataLabelLayoutBuilder._buildDataLabelLayout
    }
}
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// A chart-namespace interface that is not the System.ComponentModel one. It declares a method,
    /// not an event, so change notices are direct calls.
    /// </summary>
    public interface INotifyPropertyChanged /* GrapeCity.DataVisualization.Chart.INotifyPropertyChanged */
    {
        void _onPropertyChanged(string propertyName); // GrapeCity.DataVisualization.Chart.INotifyPropertyChanged._onPropertyChanged
    }
}
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Numeric range value. value returns the same interface type, so it gives a range rather than
    /// a scalar.
    /// </summary>
    public interface INumberRangeValue : IValue, IQueryInterface /* GrapeCity.DataVisualization.Chart.INumberRangeValue */
    {
        INumberRangeValue value { get; } // GrapeCity.DataVisualization.Chart.INumberRangeValue.value
        /// <summary>
        /// distance is a plain double while lower and upper are nullable, so either end of the
        /// range may be missing.
        /// </summary>
        double distance { get; } // GrapeCity.DataVisualization.Chart.INumberRangeValue.distance
        System.Nullable<double> lower { get; } // GrapeCity.DataVisualization.Chart.INumberRangeValue.lower
        System.Nullable<double> upper { get; } // GrapeCity.DataVisualization.Chart.INumberRangeValue.upper
    }
}
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Stacked number value. It adds the nullable previous value to INumberValue's own nullable
    /// value.
    /// </summary>
    public interface INumberStackValue : INumberValue, IValue, IQueryInterface /* GrapeCity.DataVisualization.Chart.INumberStackValue */
    {
        System.Nullable<double> previous { get; } // GrapeCity.DataVisualization.Chart.INumberStackValue.previous
    }
}
namespace GrapeCity.DataVisualization.Chart
{
}
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Plain numeric value. It is nullable, so a data point can carry no number.
    /// </summary>
    public interface INumberValue : IValue, IQueryInterface /* GrapeCity.DataVisualization.Chart.INumberValue */
    {
        System.Nullable<double> value { get; } // GrapeCity.DataVisualization.Chart.INumberValue.value
    }
}
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Option mixin with a three-state strict-mode flag: true, false or no value.
    /// </summary>
    public interface IOptionStrictMode : GrapeCity.DataVisualization.Options.IOption /* GrapeCity.DataVisualization.Chart.IOptionStrictMode */
    {
        System.Nullable<bool> _strictMode { get; } // GrapeCity.DataVisualization.Chart.IOptionStrictMode._strictMode
    }
}
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Axis scale that can report the ticks derived from its data, as a list of doubles.
    /// </summary>
    public interface IOrdinalAxisScale : IAxisScale /* GrapeCity.DataVisualization.Chart.IOrdinalAxisScale */
    {
        System.Collections.Generic.List<double> _dataTicks(); // GrapeCity.DataVisualization.Chart.IOrdinalAxisScale._dataTicks
    }
}
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Scale policy for ordinal axes, exposing range, unit, tick and label calculations as separate
    /// methods.
    /// </summary>
    public interface IOrdinalAxisScalePolicy : IAxisScalePolicy, IQueryInterface /* GrapeCity.DataVisualization.Chart.IOrdinalAxisScalePolicy */
    {
        /// <summary>
        /// Custom bounds default to null, so a call with only min and max means there are no user
        /// overrides.
        /// </summary>
        IDataDomain calculateMinMax(System.Nullable<double> min, System.Nullable<double> max, System.Nullable<double> customMin = default, System.Nullable<double> customMax = default); // GrapeCity.DataVisualization.Chart.IOrdinalAxisScalePolicy.calculateMinMax
        IDataDomain calculateCustomMinMax(System.Nullable<double> min, System.Nullable<double> max, System.Nullable<double> customMin, System.Nullable<double> customMax); // GrapeCity.DataVisualization.Chart.IOrdinalAxisScalePolicy.calculateCustomMinMax
        IDataDomain adjustMinMaxByOrigin(double min, double max, double origin); // GrapeCity.DataVisualization.Chart.IOrdinalAxisScalePolicy.adjustMinMaxByOrigin
        /// <summary>
        /// Unlike the linear policy's unit calculation, this one takes the bounds directly rather
        /// than a range and a tick count.
        /// </summary>
        double calculateMajorUnit(double min, double max); // GrapeCity.DataVisualization.Chart.IOrdinalAxisScalePolicy.calculateMajorUnit
        System.Collections.Generic.List<double> generateMajorTicks(double min, double max, double majorUnit); // GrapeCity.DataVisualization.Chart.IOrdinalAxisScalePolicy.generateMajorTicks
        /// <summary>
        /// Minor-tick generation takes the major unit as well as the minor unit.
        /// </summary>
        System.Collections.Generic.List<double> generateMinorTicks(double min, double max, double majorUnit, double minorUnit); // GrapeCity.DataVisualization.Chart.IOrdinalAxisScalePolicy.generateMinorTicks
        /// <summary>
        /// Label positions come from their own unit, separate from the tick units.
        /// </summary>
        System.Collections.Generic.List<double> generateLabels(double min, double max, double labelUnit); // GrapeCity.DataVisualization.Chart.IOrdinalAxisScalePolicy.generateLabels
        IDataDomain calculateValueRange(double min, double max); // GrapeCity.DataVisualization.Chart.IOrdinalAxisScalePolicy.calculateValueRange
    }
}
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Label view that tracks whether it overlaps other labels and can give its rotated bounding
    /// shape.
    /// </summary>
    public interface IOverlapLabelView : ILabelView, IView, IQueryInterface /* GrapeCity.DataVisualization.Chart.IOverlapLabelView */
    {
        /// <summary>
        /// The overlap state is nullable, so "not yet decided" is kept apart from true and false.
        /// </summary>
        System.Nullable<bool> _getOverlap(); // GrapeCity.DataVisualization.Chart.IOverlapLabelView._getOverlap
        void _setOverlap(System.Nullable<bool> value); // GrapeCity.DataVisualization.Chart.IOverlapLabelView._setOverlap
        /// <summary>
        /// Returns an IRectangleShape for the rotated bounds, not an axis-aligned IRectangle.
        /// </summary>
        IRectangleShape _getRotatedRectangle(); // GrapeCity.DataVisualization.Chart.IOverlapLabelView._getRotatedRectangle
    }
}
namespace GrapeCity.DataVisualization.Chart
{
}
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Builds an overlay definition from a plot definition, a general option and a plugin option,
    /// all passed in one call.
    /// </summary>
    public interface IOverlayDefinitionBuilder : IQueryInterface /* GrapeCity.DataVisualization.Chart.IOverlayDefinitionBuilder */
    {
        IOverlayDefinition _buildOverlayDefinition(IPlotDefinition plotDefinition, GrapeCity.DataVisualization.Options.IOption option, GrapeCity.DataVisualization.Options.IConfigPluginOption pluginOption); // GrapeCity.DataVisualization.Chart.IOverlayDefinitionBuilder._buildOverlayDefinition
    }
}
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Decides whether a detail value matches a collection of detail keys.
    /// </summary>
    public interface IOverlayDetailKeyPolicy : IQueryInterface /* GrapeCity.DataVisualization.Chart.IOverlayDetailKeyPolicy */
    {
        bool _containsDetailKey(System.Collections.Generic.List<GrapeCity.DataVisualization.Options.DataValueType> detailKeyCollection, IDetailValue detailValue); // GrapeCity.DataVisualization.Chart.IOverlayDetailKeyPolicy._containsDetailKey
    }
}
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Builder for the detail-key policy that takes no arguments, so its output depends only on the
    /// builder.
    /// </summary>
    public interface IOverlayDetailKeyPolicyBuilder : IQueryInterface /* GrapeCity.DataVisualization.Chart.IOverlayDetailKeyPolicyBuilder */
    {
        IOverlayDetailKeyPolicy _buildOverlayDetailKeyPolicy(); // GrapeCity.DataVisualization.Chart.IOverlayDetailKeyPolicyBuilder._buildOverlayDetailKeyPolicy
    }
}
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Overlay item model with a style and a reference back to its overlay model.
    /// </summary>
    public interface IOverlayItemModel : IViewModel, IModel, IQueryInterface /* GrapeCity.DataVisualization.Chart.IOverlayItemModel */
    {
        IStyle style { get; } // GrapeCity.DataVisualization.Chart.IOverlayItemModel.style
        IOverlayModel overlay { get; } // GrapeCity.DataVisualization.Chart.IOverlayItemModel.overlay
        /// <summary>
        /// The only settable member here, so hover state can change while the style and overlay
        /// stay fixed.
        /// </summary>
        bool hover { get; set; } // GrapeCity.DataVisualization.Chart.IOverlayItemModel.hover
    }
}
namespace GrapeCity.DataVisualization.Chart
{
}
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Builds the legend data model for an overlay from a plot definition.
    /// </summary>
    public interface IOverlayLegendDataModelBuilder : IQueryInterface /* GrapeCity.DataVisualization.Chart.IOverlayLegendDataModelBuilder */
    {
        ILegendDataModel _buildOverlayLegendDataModel(IPlotDefinition plotDefinition); // GrapeCity.DataVisualization.Chart.IOverlayLegendDataModelBuilder._buildOverlayLegendDataModel
    }
}
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Legend definition for overlays that carries the builder used to create its symbol views.
    /// </summary>
    public interface IOverlayLegendDefinition : ILegendDefinition, IDefinition, IWithPlotDefinition /* GrapeCity.DataVisualization.Chart.IOverlayLegendDefinition */
    {
        ILegendSymbolViewBuilder _legendSymbolViewBuilder { get; } // GrapeCity.DataVisualization.Chart.IOverlayLegendDefinition._legendSymbolViewBuilder
    }
}
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Overlay legend item that is also a style and color legend item, and gives the builder for
    /// its symbol style.
    /// </summary>
    public interface IOverlayLegendItemDataModel : ILegendItemDataModel, IStyleLegendItem, IColorLegendItem, IQueryInterface /* GrapeCity.DataVisualization.Chart.IOverlayLegendItemDataModel */
    {
        ILegendSymbolStyleBuilder _getLegendSymbolStyleBuilder(); // GrapeCity.DataVisualization.Chart.IOverlayLegendItemDataModel._getLegendSymbolStyleBuilder
    }
}
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Builds the legend items of one overlay from its itemized legend data, its legend definition
    /// and the overlay view.
    /// </summary>
    public interface IOverlayLegendItemsBuilder /* GrapeCity.DataVisualization.Chart.IOverlayLegendItemsBuilder */
    {
        /// <summary>
        /// Takes the concrete _OverlayItemizedLegendDataModel type rather than an interface, so
        /// only that type can be passed as the legend argument.
        /// </summary>
        System.Collections.Generic.List<ILegendItemDataModel> _buildLegendItemDataModels(_OverlayItemizedLegendDataModel legend, IOverlayLegendDefinition overlayLegendDefinition, IOverlayView overlayView); // GrapeCity.DataVisualization.Chart.IOverlayLegendItemsBuilder._buildLegendItemDataModels
    }
}
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Overlay model that exposes the option it was configured from.
    /// </summary>
    public interface IOverlayModel : IViewModel, IModel, IQueryInterface /* GrapeCity.DataVisualization.Chart.IOverlayModel */
    {
        GrapeCity.DataVisualization.Options.IOption option { get; } // GrapeCity.DataVisualization.Chart.IOverlayModel.option
    }
}
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Rectangular bounds for an overlay. Each of the four limits is nullable, so a range can be
    /// open on any side.
    /// </summary>
    public interface IOverlayRange /* GrapeCity.DataVisualization.Chart.IOverlayRange */
    {
        System.Nullable<double> minX { get; } // GrapeCity.DataVisualization.Chart.IOverlayRange.minX
        System.Nullable<double> maxX { get; } // GrapeCity.DataVisualization.Chart.IOverlayRange.maxX
        System.Nullable<double> minY { get; } // GrapeCity.DataVisualization.Chart.IOverlayRange.minY
        System.Nullable<double> maxY { get; } // GrapeCity.DataVisualization.Chart.IOverlayRange.maxY
    }
}
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Builder that gives an overlay range policy with no inputs.
    /// </summary>
    public interface IOverlayRangeBuilder : IQueryInterface /* GrapeCity.DataVisualization.Chart.IOverlayRangeBuilder */
    {
        IOverlayRangePolicy buildRangePolicy(); // GrapeCity.DataVisualization.Chart.IOverlayRangeBuilder.buildRangePolicy
    }
}
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Policy that turns optional start and end values into an overlay range.
    /// </summary>
    public interface IOverlayRangePolicy /* GrapeCity.DataVisualization.Chart.IOverlayRangePolicy */
    {
        /// <summary>
        /// All four arguments default to null, so a call may constrain any subset of the x and y
        /// bounds.
        /// </summary>
        IOverlayRange getOverlayRange(System.Nullable<double> startX = default, System.Nullable<double> endX = default, System.Nullable<double> startY = default, System.Nullable<double> endY = default); // GrapeCity.DataVisualization.Chart.IOverlayRangePolicy.getOverlayRange
    }
}
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Plugin that builds a label view for a trendline's expressions, from the owning overlay item
    /// view, the expressions and a text option.
    /// </summary>
    public interface IOverlayTrendlineExpressionPlugin : IQueryInterface /* GrapeCity.DataVisualization.Chart.IOverlayTrendlineExpressionPlugin */
    {
        IExpressionsLabelView buildTrendlineExpression(ITrendlineCartesianOverlayItemView ownerView, System.Collections.Generic.List<Expression> expressions, GrapeCity.DataVisualization.Options.ITrendlineTextOption option); // GrapeCity.DataVisualization.Chart.IOverlayTrendlineExpressionPlugin.buildTrendlineExpression
    }
}
namespace GrapeCity.DataVisualization.Chart
{
}
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Read-only padding. Sides are reached through getter methods, unlike IMargin's settable
    /// properties.
    /// </summary>
    public interface IPadding /* GrapeCity.DataVisualization.Chart.IPadding */
    {
        double _getLeft(); // GrapeCity.DataVisualization.Chart.IPadding._getLeft
        double _getTop(); // GrapeCity.DataVisualization.Chart.IPadding._getTop
        double _getRight(); // GrapeCity.DataVisualization.Chart.IPadding._getRight
        double _getBottom(); // GrapeCity.DataVisualization.Chart.IPadding._getBottom
    }
}
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Axis scale with separate domain and range padding, each a list of doubles with a getter and
    /// a setter.
    /// </summary>
    public interface IPaddingAxisScale : IAxisScale /* GrapeCity.DataVisualization.Chart.IPaddingAxisScale */
    {
        System.Collections.Generic.List<double> _getDomainPadding(); // GrapeCity.DataVisualization.Chart.IPaddingAxisScale._getDomainPadding
        void _setDomainPadding(System.Collections.Generic.List<double> value); // GrapeCity.DataVisualization.Chart.IPaddingAxisScale._setDomainPadding
        System.Collections.Generic.List<double> _getRangePadding(); // GrapeCity.DataVisualization.Chart.IPaddingAxisScale._getRangePadding
        void _setRangePadding(System.Collections.Generic.List<double> value); // GrapeCity.DataVisualization.Chart.IPaddingAxisScale._setRangePadding
    }
}
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Palette of color options with a default color and a lookup by index.
    /// </summary>
    public interface IPaletteColorProvider /* GrapeCity.DataVisualization.Chart.IPaletteColorProvider */
    {
        System.Collections.Generic.List<GrapeCity.DataVisualization.Options.IColorOption> _colorOptions { get; } // GrapeCity.DataVisualization.Chart.IPaletteColorProvider._colorOptions
        IColor _defaultColor(); // GrapeCity.DataVisualization.Chart.IPaletteColorProvider._defaultColor
        /// <summary>
        /// The index is typed double, not int.
        /// </summary>
        IColor _colorWithIndex(double index); // GrapeCity.DataVisualization.Chart.IPaletteColorProvider._colorWithIndex
    }
}
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Label view for a parallel axis, giving its title text and tick value.
    /// </summary>
    public interface IParallelAxisLabelView : IView, IQueryInterface, ILabelView /* GrapeCity.DataVisualization.Chart.IParallelAxisLabelView */
    {
        string _title(); // GrapeCity.DataVisualization.Chart.IParallelAxisLabelView._title
        double _tick(); // GrapeCity.DataVisualization.Chart.IParallelAxisLabelView._tick
    }
}
namespace GrapeCity.DataVisualization.Chart
{
}
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Axis view of a parallel plot, tied to one category value and one dimension.
    /// </summary>
    public interface IParallelAxisView1 : IView, IQueryInterface /* GrapeCity.DataVisualization.Chart.IParallelAxisView1 */
    {
        IParallelCategoryValueModel _getCategoryValue(); // GrapeCity.DataVisualization.Chart.IParallelAxisView1._getCategoryValue
        IDimension _getDimension(); // GrapeCity.DataVisualization.Chart.IParallelAxisView1._getDimension
        /// <summary>
        /// Converts a data value to a point on this axis.
        /// </summary>
        IPoint _toLocation(GrapeCity.DataVisualization.Options.DataValueType value); // GrapeCity.DataVisualization.Chart.IParallelAxisView1._toLocation
        void _initScale(); // GrapeCity.DataVisualization.Chart.IParallelAxisView1._initScale
        /// <summary>
        /// Layout needs a renderer, a target rectangle and the render context.
        /// </summary>
        void _layout(IRender render, IRectangle rectangle, IRenderContext context); // GrapeCity.DataVisualization.Chart.IParallelAxisView1._layout
    }
}
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// One category of a parallel plot: its value, label, the field definition its values come
    /// from, and a position index.
    /// </summary>
    public interface IParallelCategoryValueModel /* GrapeCity.DataVisualization.Chart.IParallelCategoryValueModel */
    {
        GrapeCity.DataVisualization.Options.DataValueType _getValue(); // GrapeCity.DataVisualization.Chart.IParallelCategoryValueModel._getValue
        string _getLabel(); // GrapeCity.DataVisualization.Chart.IParallelCategoryValueModel._getLabel
        IDataFieldDefinition _getValueDataFieldDefinition(); // GrapeCity.DataVisualization.Chart.IParallelCategoryValueModel._getValueDataFieldDefinition
        int _getIndex(); // GrapeCity.DataVisualization.Chart.IParallelCategoryValueModel._getIndex
        /// <summary>
        /// The index can be changed after creation, so a category's position can be reassigned
        /// without replacing the model.
        /// </summary>
        void _updateIndex(int index); // GrapeCity.DataVisualization.Chart.IParallelCategoryValueModel._updateIndex
    }
}
namespace GrapeCity.DataVisualization.Chart
{
}
namespace GrapeCity.DataVisualization.Chart
{
}
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Encodings of a parallel plot: one category encoding, plus arrays of value and detail
    /// encodings.
    /// </summary>
    public interface IParallelEncodingsDefinition : IEncodingsDefinition /* GrapeCity.DataVisualization.Chart.IParallelEncodingsDefinition */
    {
        ISingleFieldCategoryEncodingDefinition _parallelCategoryEncodingDefinition { get; } // GrapeCity.DataVisualization.Chart.IParallelEncodingsDefinition._parallelCategoryEncodingDefinition
        IValueEncodingDefinition[] _parallelValueEncodingDefinitions { get; } // GrapeCity.DataVisualization.Chart.IParallelEncodingsDefinition._parallelValueEncodingDefinitions
        ISingleFieldDetailEncodingDefinition[] _parallelDetailEncodingDefinitions { get; } // GrapeCity.DataVisualization.Chart.IParallelEncodingsDefinition._parallelDetailEncodingDefinitions
        /// <summary>
        /// Separate getters for the category encoding and a single-field detail encoding, alongside
        /// the array properties above.
        /// </summary>
        ISingleFieldCategoryEncodingDefinition _getCategoryEncodingDefinition(); // GrapeCity.DataVisualization.Chart.IParallelEncodingsDefinition._getCategoryEncodingDefinition
        ISingleFieldDetailEncodingDefinition _getSingleFieldDetailDefinition(); // GrapeCity.DataVisualization.Chart.IParallelEncodingsDefinition._getSingleFieldDetailDefinition
    }
}
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Working context for parallel encodings. Its members are settable and use lists rather than
    /// the arrays of IParallelEncodingsDefinition, so the collections can be changed in place.
    /// </summary>
    public interface IParallelEncodingsDefinitionContext : IEncodingsDefinitionContext /* GrapeCity.DataVisualization.Chart.IParallelEncodingsDefinitionContext */
    {
        ISingleFieldCategoryEncodingDefinition _categoryEncodingDefinition { get; set; } // GrapeCity.DataVisualization.Chart.IParallelEncodingsDefinitionContext._categoryEncodingDefinition
        System.Collections.Generic.List<IValueEncodingDefinition> _valueEncodingDefinitions { get; set; } // GrapeCity.DataVisualization.Chart.IParallelEncodingsDefinitionContext._valueEncodingDefinitions
        System.Collections.Generic.List<ISingleFieldDetailEncodingDefinition> _detailEncodingDefinitions { get; set; } // GrapeCity.DataVisualization.Chart.IParallelEncodingsDefinitionContext._detailEncodingDefinitions
    }
}
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Plot data for a parallel plot, returning its series and its category values as arrays.
    /// </summary>
    public interface IParallelPlotData : IPlotData, IQueryInterface /* GrapeCity.DataVisualization.Chart.IParallelPlotData */
    {
        IParallelSeriesData[] _getSeriesList(); // GrapeCity.DataVisualization.Chart.IParallelPlotData._getSeriesList
        IParallelCategoryValueModel[] _getCategoryValues(); // GrapeCity.DataVisualization.Chart.IParallelPlotData._getCategoryValues
    }
}
namespace GrapeCity.DataVisualization.Chart
{
}
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Parallel plot model that exposes its series models as a list.
    /// </summary>
    public interface IParallelPlotModel : IPlotModel, IViewModel, IModel, IQueryInterface /* GrapeCity.DataVisualization.Chart.IParallelPlotModel */
    {
        System.Collections.Generic.List<IParallelSeriesModel> seriesList { get; } // GrapeCity.DataVisualization.Chart.IParallelPlotModel.seriesList
    }
}
namespace GrapeCity.DataVisualization.Chart
{
}
namespace GrapeCity.DataVisualization.Chart
{
}
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// One point of a parallel plot: the dimension it lies on, a nullable numeric value and a
    /// detail value.
    /// </summary>
    public interface IParallelPointModel : IPointModel, IViewModel, IModel, IQueryInterface /* GrapeCity.DataVisualization.Chart.IParallelPointModel */
    {
        GrapeCity.DataVisualization.Options.DataValueType dimension { get; } // GrapeCity.DataVisualization.Chart.IParallelPointModel.dimension
        System.Nullable<double> value { get; } // GrapeCity.DataVisualization.Chart.IParallelPointModel.value
        GrapeCity.DataVisualization.Options.DataValueType detail { get; } // GrapeCity.DataVisualization.Chart.IParallelPointModel.detail
    }
}
