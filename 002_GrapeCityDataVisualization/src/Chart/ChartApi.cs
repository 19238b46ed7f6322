/*
 * Declares the contracts for chart views, definitions and helpers: symbol point views, text
 * annotation overlays, time axis scaling, trackers, traversal callbacks, tree map labels,
 * trendlines, legend items, waterfall plots and the base view and view model. Holds no behaviour,
 * only member signatures. Most members are marked internal in their doc comments and use leading
 * underscores. Several interfaces chain through accessors: a view exposes its definition, and the
 * definition exposes its option object or plot definition. Traversal delegates and methods share
 * the ITraverseContext constraint, so one context object can be threaded through a walk over
 * series pieces, points or axes.
 */
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Options;
using System;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{

    ///#UNSEALED
    public interface ISymbolCartesianPointView : ICartesianPointView, IDataPointXyLocation, GrapeCity.DataVisualization.Options.IWithDataPointStyleOption, GrapeCity.DataVisualization.Options.IWithSelectedStyleOption, GrapeCity.DataVisualization.Options.IWithUnselectedStyleOption, IRectangleView, IBoundingRectangle, ITemplateProxy, ITokenProxy, IIdentifierProxy, ITextFormatProxy, ISymbolPoint, IUpdateAnimationGraphicsShapeView, IScaleAnimationGraphicsShapeView, ISymbolRippleAnimationGraphicsShapeView, ISymbolGraphicsShape, IWithStyle
    {
        ///
        /// @internal _setCoordinateValue
        ///
        void _setCoordinateValue(IPoint value);

        ///
        /// @internal _getCoordinateValue
        ///
        IPoint _getCoordinateValue();
    }

    ///#UNSEALED
    public interface ISymbolGraphicsShape : IRectangleGraphicsShape1, IWithStyle
    {
        ///
        /// @internal _getDefaultShape
        ///
        string _getDefaultShape();

        ///
        /// @internal _getSymbolDef
        ///
        ISymbolDefinition _getSymbolDef();
    }

    ///#UNSEALED
    public interface ISymbolPoint : IXyLocation, GrapeCity.DataVisualization.Options.IWithDataPointStyleOption
    {
        ///
        /// @internal _getStyle1
        ///
        IStyle _getStyle1();
    }

    ///#UNSEALED
    public interface ISymbolView : IRectangleView
    {
        ///
        /// @internal _getDefaultShape
        ///
        string _getDefaultShape();

        ///
        /// @internal _symbolDefinition
        ///
        ISymbolDefinition _symbolDefinition();

        ///
        /// @internal _symbol
        ///
        ISymbol _symbol();
    }

    ///#UNSEALED
    public interface ITextAnnotationOverlayDefinition : IAnnotationOverlayDefinition, GrapeCity.DataVisualization.Options.IWithDvConfigOption, IWithPlotDefinition, ILegendOverlayDefinition
    {
        ///
        /// @internal _getTextGroupOverlayOption
        ///
        GrapeCity.DataVisualization.Options.ITextGroupOverlayOption _getTextGroupOverlayOption();
    }

    ///#UNSEALED
    public interface ITextCoordinateCartesianAnnotationOverlayView : IAnnotationCartesianOverlayView
    {
        ///
        /// @internal _textAnnotationOverlayDefinition
        ///
        ITextAnnotationOverlayDefinition _textAnnotationOverlayDefinition();
    }

    ///#UNSEALED
    public interface ITextXyCoordinateValueCartesianAnnotationOverlayItemView : IXyCoordinateValueCartesianAnnotationOverlayItemView
    {
        ///
        /// @internal _hostAttachmentManager
        ///
        _AttachmentAgentManager _hostAttachmentManager();

        ///
        /// @internal _positionTextAnnotation
        ///
        _PositionTextAnnotation _positionTextAnnotation();

        ///
        /// @internal _attach
        ///
        void _attach(IGroupedTextXyCoordinateValueCartesianAnnotationOverlayItemView itemView);

        ///
        /// @internal _getGroupedViews
        ///
        List<IGroupedTextXyCoordinateValueCartesianAnnotationOverlayItemView> _getGroupedViews();

        ///
        /// @internal _getParentView
        ///
        IView _getParentView();
    }

    ///#UNSEALED
    public interface ITimeAxisScalePolicy : IAxisScalePolicy, IQueryInterface
    {
        /// <summary>
        /// Both bounds are nullable, so an implementation must handle a missing minimum, a missing
        /// maximum, or both, when it builds the returned domain.
        /// </summary>
        IDataDomain calculateMinMax(double? min, double? max);
        /// <summary>
        /// Takes the data bounds and user-set bounds side by side, each nullable, so the policy can
        /// tell a missing custom bound from a custom value of zero.
        /// </summary>
        IDataDomain calculateCustomMinMax(double? min, double? max, double? customMin, double? customMax);
        /// <summary>
        /// Unlike the calculate methods above, all three values here are plain doubles, so the
        /// caller must already have resolved min, max and origin before calling.
        /// </summary>
        IDataDomain adjustMinMaxByOrigin(double min, double max, double origin);
        /// <summary>
        /// Returns tick positions as doubles in the same numeric space as min and max. Both
        /// dateMode and the tick-count limit are nullable, so the policy must choose its own
        /// behaviour when either is absent; the parameter name is spelled as declared and must be
        /// matched exactly.
        /// </summary>
        List<double> calculateTicks(double min, double max, double unit, DateMode? dateMode, double? avaiableMaxTickCount);
        /// <summary>
        /// Turns an already resolved min and max into a domain, without the nullable inputs or
        /// custom bounds used by the calculate methods above.
        /// </summary>
        IDataDomain calculateValueRange(double min, double max);
    }

    ///#UNSEALED
    public interface ITracker
    {
        /// <summary>
        /// Draws the tracker through the given render object and returns nothing, so any drawing
        /// state must live in the render or the tracker itself.
        /// </summary>
        void draw(IRender render);
        /// <summary>
        /// Reports whether the given point falls on the tracker, which lets callers pair hit checks
        /// with the shape produced by draw.
        /// </summary>
        bool contains(IPoint pt);
    }

    ///#UNSEALED
    public interface ITransactionStockValueEncodingDefinition : IValueEncodingDefinition, IIdentifierEncodingDefinition
    {
        ///
        /// @internal _transactionDataFieldDefinition
        ///
        IGenericDataFieldDefinition<INumberDataField> _transactionDataFieldDefinition { get; }
    }

    ///#UNSEALED
    public delegate void ITraverseSeriesAreaPieceCallBack<TSeriesSeriesAreaPiece, TContext>(TSeriesSeriesAreaPiece seriesAreaPiece, double index, TContext context) where TSeriesSeriesAreaPiece : ISeriesAreaPiece where TContext : ITraverseContext;
    /// <summary>
    /// As in the delegate above, the index is passed as a double rather than an int, and the
    /// context type must implement ITraverseContext so one context can be shared across a whole
    /// walk.
    /// </summary>
    public delegate void ITraverseSeriesCurveSegmentCallBack<TSeriesCurveSegment, TContext>(TSeriesCurveSegment seriesCurveSegment, double index, TContext context) where TSeriesCurveSegment : ISeriesCurveSegment where TContext : ITraverseContext;
    /// <summary>
    /// The parameter is named seriesCurveSegment even though its type is constrained to
    /// ISeriesSegment; named-argument callers must use that name.
    /// </summary>
    public delegate void ITraverseSeriesSegmentCallBack<TSeriesSegment, TContext>(TSeriesSegment seriesCurveSegment, double index, TContext context) where TSeriesSegment : ISeriesSegment where TContext : ITraverseContext;
    /// <summary>
    /// Used for walks over symbol points, whose type carries the point style accessor declared in
    /// ISymbolPoint.
    /// </summary>
    public delegate void ITraverseSymbolPointCallBack<TSymbolPoint, TContext>(TSymbolPoint symbolPoint, double index, TContext context) where TSymbolPoint : ISymbolPoint where TContext : ITraverseContext;
    /// <summary>
    /// The most general of these callbacks, accepting any IXyLocation, which ISymbolPoint also
    /// extends.
    /// </summary>
    public delegate void ITraverseXyLocationCallBack<TLocation, TContext>(TLocation point, double index, TContext context) where TLocation : IXyLocation where TContext : ITraverseContext;

    ///#UNSEALED
    public interface ITreeMapLabelView : IView, IDataLabelView, IOverlapLabelView, ILabelView
    {
        /// <summary>
        /// Gives the label's rectangle; neither this member nor _setLabel carries the internal doc
        /// marker used elsewhere.
        /// </summary>
        IRectangle _getRectangle();
        /// <summary>
        /// Replaces the label's text; a measure or render call made later works from the new value.
        /// </summary>
        void _setLabel(string value);

        ///
        /// @internal _measureSize
        ///
        ISize _measureSize(IRender render, double width);
        /// <summary>
        /// Renders the label against a data point's rectangle, taking the point's style so the
        /// label can be drawn to match its point.
        /// </summary>
        void renderByPointRect(IRender render, IRectangle rect, IStyle pointStyle);
        /// <summary>
        /// Same signature as renderByPointRect, but lays the label out against a header rectangle;
        /// callers pick which of the two to call.
        /// </summary>
        void renderByHeaderRect(IRender render, IRectangle rect, IStyle pointStyle);
    }

    ///#UNSEALED
    public interface ITrendlineCartesianOverlayView : ICartesianOverlayView, IWithLabelViewTraversal
    {
        ///
        /// @internal _trendlineOverlayDefinition
        ///
        ITrendlineDefinition _trendlineOverlayDefinition();

        ///
        /// @internal _itemViews
        ///
        List<ICartesianOverlayItemView> _itemViews();

        ///
        /// @internal _getDefaultStyle
        ///
        IStyle _getDefaultStyle();
    }

    ///#UNSEALED
    public interface ITrendlineDefinition : IOverlayDefinition, GrapeCity.DataVisualization.Options.IWithDvConfigOption, IWithPlotDefinition, ILegendOverlayDefinition
    {
        ///
        /// @internal _getTrendlineOverlayOption
        ///
        GrapeCity.DataVisualization.Options.ITrendlineOverlayOption _getTrendlineOverlayOption();

        ///
        /// @internal _getDensity
        ///
        double? _getDensity();
    }

    ///#UNSEALED
    public interface IValueLegendItemDataModel : IDataPointLegendItemDataModel, IStyleLegendItem, IColorLegendItem
    {
        /// <summary>
        /// Typed as DataValueType, like value below, so legend items can hold key and value without
        /// converting them to strings.
        /// </summary>
        DataValueType key { get; }
        /// <summary>
        /// Read-only, like key; the legend item exposes it but gives no way to change it.
        /// </summary>
        DataValueType value { get; }
    }

    ///#UNSEALED
    public interface IValuesNameEncodingLegendDefinition : IEncodingLegendDefinition, IWithPlotDefinition
    {
        /// <summary>
        /// Gives the legend direct access to the values-name encoding definition it is built from,
        /// alongside the plot definition from IWithPlotDefinition.
        /// </summary>
        IValuesNameLegendEncodingDefinition _getValuesNameLegendEncodingDefinition();
    }

    ///#UNSEALED
    public interface IView : IQueryInterface
    {
        /// <summary>
        /// Settable transform matrix for the view; setting it changes how the view is placed
        /// wherever the matrix is applied.
        /// </summary>
        IMatrix _transform { get; set; }
        /// <summary>
        /// Settable flag, kept apart from the _isVisible method below, which an implementation may
        /// compute from more than this field.
        /// </summary>
        bool _visible { get; set; }
        /// <summary>
        /// Integer level of the view; _hitTest takes a currentZLevel of the same type, so a hit
        /// test can compare the view's level with the level being tested.
        /// </summary>
        int _zLevel { get; set; }
        /// <summary>
        /// Ordering index kept as a separate integer from _zLevel, so ordering within a level can
        /// be set without changing the level.
        /// </summary>
        int _zIndex { get; set; }

        ///
        /// @internal _getOwnerView
        ///
        IView _getOwnerView();

        ///
        /// @internal _isVisible
        ///
        bool _isVisible();

        ///
        /// @internal _render
        ///
        void _render(IRender render, IRenderContext context);

        ///
        /// @internal _hitTest
        ///
        IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction);
    }

    ///#UNSEALED
    public interface IViewModel : IModel, IQueryInterface
    {
        /// <summary>
        /// Read-only element type taken from the Options namespace, letting code branch on the kind
        /// of model without casting it.
        /// </summary>
        GrapeCity.DataVisualization.Options.ElementType type { get; }
        /// <summary>
        /// Read-only link to the enclosing view model, so callers can walk up a chain of models
        /// through repeated parent reads.
        /// </summary>
        IViewModel parent { get; }
    }

    ///#UNSEALED
    public interface IWaterfallConnectLineDefinition : IOverlayDefinition, GrapeCity.DataVisualization.Options.IWithDvConfigOption, IWithPlotDefinition
    {
        ///
        /// @internal _getWaterfallConnectLineOverlayOption
        ///
        GrapeCity.DataVisualization.Options.IWaterfallConnectLineOverlayOption _getWaterfallConnectLineOverlayOption();
    }

    ///#UNSEALED
    public interface IWaterfallConnectLineOverlayView : ICartesianOverlayView
    {
        ///
        /// @internal _waterfallConnectLineOverlayDefinition
        ///
        IWaterfallConnectLineDefinition _waterfallConnectLineOverlayDefinition();

        ///
        /// @internal _getDefaultStyle
        ///
        IStyle _getDefaultStyle();
    }

    ///#UNSEALED
    public interface IWaterfallPlotView : IPlotView, IWithLabelViewTraversal, GrapeCity.DataVisualization.Options.IWithDataPointStyleOption, GrapeCity.DataVisualization.Options.IWithSelectedStyleOption, GrapeCity.DataVisualization.Options.IWithUnselectedStyleOption, GrapeCity.DataVisualization.Options.IWithHoverStyleOption
    {
        ///
        /// @internal _getWaterfallPlotDefinition
        ///
        IWaterfallPlotDefinition _getWaterfallPlotDefinition();
    }

    ///#UNSEALED
    public interface IWithAxisDataModel : IAxisView, IAxisDimensionListModel, IAxisModel, ITickValueModelBuilder, IWithLabelViewTraversal
    {
        ///
        /// @internal _getAxisDataModel
        ///
        IAxisDataModel _getAxisDataModel();
    }

    ///#UNSEALED
    public interface IWithDataItemIndex
    {
        ///
        /// @internal _indexes
        ///
        List<int> _indexes { get; }

        ///
        /// @internal _reIndexes
        ///
        void _reIndexes(List<int> indexes);
    }

    ///#UNSEALED
    public interface IWithDataItems
    {
        ///
        /// @internal _items
        ///
        List<object> _items { get; }
    }

    ///#UNSEALED
    public interface IWithFieldName
    {
        ///
        /// @internal _getFieldName
        ///
        string _getFieldName();
    }

    ///#UNSEALED
    public interface IWithPlotDefinition
    {
        ///
        /// @internal _getPlotDefinition
        ///
        IPlotDefinition _getPlotDefinition();
    }

    ///#UNSEALED
    public interface IXyCartesianCoordinateSystemView : ICartesianCoordinateSystemView, IWithAxisViewTraversal
    {
        ///
        /// @internal _getLayoutType
        ///
        string _getLayoutType();

        ///
        /// @internal _traverseHorizontalAxisView
        ///
        void _traverseHorizontalAxisView<TContext>(ITraverseCallbackWithContext<ILineAxisView, TContext> callback, TContext context) where TContext : ITraverseContext;

        ///
        /// @internal _traverseVerticalAxisView
        ///
        void _traverseVerticalAxisView<TContext>(ITraverseCallbackWithContext<ILineAxisView, TContext> callback, TContext context) where TContext : ITraverseContext;
    }
}
