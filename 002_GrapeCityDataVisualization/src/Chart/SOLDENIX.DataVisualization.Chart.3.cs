/*
 * Declares interface contracts for chart axes, shapes, overlays, parallel-coordinate plots and
 * line series; none of them carries an implementation. The types refer to one another in chains.
 * IOverlayDefinition builds an IOverlayView from a plot view, that view builds its item views, and
 * each item view points back to its overlay view. IParallelCoordinateSystemView attaches parallel
 * axis views from an axis option, a plot definition and a category value. ILineParallelAxisView
 * merges the line-axis and parallel-axis contracts.
 */
using System;
using System.Collections.Generic;


namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Axis view contract whose sizing queries come in matching height and width forms, with margin
    /// accessors for all four sides, label measurement, overlap checks and layout line shapes.
    /// </summary>
    public interface ILineAxisView : IAxisView, IView, IQueryInterface, IModelView, IViewWithHitTest, IViewModel, IModel, IIdentityView, IAxisDimensionListModel, IAxisModel, ITickValueModelBuilder, IWithLabelViewTraversal
    {
        /// <summary>
        /// The suggest form returns a plain double, so a value is always available, unlike the
        /// force forms below.
        /// </summary>
        double _getSuggestHeight(double height);
        /// <summary>
        /// The nullable return lets an implementation report that no forced limit applies.
        /// </summary>
        double? _getForceMaxHeight(double height);
        double? _getForceHeight(double height);
        double _getSuggestWidth(double width);
        double? _getForceMaxWidth(double width);
        double? _getForceWidth(double width);
        /// <summary>
        /// suggestedSize defaults to null, so callers may omit it when measuring the title.
        /// </summary>
        double _getTitleHeight(IRender render, ISize suggestedSize = null);
        ISize _measureLabelSize(IRender render, ISize suggestedSize, IAxisTickLabelView label);
        /// <summary>
        /// Takes the same render and suggested size as _measureLabelSize, but without a label, so
        /// the result covers the label set rather than one label.
        /// </summary>
        ISize _measureMaxLabelSize(IRender render, ISize suggestedSize);
        GrapeCity.DataVisualization.Options.Position getViewPosition();
        GrapeCity.DataVisualization.Options.Position getLabelPosition();
        bool _isLabelViewsOverlapped();
        double _getLayoutCount();
        double _autoChangeAngle();
        GrapeCity.DataVisualization.Options.TextOverflow? _autoChangeOverflow();
        double? _getAxisLinePosition(IRender render);
        double _getLeftMargin();
        /// <summary>
        /// The setter accepts null while the matching getter returns a plain double, so reading
        /// after clearing still yields a number.
        /// </summary>
        void _setLeftMargin(double? value);
        double _getRightMargin();
        void _setRightMargin(double? value);
        double _getTopMargin();
        void _setTopMargin(double? value);
        double _getBottomMargin();
        void _setBottomMargin(double? value);
        IRectangle _plotRect();
        bool _hasOtherSide();
        /// <summary>
        /// Returns a mutable list of _RectangleShape items.
        /// </summary>
        List<_RectangleShape> _getLayoutLineShapes();
    }
    /// <summary>
    /// Line segment read through four endpoint getters, with point containment inherited from
    /// IWithContains.
    /// </summary>
    public interface ILineGraphicsShape : IGraphicsShape, IWithContains
    {
        double _getX0();
        double _getY0();
        double _getX1();
        double _getY1();
    }
    /// <summary>
    /// Adds only the axis line rectangle to the combined line-axis and parallel-axis contracts.
    /// </summary>
    public interface ILineParallelAxisView : ILineAxisView, IAxisView, IView, IQueryInterface, IModelView, IViewWithHitTest, IViewModel, IModel, IIdentityView, IAxisDimensionListModel, IAxisModel, ITickValueModelBuilder, IWithLabelViewTraversal, IParallelAxisView {
        IRectangle _getAxisLineRectangle();
    }
    /// <summary>
    /// Number-and-text shape whose number is nullable; its text is requested with an
    /// IStringFormatting supplied by the caller rather than held by the shape.
    /// </summary>
    public interface INumberTextGraphicsShape : ISymbolGraphicsShape, IRectangleGraphicsShape1, IGraphicsShape1, IWithStyle, IWithClipping
    {
        double? _getNumber();
        string _getFormat();
        string _getText(IStringFormatting stringFormatting);
        /// <summary>
        /// The symbol style depends on the render context passed in, so it can differ between
        /// contexts.
        /// </summary>
        IStyle _getSymbolStyle(IRenderContext context);
    }
    /// <summary>
    /// Overlay definition that exposes its option and display setting and acts as the factory for
    /// the overlay view.
    /// </summary>
    public interface IOverlayDefinition : IDefinition, IWithPluginObjectBuilder, GrapeCity.DataVisualization.Options.IWithDvConfigOption, GrapeCity.DataVisualization.Options.IWithPlotConfigOption
    {
        GrapeCity.DataVisualization.Options.IOverlayOption _getOverlayOption();
        GrapeCity.DataVisualization.Options.OverlayDisplay _getDisplay();
        /// <summary>
        /// The plot view is passed in, so the overlay view is built per plot.
        /// </summary>
        IOverlayView _buildOverlayView(IPlotView plotView);
    }
    /// <summary>
    /// Overlay item view that keeps a back reference to its overlay view and can convert itself to
    /// an item model.
    /// </summary>
    public interface IOverlayItemView : IView, IQueryInterface, IModelView, IViewWithHitTest, IViewModel, IModel, IHoverView, IIdentityView, ISupportConditionalFormattingRuleView, ISupportConditionalFormattingRuleActionPropertyAccessor
    {
        IOverlayView _getOverlayView();
        /// <summary>
        /// Layout needs both the render and the render context.
        /// </summary>
        void _layout(IRender render, IRenderContext context);
        void _initializeStyle();
        void initialize();
        void _runConditionalFormatRules();
        bool _hasLegend();
        IOverlayItemModel _toOverlayItemModel();
    }
    /// <summary>
    /// Overlay view that reaches back to its definition. Item views are built through a void call,
    /// so the implementation keeps them itself.
    /// </summary>
    public interface IOverlayView : IView, IQueryInterface, IPlotAdditionView, IModelView, IViewWithHitTest, IViewModel, IModel, IIdentityView
    {
        IOverlayDefinition _getOverlayDefinition();
        void _buildOverlayItemViews();
        IColor _getColor();
        void _initializeStyle();
    }
    /// <summary>
    /// Axis view carrying a category value that can be read and replaced.
    /// </summary>
    public interface IParallelAxisView : IAxisView, IView, IQueryInterface, IModelView, IViewWithHitTest, IViewModel, IModel, IIdentityView, IAxisDimensionListModel, IAxisModel, ITickValueModelBuilder, IWithLabelViewTraversal
    {
        IParallelCategoryValueModel _getCategoryValue();
        void _setCategoryValue(IParallelCategoryValueModel dimensionValue);
    }
    public interface IParallelCoordinateSystemDefinition : ICoordinateSystemDefinition, IDefinition, IWithPluginObjectBuilder, GrapeCity.DataVisualization.Options.IWithDvConfigOption, GrapeCity.DataVisualization.Options.IWithPlotAreaOption
    {
        GrapeCity.DataVisualization.Options.IParallelAxisOption _getParallelAxisOption();
    }
    /// <summary>
    /// Coordinate system whose axes view and scroll offsets are settable properties, so callers
    /// share that state with the implementation.
    /// </summary>
    public interface IParallelCoordinateSystemView : ICoordinateSystemView, IView, IQueryInterface, IIdentityView, IRectangleLayoutView, IViewWithHitTest, IDisposable, IModel, ILoadDataSource, IWithAxisViewTraversal
    {
        /// <summary>
        /// Returns the attached axis view, built from an axis option, the plot definition and the
        /// category value it will hold.
        /// </summary>
        IParallelAxisView _attachAxisView(GrapeCity.DataVisualization.Options.IAxisOption axisOption, IPlotDefinition plotDefinition, IParallelCategoryValueModel categoryValue);
        bool _canScroll();
        void _redraw();
        IParallelAxesView __axesView { get; set; }
        double __scrollX { get; set; }
        double __scrollY { get; set; }
    }
    public interface IParallelPlotDefinition : IPlotDefinition, IDefinition, IWithPluginObjectBuilder, GrapeCity.DataVisualization.Options.IWithDvConfigOption, GrapeCity.DataVisualization.Options.IWithPlotAreaOption, IWithTooltipDefinition, IWithLegendOptionPicker, IWithPaletteColorProvider, IWithSwapAxes, IWithCurveSegmentStylePolicy, IWithEncodingsDefinition<IParallelEncodingsDefinition>
    {
        /// <summary>
        /// Read-only comparer for ordering IView instances.
        /// </summary>
        IComparer<IView> _visualViewOrderComparer { get; }
        GrapeCity.DataVisualization.Options.IParallelPlotConfigOption _getParallelPlotConfigOption();
    }
    /// <summary>
    /// Parallel plot view whose visual views form a mutable List, while its series views come back
    /// read-only.
    /// </summary>
    public interface IParallelPlotView : IPlotView, IView, IQueryInterface, IModelView, IViewWithHitTest, IViewModel, IModel, IIdentityView, IViewWithHasSelection, IWithLabelViewTraversal, GrapeCity.DataVisualization.Options.IWithDataPointStyleOption, GrapeCity.DataVisualization.Options.IWithSelectedStyleOption, GrapeCity.DataVisualization.Options.IWithUnselectedStyleOption, GrapeCity.DataVisualization.Options.IWithHoverStyleOption, IWithSwapAxes
    {
        List<IModelView> _visualViews { get; }
        IParallelPlotDefinition _getParallelPlotDefinition();
        IParallelPlotData _getParallelPlotDataModel();
        IReadOnlyList<IParallelSeriesView> _getParallelSeriesViews();
        /// <summary>
        /// Returns IParallelAxisView1 items, not the IParallelAxisView type that the coordinate
        /// system attaches.
        /// </summary>
        List<IParallelAxisView1> _getAxisViews();
    }
    /// <summary>
    /// Point data linked to a category value, a dimension value and its owning series data.
    /// </summary>
    public interface IParallelPointData : IPointData, IPointDataWithItem, IQueryInterface
    {
        IParallelCategoryValueModel _getCategoryValue();
        IDimensionValue _getValue();
        IParallelSeriesData _getSeries();
    }
    /// <summary>
    /// Point view exposing the same category and value pair as the point data, plus a location and
    /// its owning series view.
    /// </summary>
    public interface IParallelPointView : IPointView, IView, IQueryInterface, IModelView, IViewWithHitTest, IViewModel, IModel, IScalableView, IHoverView, IAdornerSelectingView, ISelectingView, IIdentityView, ISupportConditionalFormattingRuleView, ISupportLegendColorView, ISupportLegendShapeView, ISupportLegendSizeView, ISupportLegendLightnessView, ISupportLegendBackgroundColorView, ISupportConditionalFormattingRuleActionPropertyAccessor, IAnimationView, GrapeCity.DataVisualization.Options.IWithDataPointStyleOption, GrapeCity.DataVisualization.Options.IWithSelectedStyleOption, IWithContains, GrapeCity.DataVisualization.Options.IWithUnselectedStyleOption
    {
        IPoint _getLocation();
        IParallelSeriesView _getParallelSeriesView();
        IParallelCategoryValueModel _getCategoryValue();
        IDimensionValue _getValue();
    }
    public interface IParallelSeriesModel : ISeriesModel, IViewModel, IModel, IQueryInterface
    {
        /// <summary>
        /// Get-only property typed as DataValueType.
        /// </summary>
        GrapeCity.DataVisualization.Options.DataValueType detail { get; }
    }
    public interface IParallelValueEncodingDefinition : IValueEncodingDefinition, IDimensionEncodingDefinition, IEncodingDefinition
    {
        /// <summary>
        /// Read-only list of field definitions behind this value encoding.
        /// </summary>
        IReadOnlyList<IDataFieldDefinition> _getFieldDefinitions();
    }
    /// <summary>
    /// Path shape that also exposes how its fill, line caps and line joins are drawn.
    /// </summary>
    public interface IPathGraphicsShape : IGraphicsShape, IWithContains
    {
        IPath _getPath();
        GrapeCity.DataVisualization.Options.PathFillType _getFillType();
        GrapeCity.DataVisualization.Options.LineCap _getLineCap();
        GrapeCity.DataVisualization.Options.LineJoin _getLineJoin();
    }
    /// <summary>
    /// Clipping region defined by a path and comparable for equality against any IRegion.
    /// </summary>
    public interface IPathRegion : IClippingRegion, IRegion, IEquatable<IRegion>, IWithContains
    {
        IPath path { get; }
    }
    /// <summary>
    /// Two getters return a ripple path, one from a pixel amount and the other from a percentage.
    /// </summary>
    public interface IPathRippleAnimationGraphicsShapeView : IAnimationGraphicsShapeView, IGraphicsShapeView, IView, IQueryInterface
    {
        IPath _getRipplePathByPixel(double pixel);
        IPath _getRipplePathByPercentage(double percentage);
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Line series view over ISymbolCartesianPointView items, built on curve segments with a line
    /// aspect.
    /// </summary>
    public interface ILineCartesianSeriesView : ICartesianSeriesView, ISeriesView, IView, IQueryInterface, IModelView, IViewWithHitTest, IViewModel, IModel, IHoverView, ISelectingView, IIdentityView, ISupportConditionalFormattingRuleView, ISupportConditionalFormattingRuleActionPropertyAccessor, GrapeCity.DataVisualization.Options.IWithDataPointStyleOption, GrapeCity.DataVisualization.Options.IWithSelectedStyleOption, GrapeCity.DataVisualization.Options.IWithUnselectedStyleOption, IViewWithHasSelection, IWithSwapAxes, IWithAxisMode, IWithShowSymbol, ILineSeriesGraphicShapeView<ISymbolCartesianPointView>, ISeriesGraphicShapeView, IWithLineAspect, IWithSeriesCurves<ISeriesCurve<ISymbolCartesianPointView, ILineAspectSeriesCurveSegment<ISymbolCartesianPointView>>, ISymbolCartesianPointView, ILineAspectSeriesCurveSegment<ISymbolCartesianPointView>>
    {
        List<ISymbolCartesianPointView> _getSymbolCartesianPointViews();
        List<IShape> _shapes();
        /// <summary>
        /// Maps a point to the shape segment found for it.
        /// </summary>
        IShapeSegment _findSegment(IPoint point);
    }
}
