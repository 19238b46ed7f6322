/*
 * Declares interfaces only, with no implementations, for the contracts that cartesian chart
 * definitions, plot data, data models, views, animation caches and legend pieces offer one
 * another. Most state is reached through paired _getX and _setX methods rather than properties,
 * and many interfaces repeat their base's whole inheritance list. Navigation runs in both
 * directions between levels: a plot view hands out its plot data and point views, a series view
 * lists its point views, and each point view returns its series view. No call order is set by
 * these declarations; only the parameter and return types link the pieces.
 */
using System;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Adds one style accessor to the overlay view contract; every base after ICartesianOverlayView
    /// repeats what that interface already inherits, so the list could shrink to that one base
    /// without changing what implementers owe.
    /// </summary>
    public interface IBarLineCartesianOverlayView : ICartesianOverlayView, IOverlayView, IPlotAdditionView, IView, IQueryInterface, IIdentityView, IViewModel, IModel
    {
        IStyle _getBarLineStyle();
    }

    /// <summary>
    /// A bar-line overlay definition is an ordinary overlay definition that also hands out its own
    /// IBarLineOverlayOption through a single getter.
    /// </summary>
    public interface IBarLineDefinition : IOverlayDefinition, IDefinition, GrapeCity.DataVisualization.Options.IWithDvConfigOption, IWithPlotDefinition
    {
        GrapeCity.DataVisualization.Options.IBarLineOverlayOption _getBarLineOverlayOption();
    }

    /// <summary>
    /// Animation cache for radial bar points holding five values through get and set pairs: a
    /// center IPoint and four doubles named radius, inner radius, start angle and sweep angle. The
    /// same five quantities are the geometry parameters of _checkRadialBarContains and
    /// _calculateDonutShapeInfo on IBarRadialCartesianPointView, so a cached set can be passed to
    /// either call. IEquatable&lt;IAnimationViewCache&gt; lets a cache be compared with any
    /// animation cache, not only one of this kind.
    /// </summary>
    public interface IBarRadialCartesianPointAnimationViewCache : ICartesianPointAnimationViewCache, IPointAnimationViewCache, IAnimationViewCache, IEquatable<IAnimationViewCache>
    {
        IPoint _getCenter();
        void _setCenter(IPoint value);
        double _getRadius();
        void _setRadius(double value);
        double _getInnerRadius();
        void _setInnerRadius(double value);
        double _getStartAngle();
        void _setStartAngle(double value);
        double _getSweepAngle();
        void _setSweepAngle(double value);
    }

    /// <summary>
    /// Label contract for radial bar points: besides placement helpers it exposes connecting-line
    /// points, a text location and angle, a line width, a read-only text option and a measuring
    /// call driven by a render and a suggested size.
    /// </summary>
    public interface IBarRadialCartesianPointDataLabelView : IDataPointLabelView, IDataLabelView, IOverlapLabelView, ILabelView, IView, IQueryInterface, IViewModel, IModel
    {
        GrapeCity.DataVisualization.Options.TextPosition _position();
        /// <summary>
        /// Exposed as a concrete List&lt;IPoint&gt; with a setter, so both the list reference and
        /// its contents can be changed through this interface.
        /// </summary>
        System.Collections.Generic.List<IPoint> linePoints
        {
            get;
            set;
        }
        /// <summary>
        /// The rotate angle is read as a plain double, while _setTextAngle below accepts
        /// Nullable&lt;double&gt;, so null is a legal text angle distinct from 0.
        /// </summary>
        double _getRotateAngle();
        void _setTextLocation(IPoint value);
        void _setTextAngle(System.Nullable<double> value);
        double getConnectingLineWidth();
        /// <summary>
        /// Both rectangle helpers return _RectangleShape but start from different inputs: this one
        /// from a text position, center, angle and radius, the next from an end point, center and
        /// label size plus an ensureInbound flag.
        /// </summary>
        _RectangleShape getDefaultLabelRectangle(GrapeCity.DataVisualization.Options.TextPosition textPosition, IPoint center, double angle, double radius, ISize labelSize);
        _RectangleShape _getOutsideLabelRectangleByPoint(IPoint endPosition, IPoint center, ISize labelSize, bool ensureInbound);
        GrapeCity.DataVisualization.Options.IPlotConfigTextOption __option { get; }
        IRectangleViewMetricsResult _measure(IRender render, ISize suggestedSize);
    }

    /// <summary>
    /// Same base list as IBarXyCartesianPointView except that IDonutGraphicsShape1 stands where
    /// that interface has IBarGraphicsShape; the three members below are the only ones it adds.
    /// </summary>
    public interface IBarRadialCartesianPointView : IBarCartesianPointView, ICartesianPointView, IPointView, IView, IQueryInterface, IHoverView, IAdornerSelectingView, ISelectingView, IIdentityView, ISupportConditionalFormattingRuleView, ISupportLegendColorView, ISupportLegendShapeView, ISupportLegendSizeView, ISupportLegendLightnessView, ISupportLegendBackgroundColorView, ISupportConditionalFormattingRuleActionPropertyAccessor, IAnimationView, IViewModel, IModel, GrapeCity.DataVisualization.Options.IWithDataPointStyleOption, GrapeCity.DataVisualization.Options.IWithSelectedStyleOption, GrapeCity.DataVisualization.Options.IWithUnselectedStyleOption, IRectangleView, IBoundingRectangle, ITemplateProxy, ITokenProxy, IIdentifierProxy, ITextFormatProxy, IGraphicsShapeView, IUpdateAnimationGraphicsShapeView, IAnimationGraphicsShapeView, IScaleAnimationGraphicsShapeView, IPathRippleAnimationGraphicsShapeView, IDonutGraphicsShape1, IGraphicsShape1, IWithStyle
    {
        /// <summary>
        /// Turns an angle and a radius, both plain doubles, into an IPoint in view coordinates.
        /// </summary>
        IPoint _getPointCoordOnDonutShape(double pointAngle, double pointRadius);
        /// <summary>
        /// All geometry comes in as arguments rather than from the view, so the test can be run
        /// against any center, radii and angles, including values held in
        /// IBarRadialCartesianPointAnimationViewCache.
        /// </summary>
        bool _checkRadialBarContains(IPoint point, IPoint center, double radius, double innerRadius, double startAngle, double sweepAngle);
        /// <summary>
        /// Takes the center as two separate doubles, unlike the cache's IPoint center; a caller
        /// with a cached center must split it into x and y for this call.
        /// </summary>
        IDonutShape _calculateDonutShapeInfo(double viewCenterX, double viewCenterY, double viewRadius, double viewInnerRadius, double viewStartAngle, double viewSweepAngle);
    }

    /// <summary>
    /// Unlike the radial and candlestick caches this one is read-only: it returns the owning point
    /// view and a rectangle but declares no setters.
    /// </summary>
    public interface IBarXyCartesianPointAnimationViewCache : ICartesianPointAnimationViewCache, IPointAnimationViewCache, IAnimationViewCache, IEquatable<IAnimationViewCache>
    {
        IBarXyCartesianPointView _getBarXyCartesianPointView();
        IRectangle _getRectangle();
    }

    public interface IBarXyCartesianPointView : IBarCartesianPointView, ICartesianPointView, IPointView, IView, IQueryInterface, IHoverView, IAdornerSelectingView, ISelectingView, IIdentityView, ISupportConditionalFormattingRuleView, ISupportLegendColorView, ISupportLegendShapeView, ISupportLegendSizeView, ISupportLegendLightnessView, ISupportLegendBackgroundColorView, ISupportConditionalFormattingRuleActionPropertyAccessor, IAnimationView, IViewModel, IModel, GrapeCity.DataVisualization.Options.IWithDataPointStyleOption, GrapeCity.DataVisualization.Options.IWithSelectedStyleOption, GrapeCity.DataVisualization.Options.IWithUnselectedStyleOption, IRectangleView, IBoundingRectangle, ITemplateProxy, ITokenProxy, IIdentifierProxy, ITextFormatProxy, IGraphicsShapeView, IUpdateAnimationGraphicsShapeView, IAnimationGraphicsShapeView, IScaleAnimationGraphicsShapeView, IPathRippleAnimationGraphicsShapeView, IBarGraphicsShape, IGraphicsShape1, IWithStyle
    {
        /// <summary>
        /// The one member that bar xy point views add on top of their bases.
        /// </summary>
        bool _isBaseLinePoint();
    }

    /// <summary>
    /// A data field that can report the field it was derived from and produce a List&lt;double&gt;
    /// of steps from a minimum and maximum; the signature places no ordering rule on the two
    /// bounds.
    /// </summary>
    public interface IBinDataField : IDataField, IEquatable<IDataField>
    {
        IDataField originalField();
        System.Collections.Generic.List<double> toSteps(double minimum, double maximum);
    }

    /// <summary>
    /// Transform info that carries a symbol size and a text string alongside its anchored and
    /// matrix transform bases.
    /// </summary>
    public interface IBoxTextSymbolTransformInfo : IAnchoredTransformInfo, IMatrixTransformInfo, ITransformInfo, IEquatable<ITransformInfo>, ICloneable<ITransformInfo>
    {
        ISize _getSymbolSize();
        /// <summary>
        /// Size is written as two doubles but read back as one ISize, so the setter and getter are
        /// not symmetric in shape.
        /// </summary>
        void _setSymbolSize(double width, double height);
        string _getText();
        void _setText(string value);
    }

    /// <summary>
    /// Read-only candlestick geometry: two endpoints each for a top and a bottom line plus a middle
    /// rectangle, all as IReadOnly types. ICandlestickPointAnimationViewCache holds the same parts
    /// as mutable IPoint and IRectangle values with setters.
    /// </summary>
    public interface ICandlestickGraphicsShape : IGraphicsShape1, IWithStyle
    {
        IReadOnlyPoint _getTopStart();
        IReadOnlyPoint _getTopEnd();
        IReadOnlyPoint _getBottomStart();
        IReadOnlyPoint _getBottomEnd();
        IReadOnlyRectangle _getMiddleRect();
    }

    /// <summary>
    /// Stores the candlestick parts named in ICandlestickGraphicsShape as mutable get and set
    /// pairs, so a cache can be updated part by part.
    /// </summary>
    public interface ICandlestickPointAnimationViewCache : ICartesianPointAnimationViewCache, IPointAnimationViewCache, IAnimationViewCache, IEquatable<IAnimationViewCache>
    {
        IPoint _getTopLineStart();
        void _setTopLineStart(IPoint value);
        IPoint _getTopLineEnd();
        void _setTopLineEnd(IPoint value);
        IPoint _getBottomLineStart();
        void _setBottomLineStart(IPoint value);
        IPoint _getBottomLineEnd();
        void _setBottomLineEnd(IPoint value);
        IRectangle _getRectangle();
        void _setRectangle(IRectangle value);
    }

    /// <summary>
    /// Arc command with read-only center coordinates and angles; counterclockwise is typed int
    /// rather than bool, and the interface places no range on it.
    /// </summary>
    public interface ICanvasArcPathCommand : IArcPathCommand, IPathCommand, ICloneable<IPathCommand>, IEquatable<IPathCommand>
    {
        double cx { get; }
        double cy { get; }
        double startAngle { get; }
        double sweepAngle { get; }
        int counterclockwise { get; }

    }

    /// <summary>
    /// Adds a value of type DataValueType to the cartesian value point data model.
    /// </summary>
    public interface ICartesianAggregateValuePointDataModel : ICartesianValuePointDataModel, ICartesianPointDataModel, IPointDataModel, IDataModel, IModel, IQueryInterface
    {
        GrapeCity.DataVisualization.Options.DataValueType value { get; }

    }

    /// <summary>
    /// Returns x and y coordinates as two separate List&lt;double&gt; results; the interface does
    /// not tie their lengths together.
    /// </summary>
    public interface ICartesianAnnotationOverlayItemView : IAnnotationOverlayItemView, IOverlayItemView, IView, IQueryInterface, IHoverView, IIdentityView, ISupportConditionalFormattingRuleView, ISupportConditionalFormattingRuleActionPropertyAccessor, IViewModel, IModel, ICartesianOverlayItemView
    {
        System.Collections.Generic.List<double> _xs();
        System.Collections.Generic.List<double> _ys();
    }

    /// <summary>
    /// categoryModels holds ICategoryDataModel items, which are themselves
    /// ITreeNode&lt;ICategoryDataModel&gt;, so each entry can carry child categories.
    /// </summary>
    public interface ICartesianCategoryPlotData : ICartesianPlotData, IPlotData, IQueryInterface
    {
        System.Collections.Generic.List<ICategoryDataModel> categoryModels { get; }
        System.Collections.Generic.List<IDimension> _getHierarchicalDimensions();
    }

    public interface ICartesianCategoryPointData : ICartesianPointData, IPointData, IQueryInterface
    {
        IDimensionValue _getCategoryDimensionValue();
    }

    /// <summary>
    /// Coordinate system contract that hands out horizontal and vertical axis views, answers scroll
    /// queries per direction and overall, attaches axis views from axis options and renders the
    /// cartesian system.
    /// </summary>
    public interface ICartesianCoordinateSystemView : ICoordinateSystemView, IView, IQueryInterface, IIdentityView, IRectangleLayoutView, IDisposable, IModel, IWithAxisViewTraversal
    {
        System.Collections.Generic.List<IAxisView> _getHorizontalAxisViews();
        /// <summary>
        /// Marked new, so a call through this interface binds to this declaration instead of any
        /// same-named inherited one.
        /// </summary>
        new System.Collections.Generic.List<IAxisView> _getVerticalAxisViews();
        GrapeCity.DataVisualization.Options.ISizeOption _innerMinSize();
        bool _horizontalCanScroll();
        bool _verticalCanScroll();
        bool _canScroll();
        _BarExtension _barExtension { get; set; }
        void _renderCartesianSystem(IRender render, IRenderContext context);
        /// <summary>
        /// isForwardDirection defaults to null, so callers can pass true, false or leave it unset
        /// as a third state; it lines up with _isForwardDirection on ICartesianMirrorGroupData.
        /// </summary>
        IAxisView _attachAxisView(GrapeCity.DataVisualization.Options.IAxisOption axisOption, IPlotDefinition plotDefinition, System.Nullable<bool> isForwardDirection = default);
        IAxesView _horizontalAxesView();
        IAxesView _verticalAxesView();
    }

    public interface ICartesianDimensionPointDataModel : ICartesianPointDataModel, IPointDataModel, IDataModel, IModel, IQueryInterface
    {
        GrapeCity.DataVisualization.Options.DataValueType dimension { get; }

    }

    /// <summary>
    /// The category encoding is reachable both as a property and through a getter, and the value
    /// encodings both as a List property and as an array from _getValueEncodingDefinitions.
    /// </summary>
    public interface ICartesianEncodingsDefinition : IEncodingsDefinition
    {
        ICartesianHierarchicalCategoryEncodingDefinition _cartesianCategoryEncodingDefinition { get; }
        System.Collections.Generic.List<IValueEncodingDefinition> _cartesianValueEncodingDefinitions { get; }
        ICartesianHierarchicalCategoryEncodingDefinition _getCartesianCategoryEncodingDefinition();
        ISingleFieldDetailEncodingDefinition _getMirrorDetailEncodingDefinition();
        ISingleFieldDetailEncodingDefinition _getClusterOrStackDetailEncodingDefinition();
        IValueEncodingDefinition[] _getValueEncodingDefinitions();
    }

    public interface ICartesianHierarchicalCategoryEncodingDefinition : IHierarchicalCategoryEncodingDefinition, ICategoryEncodingDefinition, IEncodingDefinition, IIdentifierEncodingDefinition
    {
        /// <summary>
        /// Nullable, so a category encoding can report no date mode at all.
        /// </summary>
        System.Nullable<GrapeCity.DataVisualization.Options.DateMode> _dateMode { get; }

    }

    /// <summary>
    /// Adds a list of hierarchical keys to a model that, through ICartesianDimensionPointDataModel,
    /// also has a single dimension.
    /// </summary>
    public interface ICartesianHierarchicalCategoryPointDataModel : ICartesianDimensionPointDataModel, ICartesianPointDataModel, IPointDataModel, IDataModel, IModel, IQueryInterface
    {
        System.Collections.Generic.List<GrapeCity.DataVisualization.Options.DataValueType> hierarchicalKeys { get; }

    }

    public interface ICartesianLegendSymbolView : ILegendSymbolView, IRectangleLayoutView, IView, IQueryInterface, ILegendItemSymbolModel, IViewModel, IModel, IShapeModel
    {
        IColor _sameColor();
    }

    /// <summary>
    /// Mirror group data holding a settable link to another mirror group of the same type; nothing
    /// in the interface keeps the link symmetric, so setting one side does not by itself set the
    /// other.
    /// </summary>
    public interface ICartesianMirrorGroupData : ICartesianGroupData, IQueryInterface
    {
        ICartesianMirrorGroupData _mirrorGroup { get; set; }
        IDetailValue _mirrorDimension();
        bool _isForwardDirection();
    }

    public interface ICartesianOverlayItemView : IOverlayItemView, IView, IQueryInterface, IHoverView, IIdentityView, ISupportConditionalFormattingRuleView, ISupportConditionalFormattingRuleActionPropertyAccessor, IViewModel, IModel
    {
        ICartesianGroupView _getCartesianGroupView();
    }

    /// <summary>
    /// Lets an overlay view reach up to its cartesian plot view and down to its list of overlay
    /// group views.
    /// </summary>
    public interface ICartesianOverlayView : IOverlayView, IPlotAdditionView, IView, IQueryInterface, IIdentityView, IViewModel, IModel
    {
        ICartesianPlotView _getCartesianPlotView();
        System.Collections.Generic.List<ICartesianOverlayGroupView> _getGroupViews();
    }

    /// <summary>
    /// The three total methods take a single point and return a plain double, while the point's own
    /// _value is Nullable&lt;double&gt;; a point without a value still yields a numeric total.
    /// </summary>
    public interface ICartesianPlotData : IPlotData, IQueryInterface
    {
        System.Collections.Generic.List<ICartesianSeriesData> _getCartesianSeriesListData();
        System.Collections.Generic.List<ICartesianGroupData> _getCartesianGroupsData();
        ICartesianPlotDefinition _getCartesianPlotDefinition();
        double _totalValueByCategoryValue(ICartesianPointData point);
        double _totalValueByDetailsValue(ICartesianPointData point);
        double _totalValue(ICartesianPointData point);
    }

    /// <summary>
    /// Generic plot definition fixed to ICartesianEncodingsDefinition; view ordering is supplied as
    /// an IComparer&lt;IView&gt; and the axis mode through a getter.
    /// </summary>
    public interface ICartesianPlotDefinition : IGenericPlotDefinition<ICartesianEncodingsDefinition>, IPlotDefinition, IDefinition, GrapeCity.DataVisualization.Options.IWithDvConfigOption, GrapeCity.DataVisualization.Options.IWithPlotAreaOption, IWithLegendOptionPicker, IWithPaletteColorProvider, IWithCurveSegmentStylePolicy
    {
        IComparer<IView> _visualViewOrderComparer { get; }
        GrapeCity.DataVisualization.Options.AxisMode _getAxisMode();
    }

    /// <summary>
    /// The layout receives the plot view as an argument on each call instead of holding one from
    /// its builder.
    /// </summary>
    public interface ICartesianPlotLayout : IQueryInterface
    {
        void _layout(ICartesianPlotView plotView);
        void _percentagewise(ICartesianPlotView plotView);
    }

    public interface ICartesianPlotLayoutBuilder : IQueryInterface
    {
        /// <summary>
        /// Builds a layout from a plot view and a list of plugin options; the result's _layout and
        /// _percentagewise again take a plot view, so the same view must be passed each time.
        /// </summary>
        ICartesianPlotLayout buildPlotLayout(ICartesianPlotView plotView, System.Collections.Generic.List<GrapeCity.DataVisualization.Options.IConfigPluginOption> pluginOptions);
    }

    /// <summary>
    /// Declares _renderCartesianSystem with the same signature as ICartesianCoordinateSystemView's,
    /// so both can be rendered through identical arguments.
    /// </summary>
    public interface ICartesianPlotListView : IPlotListView, IScrollableView, IRectangleView, IView, IQueryInterface, IRectangleLayoutView
    {
        void _renderCartesianSystem(IRender render, IRenderContext context);
    }

    public interface ICartesianPlotModel : IPlotModel, IViewModel, IModel, IQueryInterface
    {
        System.Collections.Generic.List<ICartesianSeriesModel> seriesList { get; }

    }

    /// <summary>
    /// The central cartesian plot view contract: it links to its definition and data, lists point
    /// views, exposes offsets, paddings, axis directions, radial geometry, clipping and outline,
    /// and reports stacking, percentage and null display settings.
    /// </summary>
    public interface ICartesianPlotView : IPlotView, IView, IQueryInterface, IIdentityView, IViewModel, IModel, IWithLabelViewTraversal, GrapeCity.DataVisualization.Options.IWithDataPointStyleOption, GrapeCity.DataVisualization.Options.IWithSelectedStyleOption, GrapeCity.DataVisualization.Options.IWithUnselectedStyleOption, GrapeCity.DataVisualization.Options.IWithHoverStyleOption, IWithSwapAxes, IWithAxisMode, IWithShowSymbol
    {
        System.Collections.Generic.List<IModelView> _visualViews { get; }
        ICartesianPlotDefinition _getCartesianPlotDefinition();
        ICartesianPlotData _getCartesianPlotDataModel();
        bool _isSwapedAxes();
        /// <summary>
        /// Visits every cartesian group view with a caller-supplied context constrained to
        /// ITraverseContext; ICartesianSeriesView offers the matching walk over point views one
        /// level down.
        /// </summary>
        void _traverseCartesianGroupView<TContext>(ITraverseCallbackWithContext<ICartesianGroupView, TContext> callback, TContext context) where TContext : ITraverseContext;
        System.Collections.Generic.List<ICartesianPointView> _getCartesianPointViews();
        /// <summary>
        /// Both offsets are Nullable&lt;double&gt;, so a plot view can report no offset instead of
        /// zero.
        /// </summary>
        System.Nullable<double> _getXOffset();
        System.Nullable<double> _getYOffset();
        double _xMinPadding();
        double _xMaxPadding();
        bool _reversed();
        System.Nullable<double> _minDistanceInDimensionValues();
        double _getBaseLineValue();
        /// <summary>
        /// _xAxisDirection needs a value, while the y-axis direction and _yPositive take an
        /// optional Nullable&lt;double&gt; defaulting to null.
        /// </summary>
        double _xAxisDirection(double value);
        double _yAxisDirection(System.Nullable<double> value = default);
        bool _yPositive(System.Nullable<double> value = default);
        System.Collections.Generic.List<_RectangleShape> _getLayoutShapes();
        /// <summary>
        /// Null and NaN handling are read separately but share the ShowNulls enum type.
        /// </summary>
        GrapeCity.DataVisualization.Options.ShowNulls _showNulls();
        GrapeCity.DataVisualization.Options.ShowNulls _showNaNs();
        double _innerRadius();
        double _sweep();
        double _startAngle();
        /// <summary>
        /// The center is reachable as an IPoint through get and set and as separate _cx and _cy
        /// doubles; only the IPoint form has a setter.
        /// </summary>
        IPoint _getCenter();
        void _setCenter(IPoint value);
        double _cx();
        double _cy();
        void _initAxis();
        void _initAxisScale(IRender render);
        IRegion _getClippingRegion();
        IRectangle _getOutlineRectangle();
        bool _isPercentage();
        bool _isStack();
        IStringFormatting _stringFormatting();
        bool showSymbol();
        IAxisView _xAxisView();
        IAxisView _yAxisView();
        /// <summary>
        /// These three axis accessors are marked new, hiding same-named inherited members when
        /// called through ICartesianPlotView.
        /// </summary>
        new IAxisView _horizontalAxisView();
        new IAxisView _verticalAxisView();
        new ICartesianCoordinateSystemView _cartesianCoordinateSystemView();
        /// <summary>
        /// Typed only as IQueryInterface, so callers must query it for a more specific interface
        /// before using it as a layouter.
        /// </summary>
        IQueryInterface _pointViewLayouter { get; }
    }

    /// <summary>
    /// Base for the bar and candlestick caches above: a Nullable&lt;double&gt; value and a
    /// DataValueType dimension.
    /// </summary>
    public interface ICartesianPointAnimationViewCache : IPointAnimationViewCache, IAnimationViewCache, IEquatable<IAnimationViewCache>
    {
        System.Nullable<double> _getValue();
        GrapeCity.DataVisualization.Options.DataValueType _getDimension();
    }

    public interface ICartesianPointData : IPointData, IQueryInterface
    {
        ICartesianGroupData _getCartesianGroupData();
        /// <summary>
        /// Marked new and Nullable&lt;double&gt;, so a missing value is null rather than a number.
        /// </summary>
        new System.Nullable<double> _value();
        IDetailValue _detailValue();
        IDimensionValue _xValue();
        System.Collections.Generic.List<IDimensionValue> _yValues();
    }

    public interface ICartesianPointDataModel : IPointDataModel, IDataModel, IModel, IQueryInterface
    {
        GrapeCity.DataVisualization.Options.DataValueType detail { get; }

    }

    /// <summary>
    /// Point model linked to its neighbours through previous and next and to its series; offset is
    /// the only settable member and accepts null.
    /// </summary>
    public interface ICartesianPointModel : IPointModel, IViewModel, IModel, IQueryInterface
    {
        string valueDefinition { get; }
        GrapeCity.DataVisualization.Options.DataValueType detail { get; }
        GrapeCity.DataVisualization.Options.DataValueType dimension { get; }
        GrapeCity.DataVisualization.Options.DataValueType value { get; }
        ISeriesModel series { get; }
        int index { get; }
        ICartesianPointModel previous { get; }
        ICartesianPointModel next { get; }
        bool isMax { get; }
        bool isMin { get; }
        System.Nullable<double> offset { get; set; }

    }

    /// <summary>
    /// Cartesian point view contract covering data access, x position, overlay items, trackers,
    /// background drawing, display values, waterfall type and filtering.
    /// </summary>
    public interface ICartesianPointView : IPointView, IView, IQueryInterface, IHoverView, IAdornerSelectingView, ISelectingView, IIdentityView, ISupportConditionalFormattingRuleView, ISupportLegendColorView, ISupportLegendShapeView, ISupportLegendSizeView, ISupportLegendLightnessView, ISupportLegendBackgroundColorView, ISupportConditionalFormattingRuleActionPropertyAccessor, IAnimationView, IViewModel, IModel, GrapeCity.DataVisualization.Options.IWithDataPointStyleOption, GrapeCity.DataVisualization.Options.IWithSelectedStyleOption, GrapeCity.DataVisualization.Options.IWithUnselectedStyleOption, IRectangleView, IBoundingRectangle, ITemplateProxy, ITokenProxy, IIdentifierProxy, ITextFormatProxy, IWithSwapAxes, IWithAxisMode
    {
        ICartesianPointData _getCartesianPointDataModel();
        ICartesianSeriesView _getCartesianSeriesView();
        int _index();
        double _getXPos();
        void _setXPos(double value);
        System.Collections.Generic.List<IOverlayItemView> _overlayItemViews();
        bool _reversed();
        System.Collections.Generic.List<ITracker> _tracker();
        /// <summary>
        /// Takes raw x and y doubles and returns an IShowTrackerViewModel.
        /// </summary>
        IShowTrackerViewModel _queryRelatedViewModel(double x, double y);
        IGraphicsShape _getBackgroundShape();
        void _renderBackground(IRender render, IRenderContext context);
        bool _isPositive();
        GrapeCity.DataVisualization.Options.IBorderRadiusOption _getStyleBorderRadius();
        /// <summary>
        /// Settable flag, so layout code can mark a point whose value falls outside the axes.
        /// </summary>
        bool valueIsOutOfAxesRange { get; set; }
        bool showSymbol();
        System.Nullable<_DataScaleFilteredType> _dataScaleFilteredType { get; set; }
        IRectangle _getOutlineRectangle();
        /// <summary>
        /// The waterfall point type is a free string; the interface gives no fixed set of values.
        /// </summary>
        string _getWaterfallPointType();
        void _setWaterfallPointType(string type);
        void _resetLayout();
        /// <summary>
        /// Display values are written as Nullable&lt;double&gt; but read back through
        /// _getDisplayValue as an INumberStackValue, so setter and getter differ in type.
        /// </summary>
        void _setPreviousDisplayValue(System.Nullable<double> value);
        void _setDisplayValue(System.Nullable<double> value);
        new System.Nullable<double> _value();
        System.Nullable<double> _getXValueIndex();
        GrapeCity.DataVisualization.Options.DataValueType _getXValue();
        void _setXDimensionValue(IDimensionValue dimensionValue);
        bool _isRangePointView();
        INumberStackValue _getDisplayValue();
        /// <summary>
        /// Returns Nullable&lt;double&gt; entries, so a list may hold nulls; isDisplayed picks
        /// between two readings of the y values.
        /// </summary>
        System.Collections.Generic.List<System.Nullable<double>> _getYValues(bool isDisplayed);
        void _setFilter(bool filtered);
    }

    /// <summary>
    /// Range point data exposing lower and upper both as DataValueType properties and as
    /// Nullable&lt;double&gt; get and set pairs, plus separate calls that update the matching
    /// dimension values.
    /// </summary>
    public interface ICartesianRangeValuePointData : ICartesianPointData, IPointData, IQueryInterface
    {
        GrapeCity.DataVisualization.Options.DataValueType lower { get; }
        GrapeCity.DataVisualization.Options.DataValueType upper { get; }
        System.Nullable<double> _getLower();
        void _setLower(System.Nullable<double> value);
        System.Nullable<double> _getUpper();
        void _setUpper(System.Nullable<double> value);
        void _updateUpperDimensionValue(System.Nullable<double> value);
        void _updateLowerDimensionValue(System.Nullable<double> value);
    }

    public interface ICartesianRangeValuePointDataModel : ICartesianValuePointDataModel, ICartesianPointDataModel, IPointDataModel, IDataModel, IModel, IQueryInterface
    {
        GrapeCity.DataVisualization.Options.DataValueType upper { get; }
        GrapeCity.DataVisualization.Options.DataValueType lower { get; }

    }

    /// <summary>
    /// Series model with its own x and y axis models, a value definition string and a detail value.
    /// </summary>
    public interface ICartesianSeriesModel : ISeriesModel, IViewModel, IModel, IQueryInterface
    {
        IAxisModel axisX { get; }
        IAxisModel axisY { get; }
        string valueDefinition { get; }
        GrapeCity.DataVisualization.Options.DataValueType detail { get; }

    }

    /// <summary>
    /// Series view contract linking a series to its data, its group view and its point views, with
    /// selection, traversal, connection and gradient color scale members.
    /// </summary>
    public interface ICartesianSeriesView : ISeriesView, IView, IQueryInterface, IHoverView, ISelectingView, IIdentityView, ISupportConditionalFormattingRuleView, ISupportConditionalFormattingRuleActionPropertyAccessor, IViewModel, IModel, GrapeCity.DataVisualization.Options.IWithDataPointStyleOption, GrapeCity.DataVisualization.Options.IWithSelectedStyleOption, GrapeCity.DataVisualization.Options.IWithUnselectedStyleOption, IViewWithHasSelection, IWithSwapAxes, IWithAxisMode, IWithShowSymbol
    {
        ICartesianSeriesData _getCartesianSeriesDataModel();
        ICartesianGroupView _getCartesianGroupView();
        System.Collections.Generic.List<ICartesianPointView> _getCartesianPointViews();
        bool _hasSelectedPointView();
        void _traverseCartesianPointView<TContext>(ITraverseCallbackWithContext<ICartesianPointView, TContext> callback, TContext context) where TContext : ITraverseContext;
        GrapeCity.DataVisualization.Options.IDataPointStyleOption _internalStyle();
        string valueDefinition { get; }
        /// <summary>
        /// Filtered and viewport point lists share the element type of _getCartesianPointViews, so
        /// either can stand in wherever a point view list is expected.
        /// </summary>
        System.Collections.Generic.List<ICartesianPointView> _filterPointViews();
        System.Collections.Generic.List<ICartesianPointView> _viewportPointViews();
        bool _canAppendPointView();
        /// <summary>
        /// Takes two point views and returns a bool, letting the series decide per pair whether
        /// they connect.
        /// </summary>
        bool _getConnectedStatus(ICartesianPointView pointView, ICartesianPointView nextPointView);
        string _getIdentityContent();
        int _index();
        /// <summary>
        /// Nullable&lt;bool&gt;, so a series can leave the symbol setting unset as a third state.
        /// </summary>
        System.Nullable<bool> _symbols();
        ILinearGradientColorScale _getGradientColorScale();
        void _setGradientColorScale(ILinearGradientColorScale value);
        GrapeCity.DataVisualization.Options.ISeriesStyleOption _seriesStyle();
    }

    /// <summary>
    /// Value point data: the value is readable as DataValueType and as Nullable&lt;double&gt;, and
    /// both _setYValue and _updateDimensionValue accept null.
    /// </summary>
    public interface ICartesianValuePointData : ICartesianPointData, IPointData, IQueryInterface
    {
        GrapeCity.DataVisualization.Options.DataValueType value { get; }
        System.Nullable<double> _getValue();
        void _setYValue(System.Nullable<double> value);
        void _updateDimensionValue(System.Nullable<double> value);
    }

    public interface ICartesianValuePointDataModel : ICartesianPointDataModel, IPointDataModel, IDataModel, IModel, IQueryInterface
    {
        string valueDefinition { get; }

    }

    public interface ICartesianXyPointData : ICartesianPointData, IPointData, IQueryInterface
    {
        IDimensionValue _getXDimensionValue();
    }

    /// <summary>
    /// Category node that is both a grouping over DataValueType and a tree node of its own type,
    /// carrying keys, field definitions and aggregate values looked up by string.
    /// </summary>
    public interface ICategoryDataModel : IGrouping<GrapeCity.DataVisualization.Options.DataValueType>, ITreeNode<ICategoryDataModel>, IQueryInterface
    {
        System.Collections.Generic.List<GrapeCity.DataVisualization.Options.DataValueType> _getKeys();
        System.Collections.Generic.List<IDataFieldDefinition> _definitions { get; }
        _Map<string, GrapeCity.DataVisualization.Options.DataValueType> _aggregateValues { get; }

    }

    /// <summary>
    /// Category value view holding its value and point models, a containment test, a layout into a
    /// _BaseShape region and a tick stored through get and set.
    /// </summary>
    public interface ICategoryValueView : IViewModel, IModel, IQueryInterface
    {
        GrapeCity.DataVisualization.Options.DataValueType value { get; }
        System.Collections.Generic.List<IPointModel> points { get; }
        bool contains(IPoint point);
        void _layout(_BaseShape region);
        double _getTick();
        void _setTick(double tick);
    }

    public interface ICircleReferenceLineCartesianOverlayItemView : IReferenceLineCartesianOverlayItemView, ICartesianOverlayItemView, IOverlayItemView, IView, IQueryInterface, IHoverView, IIdentityView, ISupportConditionalFormattingRuleView, ISupportConditionalFormattingRuleActionPropertyAccessor, IViewModel, IModel
    {
        /// <summary>
        /// The one member a circle reference line adds to the reference line overlay item contract.
        /// </summary>
        double _getRadius();
    }

    /// <summary>
    /// Adds a containment test by raw x and y coordinates to a region.
    /// </summary>
    public interface IClippingRegion : IRegion, IEquatable<IRegion>
    {
        bool _contains(double x, double y);
    }

    /// <summary>
    /// Color iterator with an equality test against another iterator and a _next call steered by a
    /// take flag.
    /// </summary>
    public interface IColorIterator
    {
        bool _equalsWith(IColorIterator iterator);
        IColor _next(bool take);
    }

    /// <summary>
    /// A legend item's color is read with _color and replaced with _updateColor.
    /// </summary>
    public interface IColorLegendItem
    {
        IColor _color();
        void _updateColor(IColor color);
    }

    public interface IColorValue : IValue, IQueryInterface
    {
        IColor value { get; }

    }

    /// <summary>
    /// Because a combined legend model is itself an ILegendDataModel, it can appear inside another
    /// combined model's _legends list.
    /// </summary>
    public interface ICombinedLegendDataModel : ILegendDataModel, IQueryInterface
    {
        System.Collections.Generic.List<ILegendDataModel> _legends { get; }

    }

}
