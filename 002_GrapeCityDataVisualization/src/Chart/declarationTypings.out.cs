// Copies kept out of the build, moved unchanged from declarationTypings.cs: the built copies stand in other files.

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// A scrollable, disposable rectangle view over a list of ILegendView entries. It also reports
    /// its legend layer view, its plot area view and a scroll rectangle.
    /// </summary>
    public interface ILegendListView : IScrollableView, IRectangleView, IView, IQueryInterface, IRectangleLayoutView, System.IDisposable /* GrapeCity.DataVisualization.Chart.ILegendListView */
    {
        ILegendLayerView _getLegendLayerView(); // GrapeCity.DataVisualization.Chart.ILegendListView._getLegendLayerView
        IPlotAreaView _getPlotAreaView(); // GrapeCity.DataVisualization.Chart.ILegendListView._getPlotAreaView
        System.Collections.Generic.List<ILegendView> _legendViews(); // GrapeCity.DataVisualization.Chart.ILegendListView._legendViews
        /// <summary>
        /// Both group widths are nullable, so an implementation can report no width or no maximum.
        /// </summary>
        System.Nullable<double> _groupWidth(); // GrapeCity.DataVisualization.Chart.ILegendListView._groupWidth
        System.Nullable<double> _groupMaxWidth(); // GrapeCity.DataVisualization.Chart.ILegendListView._groupMaxWidth
        IRectangle _getScrollRect(); // GrapeCity.DataVisualization.Chart.ILegendListView._getScrollRect
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// push takes each legend view together with the rectangle it goes into. layout takes no
    /// arguments and returns nothing, so it can act only on what earlier calls or the implementer's
    /// own state supply.
    /// </summary>
    public interface ILegendListViewLayouter /* GrapeCity.DataVisualization.Chart.ILegendListViewLayouter */
    {
        void push(ILegendView view, IRectangle legendRect); // GrapeCity.DataVisualization.Chart.ILegendListViewLayouter.push
        void layout(); // GrapeCity.DataVisualization.Chart.ILegendListViewLayouter.layout
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface ILegendMergePolicy : IQueryInterface /* GrapeCity.DataVisualization.Chart.ILegendMergePolicy */
    {
        /// <summary>
        /// Takes the whole list of legend data models and returns a list. The
        /// ILegendOptionPickPolicy passed in is what the merge consults for legend options.
        /// </summary>
        System.Collections.Generic.List<ILegendDataModel> _merge(System.Collections.Generic.List<ILegendDataModel> legends, ILegendOptionPickPolicy legendOptionPickPolicy); // GrapeCity.DataVisualization.Chart.ILegendMergePolicy._merge
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface ILegendOptionPickPolicy /* GrapeCity.DataVisualization.Chart.ILegendOptionPickPolicy */
    {
        /// <summary>
        /// Read-only through this interface; only a getter is declared.
        /// </summary>
        System.Collections.Generic.List<GrapeCity.DataVisualization.Options.ILegendOption> _mergeOptions { get; } // GrapeCity.DataVisualization.Chart.ILegendOptionPickPolicy._mergeOptions
        /// <summary>
        /// Looks up one legend option by plot definition and LegendType.
        /// </summary>
        GrapeCity.DataVisualization.Options.ILegendOption _findLegendOption(IPlotDefinition plotDefinition, GrapeCity.DataVisualization.Options.LegendType type); // GrapeCity.DataVisualization.Chart.ILegendOptionPickPolicy._findLegendOption
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface ILegendOverlayDefinition : IDefinition /* GrapeCity.DataVisualization.Chart.ILegendOverlayDefinition */
    {
        /// <summary>
        /// Getter only; the legend items builder comes from the separate method below.
        /// </summary>
        IOverlayLegendDefinition _overlayLegendDefinition { get; } // GrapeCity.DataVisualization.Chart.ILegendOverlayDefinition._overlayLegendDefinition
        IOverlayLegendItemsBuilder _getLegendItemsBuilder(); // GrapeCity.DataVisualization.Chart.ILegendOverlayDefinition._getLegendItemsBuilder
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// A legend is both a view and a model: the interface list joins the rectangle view and layout
    /// interfaces with ILegendModel, IViewModel and IShapeModel. Its name and IRectangleView's are
    /// the query names kept in _UrlReferences.
    /// </summary>
    public interface ILegendView : IRectangleView, IView, IQueryInterface, IRectangleViewMetrics, IRectangleLayoutView, System.IDisposable, ILegendModel, IViewModel, IModel, IShapeModel, IWithLabelViewTraversal /* GrapeCity.DataVisualization.Chart.ILegendView */
    {
        GrapeCity.DataVisualization.Options.ILegendOption _option { get; } // GrapeCity.DataVisualization.Chart.ILegendView._option
        GrapeCity.DataVisualization.Options.LegendPosition _position(); // GrapeCity.DataVisualization.Chart.ILegendView._position
        GrapeCity.DataVisualization.Options.Position _labelPosition(); // GrapeCity.DataVisualization.Chart.ILegendView._labelPosition
        GrapeCity.DataVisualization.Options.IMarginOption _margin(); // GrapeCity.DataVisualization.Chart.ILegendView._margin
        Orientation _orientation(); // GrapeCity.DataVisualization.Chart.ILegendView._orientation
        IColor _iconColor(); // GrapeCity.DataVisualization.Chart.ILegendView._iconColor
        ILegendContentView _contentView(); // GrapeCity.DataVisualization.Chart.ILegendView._contentView
        /// <summary>
        /// _legendListView and _internalParentView form the link to the owning ILegendListView: one
        /// returns it, and the other takes it as an argument.
        /// </summary>
        ILegendListView _legendListView(); // GrapeCity.DataVisualization.Chart.ILegendView._legendListView
        IPlotAreaView _getPlotAreaView(); // GrapeCity.DataVisualization.Chart.ILegendView._getPlotAreaView
        void _internalParentView(ILegendListView parent); // GrapeCity.DataVisualization.Chart.ILegendView._internalParentView
        GrapeCity.DataVisualization.Options.ILegendsOption _legendsOption(); // GrapeCity.DataVisualization.Chart.ILegendView._legendsOption
        bool _isVertical(); // GrapeCity.DataVisualization.Chart.ILegendView._isVertical
        /// <summary>
        /// _canScroll works alongside _getScrollContentSize and the settable __scrollRect and
        /// _contentLogicSize, which are the only settable members here.
        /// </summary>
        bool _canScroll(); // GrapeCity.DataVisualization.Chart.ILegendView._canScroll
        ISize _getScrollContentSize(); // GrapeCity.DataVisualization.Chart.ILegendView._getScrollContentSize
        void _refresh(); // GrapeCity.DataVisualization.Chart.ILegendView._refresh
        ILegendDefinition _getDefinition(); // GrapeCity.DataVisualization.Chart.ILegendView._getDefinition
        IRectangle __scrollRect { get; set; } // GrapeCity.DataVisualization.Chart.ILegendView.__scrollRect
        ISize _contentLogicSize { get; set; } // GrapeCity.DataVisualization.Chart.ILegendView._contentLogicSize
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface ILegendViewBuilder : IQueryInterface /* GrapeCity.DataVisualization.Chart.ILegendViewBuilder */
    {
        /// <summary>
        /// Builds one ILegendView for one ILegendDataModel inside the given plot area view.
        /// </summary>
        ILegendView _buildLegendView(IPlotAreaView plotAreaView, ILegendDataModel legend); // GrapeCity.DataVisualization.Chart.ILegendViewBuilder._buildLegendView
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface ILegendViewLayouter /* GrapeCity.DataVisualization.Chart.ILegendViewLayouter */
    {
        /// <summary>
        /// One entry point per direction. Each is given the whole list of _LegendRect entries and
        /// returns nothing.
        /// </summary>
        void layoutHorizontal(System.Collections.Generic.List<_LegendRect> legends); // GrapeCity.DataVisualization.Chart.ILegendViewLayouter.layoutHorizontal
        void layoutVertical(System.Collections.Generic.List<_LegendRect> legends); // GrapeCity.DataVisualization.Chart.ILegendViewLayouter.layoutVertical
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface ILexer /* GrapeCity.DataVisualization.Chart.ILexer */
    {
        /// <summary>
        /// _token returns the current token. _nextToken returns nothing, so the token it moves to
        /// is read through _token.
        /// </summary>
        IToken _token(); // GrapeCity.DataVisualization.Chart.ILexer._token
        void _nextToken(); // GrapeCity.DataVisualization.Chart.ILexer._nextToken
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface ILineAreaSeriesConfig : ISeriesConfig /* GrapeCity.DataVisualization.Chart.ILineAreaSeriesConfig */
    {
        /// <summary>
        /// Settable; ILineCartesianSeriesView declares a settable lineAspect of the same type.
        /// </summary>
        GrapeCity.DataVisualization.Options.LineAspect lineAspect { get; set; } // GrapeCity.DataVisualization.Chart.ILineAreaSeriesConfig.lineAspect
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface ILineAttachInfo /* GrapeCity.DataVisualization.Chart.ILineAttachInfo */
    {
        /// <summary>
        /// Both endpoints are settable IPoint values.
        /// </summary>
        IPoint start { get; set; } // GrapeCity.DataVisualization.Chart.ILineAttachInfo.start
        IPoint end { get; set; } // GrapeCity.DataVisualization.Chart.ILineAttachInfo.end
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface ILineAxisView : IAxisView, IView, IQueryInterface, IIdentityView, IAxisDimensionListModel, IAxisModel, IViewModel, IModel, ITickValueModelBuilder, IWithLabelViewTraversal /* GrapeCity.DataVisualization.Chart.ILineAxisView */
    {
        /// <summary>
        /// Sizing comes in three forms per direction: a suggested size as a plain double, and a
        /// forced maximum and a forced size as nullable doubles. Each takes the height or width as
        /// its argument.
        /// </summary>
        double _getSuggestHeight(double height); // GrapeCity.DataVisualization.Chart.ILineAxisView._getSuggestHeight
        System.Nullable<double> _getForceMaxHeight(double height); // GrapeCity.DataVisualization.Chart.ILineAxisView._getForceMaxHeight
        System.Nullable<double> _getForceHeight(double height); // GrapeCity.DataVisualization.Chart.ILineAxisView._getForceHeight
        double _getSuggestWidth(double width); // GrapeCity.DataVisualization.Chart.ILineAxisView._getSuggestWidth
        System.Nullable<double> _getForceMaxWidth(double width); // GrapeCity.DataVisualization.Chart.ILineAxisView._getForceMaxWidth
        System.Nullable<double> _getForceWidth(double width); // GrapeCity.DataVisualization.Chart.ILineAxisView._getForceWidth
        /// <summary>
        /// suggestedSize is optional and defaults to null.
        /// </summary>
        double _getTitleHeight(IRender render, ISize suggestedSize = null); // GrapeCity.DataVisualization.Chart.ILineAxisView._getTitleHeight
        ISize _measureLabelSize(IRender render, ISize suggestedSize, IAxisTickLabelView label); // GrapeCity.DataVisualization.Chart.ILineAxisView._measureLabelSize
        ISize _measureMaxLabelSize(IRender render, ISize suggestedSize); // GrapeCity.DataVisualization.Chart.ILineAxisView._measureMaxLabelSize
        GrapeCity.DataVisualization.Options.Position getViewPosition(); // GrapeCity.DataVisualization.Chart.ILineAxisView.getViewPosition
        GrapeCity.DataVisualization.Options.Position getLabelPosition(); // GrapeCity.DataVisualization.Chart.ILineAxisView.getLabelPosition
        bool _isLabelViewsOverlapped(); // GrapeCity.DataVisualization.Chart.ILineAxisView._isLabelViewsOverlapped
        double _getLayoutCount(); // GrapeCity.DataVisualization.Chart.ILineAxisView._getLayoutCount
        double _autoChangeAngle(); // GrapeCity.DataVisualization.Chart.ILineAxisView._autoChangeAngle
        System.Nullable<GrapeCity.DataVisualization.Options.TextOverflow> _autoChangeOverflow(); // GrapeCity.DataVisualization.Chart.ILineAxisView._autoChangeOverflow
        System.Nullable<double> _getAxisLinePosition(IRender render); // GrapeCity.DataVisualization.Chart.ILineAxisView._getAxisLinePosition
        /// <summary>
        /// Margin getters return a plain double, while the setters accept a nullable one.
        /// </summary>
        double _getLeftMargin(); // GrapeCity.DataVisualization.Chart.ILineAxisView._getLeftMargin
        void _setLeftMargin(System.Nullable<double> value); // GrapeCity.DataVisualization.Chart.ILineAxisView._setLeftMargin
        double _getRightMargin(); // GrapeCity.DataVisualization.Chart.ILineAxisView._getRightMargin
        void _setRightMargin(System.Nullable<double> value); // GrapeCity.DataVisualization.Chart.ILineAxisView._setRightMargin
        double _getTopMargin(); // GrapeCity.DataVisualization.Chart.ILineAxisView._getTopMargin
        void _setTopMargin(System.Nullable<double> value); // GrapeCity.DataVisualization.Chart.ILineAxisView._setTopMargin
        double _getBottomMargin(); // GrapeCity.DataVisualization.Chart.ILineAxisView._getBottomMargin
        void _setBottomMargin(System.Nullable<double> value); // GrapeCity.DataVisualization.Chart.ILineAxisView._setBottomMargin
        IRectangle _plotRect(); // GrapeCity.DataVisualization.Chart.ILineAxisView._plotRect
        bool _hasOtherSide(); // GrapeCity.DataVisualization.Chart.ILineAxisView._hasOtherSide
        System.Collections.Generic.List<_RectangleShape> _getLayoutLineShapes(); // GrapeCity.DataVisualization.Chart.ILineAxisView._getLayoutLineShapes
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// One line segment given by its two endpoints, (X0, Y0) and (X1, Y1).
    /// </summary>
    public interface ILineGraphicsShape : IGraphicsShape /* GrapeCity.DataVisualization.Chart.ILineGraphicsShape */
    {
        double _getX0(); // GrapeCity.DataVisualization.Chart.ILineGraphicsShape._getX0
        double _getY0(); // GrapeCity.DataVisualization.Chart.ILineGraphicsShape._getY0
        double _getX1(); // GrapeCity.DataVisualization.Chart.ILineGraphicsShape._getX1
        double _getY1(); // GrapeCity.DataVisualization.Chart.ILineGraphicsShape._getY1
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface ILineParallelAxisView : ILineAxisView, IAxisView, IView, IQueryInterface, IIdentityView, IAxisDimensionListModel, IAxisModel, IViewModel, IModel, ITickValueModelBuilder, IWithLabelViewTraversal, IParallelAxisView /* GrapeCity.DataVisualization.Chart.ILineParallelAxisView */
    {
        /// <summary>
        /// Joins the line axis and parallel axis contracts. _VerticalLineParallelAxisTitleView is
        /// built from one of these and reaches the coordinate system definition through it.
        /// </summary>
        IRectangle _getAxisLineRectangle(); // GrapeCity.DataVisualization.Chart.ILineParallelAxisView._getAxisLineRectangle
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface ILiteralExpressionSyntaxTree : IExpressionSyntaxTree /* GrapeCity.DataVisualization.Chart.ILiteralExpressionSyntaxTree */
    {
        /// <summary>
        /// Read-only and typed as object, so the literal can hold a value of any type.
        /// </summary>
        object _value { get; } // GrapeCity.DataVisualization.Chart.ILiteralExpressionSyntaxTree._value
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface INumberTextGraphicsShape : ISymbolGraphicsShape, IRectangleGraphicsShape1, IGraphicsShape1, IWithStyle /* GrapeCity.DataVisualization.Chart.INumberTextGraphicsShape */
    {
        /// <summary>
        /// The number is nullable. The text is produced by _getText from an IStringFormatting that
        /// the caller passes in.
        /// </summary>
        System.Nullable<double> _getNumber(); // GrapeCity.DataVisualization.Chart.INumberTextGraphicsShape._getNumber
        string _getFormat(); // GrapeCity.DataVisualization.Chart.INumberTextGraphicsShape._getFormat
        string _getText(IStringFormatting stringFormatting); // GrapeCity.DataVisualization.Chart.INumberTextGraphicsShape._getText
        IStyle _getSymbolStyle(IRenderContext context); // GrapeCity.DataVisualization.Chart.INumberTextGraphicsShape._getSymbolStyle
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// _waterfall returns one of these. _buildOverlayView turns it into an IOverlayView for a given
    /// IPlotView, and IOverlayView._getDefinition leads back to it.
    /// </summary>
    public interface IOverlayDefinition : IDefinition, GrapeCity.DataVisualization.Options.IWithDvConfigOption, IWithPlotDefinition /* GrapeCity.DataVisualization.Chart.IOverlayDefinition */
    {
        GrapeCity.DataVisualization.Options.IOverlayOption _getOverlayOption(); // GrapeCity.DataVisualization.Chart.IOverlayDefinition._getOverlayOption
        GrapeCity.DataVisualization.Options.OverlayDisplay _getDisplay(); // GrapeCity.DataVisualization.Chart.IOverlayDefinition._getDisplay
        IOverlayView _buildOverlayView(IPlotView plotView); // GrapeCity.DataVisualization.Chart.IOverlayDefinition._buildOverlayView
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface IOverlayItemView : IView, IQueryInterface, IHoverView, IIdentityView, ISupportConditionalFormattingRuleView, ISupportConditionalFormattingRuleActionPropertyAccessor, IViewModel, IModel /* GrapeCity.DataVisualization.Chart.IOverlayItemView */
    {
        /// <summary>
        /// Each item view can reach its IOverlayView, which creates item views through
        /// _buildOverlayItemViews.
        /// </summary>
        IOverlayView _getOverlayView(); // GrapeCity.DataVisualization.Chart.IOverlayItemView._getOverlayView
        /// <summary>
        /// Layout receives both the render and the render context.
        /// </summary>
        void _layout(IRender render, IRenderContext context); // GrapeCity.DataVisualization.Chart.IOverlayItemView._layout
        void _initializeStyle(); // GrapeCity.DataVisualization.Chart.IOverlayItemView._initializeStyle
        void initialize(); // GrapeCity.DataVisualization.Chart.IOverlayItemView.initialize
        void _runConditionalFormatRules(); // GrapeCity.DataVisualization.Chart.IOverlayItemView._runConditionalFormatRules
        bool _hasLegend(); // GrapeCity.DataVisualization.Chart.IOverlayItemView._hasLegend
        /// <summary>
        /// Returns the item as an IOverlayItemModel.
        /// </summary>
        IOverlayItemModel _toOverlayItemModel(); // GrapeCity.DataVisualization.Chart.IOverlayItemView._toOverlayItemModel
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface IOverlayView : IPlotAdditionView, IView, IQueryInterface, IIdentityView, IViewModel, IModel /* GrapeCity.DataVisualization.Chart.IOverlayView */
    {
        IOverlayDefinition _getDefinition(); // GrapeCity.DataVisualization.Chart.IOverlayView._getDefinition
        void _buildOverlayItemViews(); // GrapeCity.DataVisualization.Chart.IOverlayView._buildOverlayItemViews
        IColor _getColor(); // GrapeCity.DataVisualization.Chart.IOverlayView._getColor
        void _initializeStyle(); // GrapeCity.DataVisualization.Chart.IOverlayView._initializeStyle
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface IParallelAxisView : IAxisView, IView, IQueryInterface, IIdentityView, IAxisDimensionListModel, IAxisModel, IViewModel, IModel, ITickValueModelBuilder, IWithLabelViewTraversal /* GrapeCity.DataVisualization.Chart.IParallelAxisView */
    {
        /// <summary>
        /// The category value can be both read and replaced, through the paired get and set
        /// methods.
        /// </summary>
        IParallelCategoryValueModel _getCategoryValue(); // GrapeCity.DataVisualization.Chart.IParallelAxisView._getCategoryValue
        void _setCategoryValue(IParallelCategoryValueModel dimensionValue); // GrapeCity.DataVisualization.Chart.IParallelAxisView._setCategoryValue
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface IParallelCoordinateSystemDefinition : ICoordinateSystemDefinition, GrapeCity.DataVisualization.Options.IWithDvConfigOption, GrapeCity.DataVisualization.Options.IWithPlotAreaOption /* GrapeCity.DataVisualization.Chart.IParallelCoordinateSystemDefinition */
    {
        /// <summary>
        /// _vAlign in _VerticalLineParallelAxisTitleView checks this for null before it reads
        /// titlePosition.
        /// </summary>
        GrapeCity.DataVisualization.Options.IParallelAxisOption _getParallelAxisOption(); // GrapeCity.DataVisualization.Chart.IParallelCoordinateSystemDefinition._getParallelAxisOption
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface IParallelCoordinateSystemView : ICoordinateSystemView, IView, IQueryInterface, IIdentityView, IRectangleLayoutView, System.IDisposable, IModel, IWithAxisViewTraversal /* GrapeCity.DataVisualization.Chart.IParallelCoordinateSystemView */
    {
        /// <summary>
        /// Takes an axis option, a plot definition and a category value, and returns an
        /// IParallelAxisView.
        /// </summary>
        IParallelAxisView _attachAxisView(GrapeCity.DataVisualization.Options.IAxisOption axisOption, IPlotDefinition plotDefinition, IParallelCategoryValueModel categoryValue); // GrapeCity.DataVisualization.Chart.IParallelCoordinateSystemView._attachAxisView
        bool _canScroll(); // GrapeCity.DataVisualization.Chart.IParallelCoordinateSystemView._canScroll
        void _redraw(); // GrapeCity.DataVisualization.Chart.IParallelCoordinateSystemView._redraw
        /// <summary>
        /// Scroll state is exposed as three settable properties: the scrollable axes view and the X
        /// and Y offsets.
        /// </summary>
        IScrollableView __axesView { get; set; } // GrapeCity.DataVisualization.Chart.IParallelCoordinateSystemView.__axesView
        double __scrollX { get; set; } // GrapeCity.DataVisualization.Chart.IParallelCoordinateSystemView.__scrollX
        double __scrollY { get; set; } // GrapeCity.DataVisualization.Chart.IParallelCoordinateSystemView.__scrollY
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface IParallelPlotDefinition : IGenericPlotDefinition<IParallelEncodingsDefinition>, IPlotDefinition, IDefinition, GrapeCity.DataVisualization.Options.IWithDvConfigOption, GrapeCity.DataVisualization.Options.IWithPlotAreaOption, IWithLegendOptionPicker, IWithPaletteColorProvider /* GrapeCity.DataVisualization.Chart.IParallelPlotDefinition */
    {
        /// <summary>
        /// Getter-only comparer over IView, the same element type as
        /// IParallelPlotView._visualViews.
        /// </summary>
        System.Collections.Generic.IComparer<IView> _visualViewOrderComparer { get; } // GrapeCity.DataVisualization.Chart.IParallelPlotDefinition._visualViewOrderComparer
        GrapeCity.DataVisualization.Options.IParallelPlotConfigOption _getParallelPlotConfigOption(); // GrapeCity.DataVisualization.Chart.IParallelPlotDefinition._getParallelPlotConfigOption
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface IParallelPlotView : IPlotView, IView, IQueryInterface, IIdentityView, IViewModel, IModel, IWithLabelViewTraversal, GrapeCity.DataVisualization.Options.IWithDataPointStyleOption, GrapeCity.DataVisualization.Options.IWithSelectedStyleOption, GrapeCity.DataVisualization.Options.IWithUnselectedStyleOption, GrapeCity.DataVisualization.Options.IWithHoverStyleOption /* GrapeCity.DataVisualization.Chart.IParallelPlotView */
    {
        System.Collections.Generic.List<IView> _visualViews { get; } // GrapeCity.DataVisualization.Chart.IParallelPlotView._visualViews
        IParallelPlotDefinition _getParallelPlotDefinition(); // GrapeCity.DataVisualization.Chart.IParallelPlotView._getParallelPlotDefinition
        IParallelPlotData _getParallelPlotDataModel(); // GrapeCity.DataVisualization.Chart.IParallelPlotView._getParallelPlotDataModel
        /// <summary>
        /// Series views come back as an array, while the visual views and axis views come back as
        /// lists.
        /// </summary>
        IParallelSeriesView[] _getParallelSeriesViews(); // GrapeCity.DataVisualization.Chart.IParallelPlotView._getParallelSeriesViews
        System.Collections.Generic.List<IParallelAxisView1> _getAxisViews(); // GrapeCity.DataVisualization.Chart.IParallelPlotView._getAxisViews
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public interface IParallelPointData : IPointData, IQueryInterface /* GrapeCity.DataVisualization.Chart.IParallelPointData */
    {
        /// <summary>
        /// A point is reached through its category value, its dimension value and its owning
        /// series.
        /// </summary>
        IParallelCategoryValueModel _getCategoryValue(); // GrapeCity.DataVisualization.Chart.IParallelPointData._getCategoryValue
        IDimensionValue _getValue(); // GrapeCity.DataVisualization.Chart.IParallelPointData._getValue
        IParallelSeriesData _getSeries(); // GrapeCity.DataVisualization.Chart.IParallelPointData._getSeries
    }
}
namespace GrapeCity.DataVisualization.Chart
{
    public interface ILineCartesianSeriesView : ICartesianSeriesView, ISeriesView, IView, IQueryInterface, IHoverView, ISelectingView, IIdentityView, ISupportConditionalFormattingRuleView, ISupportConditionalFormattingRuleActionPropertyAccessor, IViewModel, IModel, GrapeCity.DataVisualization.Options.IWithDataPointStyleOption, GrapeCity.DataVisualization.Options.IWithSelectedStyleOption, GrapeCity.DataVisualization.Options.IWithUnselectedStyleOption /* GrapeCity.DataVisualization.Chart.ILineCartesianSeriesView */
    {
        System.Collections.Generic.List<ISymbolCartesianPointView> _getSymbolCartesianPointViews(); // GrapeCity.DataVisualization.Chart.ILineCartesianSeriesView._getSymbolCartesianPointViews
        GrapeCity.DataVisualization.Options.LineAspect lineAspect { get; set; } // GrapeCity.DataVisualization.Chart.ILineCartesianSeriesView.lineAspect
        System.Collections.Generic.List<IShape> _shapes(); // GrapeCity.DataVisualization.Chart.ILineCartesianSeriesView._shapes
        /// <summary>
        /// Takes an IPoint and returns an IShapeSegment.
        /// </summary>
        IShapeSegment _findSegment(IPoint point); // GrapeCity.DataVisualization.Chart.ILineCartesianSeriesView._findSegment
        double _getSeriesSegmentLength(); // GrapeCity.DataVisualization.Chart.ILineCartesianSeriesView._getSeriesSegmentLength
        /// <summary>
        /// Generic over TContext, which must implement ITraverseContext. The callback's type and
        /// the context argument share one TContext type.
        /// </summary>
        void _traverseSeriesSegment<TContext>(ITraverseSeriesSegmentCallBack<IStyleSplitSeriesCurve, TContext> callback, TContext context) where TContext : ITraverseContext; // GrapeCity.DataVisualization.Chart.ILineCartesianSeriesView._traverseSeriesSegment
    }
}
