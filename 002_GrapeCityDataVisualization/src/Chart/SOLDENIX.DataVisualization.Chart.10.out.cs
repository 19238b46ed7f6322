// Copies kept out of the build, moved unchanged from SOLDENIX.DataVisualization.Chart.10.cs: the built copies stand in other files.

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// IAxisScaleBuilder.build takes one of these as its optional last argument,
    /// dataTicksChangeCallBack, which defaults to null, so a builder may receive none.
    /// </summary>
    public delegate void AxisScaleChangeCallback(IAxisScale scale);
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Receives only the render target, so whatever else the drawing needs must be captured by the
    /// delegate itself.
    /// </summary>
    public delegate void CallbackGroupContentDraw(IRender render);
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Returns a bool rather than an ordering integer, so it answers a yes-or-no question about the
    /// pair instead of ranking the two values.
    /// </summary>
    public delegate bool CompareCallback<T>(T a, T b);
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Gets each value with its index and returns nothing, so it cannot tell the enumeration to
    /// stop early.
    /// </summary>
    public delegate void EnumerateArrayCallback<T>(T value, int index);
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Produces, for a view of type TView, a point list of the same type that IAdornerRender.render
    /// takes as its second argument.
    /// </summary>
    public interface IAdornerLocationListBuilderCallback<TView> where TView: IView {
        System.Collections.Generic.List<IPoint> _buildAdornerLocations(TView view);
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Draws at a list of points supplied by the caller, so the positions are decided by whoever
    /// builds that list.
    /// </summary>
    public interface IAdornerRender {
        void render(IRender render, System.Collections.Generic.List<IPoint> points);
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Selects an adorner renderer by a type string; the result for an unrecognised string is up to
    /// the implementation.
    /// </summary>
    public interface IAdornerRenderBuilder: IQueryInterface {
        IAdornerRender buildAdornerRender(string type);
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Reduces a list of items to one value read through the binding. Unlike IAggregator, it is not
    /// given the kind of aggregate, so each implementation fixes its own.
    /// </summary>
    public interface IAggregate {
        GrapeCity.DataVisualization.Options.DataValueType _aggregate(System.Collections.Generic.List<object> items, IBinding<GrapeCity.DataVisualization.Options.DataValueType> binding);
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Supplies the aggregate kind that IAggregator._aggregate takes as its first argument,
    /// together with the definition of the field it applies to.
    /// </summary>
    public interface IAggregateFieldEncodingDefinition: IEncodingDefinition {
        GrapeCity.DataVisualization.Options.Aggregate _aggregate { get; }
        IDataFieldDefinition _getFieldDefinition();
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Takes the aggregate kind as an argument, so one instance is asked for different kinds
    /// through that argument rather than by being rebuilt.
    /// </summary>
    public interface IAggregator {
        GrapeCity.DataVisualization.Options.DataValueType _aggregate(GrapeCity.DataVisualization.Options.Aggregate aggregate, System.Collections.Generic.List<object> items, IBinding<GrapeCity.DataVisualization.Options.DataValueType> binding);
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Takes no arguments, so anything the built IAggregator needs must already be held by the
    /// builder.
    /// </summary>
    public interface IAggregatorBuilder: IQueryInterface {
        IAggregator _buildAggregator();
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Adds a single settable visibility flag to the view contract.
    /// </summary>
    public interface IAnimationView: IView, IQueryInterface {
        bool _animationVisible { get; set; }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Compared through System.IEquatable and updated through _assign, both typed on this same
    /// interface, so an implementation may be handed another implementation of it.
    /// </summary>
    public interface IAnimationViewCache: System.IEquatable<IAnimationViewCache> {
        bool _isVisible { get; }
        void _assign(IAnimationViewCache cache);
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// _layout and _render receive the same render and context pair. _bind takes an
    /// IAttachmentAgentManager, whose _queryAttachmentAgent returns the same IAttachmentAgent type
    /// that _bind returns.
    /// </summary>
    public interface IAnnotation: IQueryInterface {
        ITransformInfo _getTransformInfo();
        void _applyCustomStyle(IStyle style);
        IAnnotation _clone();
        bool _containStroke(IPoint p);
        IAttachmentAgent _bind(IAttachmentAgentManager attachmentAgentManager);
        void _layout(IRender render, IRenderContext context);
        void _render(IRender render, IRenderContext context);
        /// <summary>
        /// The offsets have setters, so they can change after the annotation is created.
        /// </summary>
        double xOffset { get; set; }
        double yOffset { get; set; }
        void _destruct();
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Both members are get-only, so callers of this interface can read position and placement but
    /// not change them.
    /// </summary>
    public interface IAnnotationPosition: IQueryInterface {
        GrapeCity.DataVisualization.Options.AnnotationPosition position { get; }
        GrapeCity.DataVisualization.Options.Placement placement { get; }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// _traverseAreaPiece hands pieces to a callback together with a caller-chosen context
    /// constrained to ITraverseContext, while _renderSeriesGraphicShape takes the pieces as a list.
    /// </summary>
    public interface IAreaSeriesGraphicShapeView: ISeriesGraphicShapeView {
        void _traverseAreaPiece<TContext>(ITraverseSeriesAreaPieceCallBack<ISeriesAreaPiece, TContext> callback, TContext context) where TContext: ITraverseContext;
        void _renderSeriesGraphicShape(IRender render, IRenderContext context, System.Collections.Generic.List<ISeriesAreaPiece> seriesShape);
        IAreaShapeSegmentedLineBuilder _getAreaShapeSegmentedLineBuilder();
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Generic over the location type, constrained to IXyLocation, so the same builder accepts any
    /// location type implementing it. It is given a piece, its points and two crossing points.
    /// </summary>
    public interface IAreaShapeSegmentedLineBuilder {
        ISegmentedLine _buildAreaShapeSegmentedLine<TLocation>(ISeriesAreaPiece seriesAreaPiece, System.Collections.Generic.List<TLocation> points, IPoint crossPoint1, IPoint crossPoint2) where TLocation: IXyLocation;
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Both operations address a value by a path given as a list of string segments, and get
    /// returns a PropertyValueResult rather than a bare value.
    /// </summary>
    public interface IAssignedRecorder {
        PropertyValueResult get(System.Collections.Generic.List<string> path);
        void set(System.Collections.Generic.List<string> path, object value);
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// _load reports completion through its callback, and _isCompleted lets a caller poll the same
    /// state instead.
    /// </summary>
    public interface IAsyncResource {
        bool _isCompleted();
        void _load(AsyncResourceCompleteCallBack callback);
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Works with IAsyncResource: load takes one resource at a time, wait takes a completion
    /// callback, and completed can be read at any point.
    /// </summary>
    public interface IAsyncResourcePool {
        bool completed { get; }
        void load(IAsyncResource resource);
        void wait(AsyncResourcePoolCompleteCallBack callback);
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// _filter takes any IQueryInterface and returns a bool, while _onAttached receives the overlay
    /// item view the agent is attached to.
    /// </summary>
    public interface IAttachmentAgent {
        string _type();
        bool _filter(IQueryInterface obj);
        void _onAttached(IOverlayItemView overlayItemView);
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Looks an agent up by a type string and an object; the returned agent also reports a type
    /// string through _type.
    /// </summary>
    public interface IAttachmentAgentManager {
        IAttachmentAgent _queryAttachmentAgent(string type, IQueryInterface obj);
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Axis views enter only through _add and leave together through _clear.
    /// </summary>
    public interface IAxesView: IScrollableView, IRectangleView, IView, IQueryInterface, IRectangleLayoutView {
        void _add(IAxisView axisView);
        void _clear();
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// _preparePadding is the only member given a render; the x and y padding getters take no
    /// arguments.
    /// </summary>
    public interface IAxialPaddingConsumer: IQueryInterface {
        System.Collections.Generic.List<double> _xRangePadding();
        System.Collections.Generic.List<double> _yRangePadding();
        void _preparePadding(IRender render);
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// apply receives the axis being processed, the whole list of axis views and one plugin option.
    /// </summary>
    public interface IAxisAddtionalPolicy: IQueryInterface {
        void apply(IAxisView axisView, System.Collections.Generic.List<IAxisView> axisViews, GrapeCity.DataVisualization.Options.IConfigPluginOption pluginOption);
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    public interface IAxisCategoryModel: IQueryInterface {
        System.Collections.Generic.List<ICategoryValueModel> categoryValues { get; }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Extends _applyDimension with a hierarchical variant, and keeps a domain and a separate
    /// overlay domain, each with its own getter.
    /// </summary>
    public interface IAxisDataModel: IAxisDimensionListModel {
        void _reset();
        GrapeCity.DataVisualization.Options.ValueScaleType _getValueScaleType();
        void _applyHierarchicalDimension(IDimension dimension);
        IDimension[] _getDimensions();
        IDataDomain _getDomain();
        void _applyOverlayDomain(IDataDomain overlayDomain);
        IDataDomain _getOverlayDomain();
        /// <summary>
        /// _getTokenValue and _getLabelFormat both take a list of DataValueType keys, the same kind
        /// of list that _getLabelKeys returns for a tick.
        /// </summary>
        GrapeCity.DataVisualization.Options.DataValueType _getTokenValue(string token, System.Collections.Generic.List<GrapeCity.DataVisualization.Options.DataValueType> keys);
        GrapeCity.DataVisualization.Options.DataValueType _getDimensionValue(double value);
        System.Collections.Generic.List<GrapeCity.DataVisualization.Options.DataValueType> _getLabelKeys(double tick);
        string _getLabelFormat(System.Collections.Generic.List<GrapeCity.DataVisualization.Options.DataValueType> keys);
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Every member is get-only or a getter, and the default title and label paddings come back as
    /// plain doubles.
    /// </summary>
    public interface IAxisDefinition: IQueryInterface {
        GrapeCity.DataVisualization.Options.IAxisOption _option { get; }
        PluginCollection _pluginCollection { get; }
        Orientation _orientation { get; }
        double _getDefaultTitlePadding();
        double _getDefaultLabelPadding();
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    public interface IAxisDefinitionBuilder: IQueryInterface {
        /// <summary>
        /// The axis definition is built from the coordinate system definition, the plot definition,
        /// the axis option and one plugin option together.
        /// </summary>
        IAxisDefinition _buildAxisDefinition(ICoordinateSystemDefinition coordinateSystemDefinition, IPlotDefinition plotDefinition, GrapeCity.DataVisualization.Options.IAxisOption axisOption, GrapeCity.DataVisualization.Options.IConfigPluginOption pluginOption);
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    public interface IAxisDimensionListModel {
        void _applyDimension(IDimension dimension);
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    public interface IAxisLabel: IQueryInterface {
        System.Collections.Generic.List<IAxisLabelModel> labels();
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// _expand works on ILineAxisView, which is narrower than the IAxisView its builder receives.
    /// </summary>
    public interface IAxisLabelExpandPolicy: IQueryInterface {
        IRectangle _expand(ILineAxisView axisView);
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Like the label layout policy builder, it takes the axis view and the whole list of plugin
    /// options.
    /// </summary>
    public interface IAxisLabelExpandPolicyBuilder: IQueryInterface {
        IAxisLabelExpandPolicy _buildAxisLabelExpandPolicy(IAxisView axisView, System.Collections.Generic.List<GrapeCity.DataVisualization.Options.IConfigPluginOption> pluginOptions);
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// _autoChangeAngle and _autoOverflow take a nullable angle, so implementations must handle a
    /// missing angle, and _autoOverflow may itself return null.
    /// </summary>
    public interface IAxisLabelLayoutPolicy: IQueryInterface {
        bool _canWordWrap(string word, double size, IRender render);
        double _autoChangeAngle(System.Nullable<double> angle);
        double _layoutCount();
        System.Nullable<GrapeCity.DataVisualization.Options.TextOverflow> _autoOverflow(System.Nullable<double> angle);
        System.Collections.Generic.List<string> _wordWrapSeparators();
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    public interface IAxisLabelLayoutPolicyBuilder: IQueryInterface {
        IAxisLabelLayoutPolicy _buildAxisLabelLayoutPolicy(IAxisView axisView, System.Collections.Generic.List<GrapeCity.DataVisualization.Options.IConfigPluginOption> pluginOptions);
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// hover is settable while value and textStyle are get-only.
    /// </summary>
    public interface IAxisLabelModel: IViewModel, IModel, IQueryInterface {
        bool hover { get; set; }
        GrapeCity.DataVisualization.Options.DataValueType value { get; }
        GrapeCity.DataVisualization.Options.ITextStyleOption textStyle { get; }
        System.Collections.Generic.List<IViewModel> relatedModels();
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Insertion pairs a tick with a key list, and both traversals use the same callback type over
    /// IAxisLabelTrieNode.
    /// </summary>
    public interface IAxisLabelTrie {
        void _insert(double tick, System.Collections.Generic.List<GrapeCity.DataVisualization.Options.DataValueType> keys);
        void _traversePostOrder(_TreeNodeTraverseCallback<IAxisLabelTrieNode> callback);
        void _traverseDFS(_TreeNodeTraverseCallback<IAxisLabelTrieNode> callback);
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Each node holds its key list and a _DataDomain range, and its parent is set through
    /// _setParent rather than a property.
    /// </summary>
    public interface IAxisLabelTrieNode: ITreeNode<IAxisLabelTrieNode> {
        System.Collections.Generic.List<GrapeCity.DataVisualization.Options.DataValueType> _keys { get; }
        _DataDomain _range { get; }
        void _setParent(IAxisLabelTrieNode parent);
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    public interface IAxisLineView: IView, IQueryInterface, IRectangleLayoutView {
        double _getAxisLineWidth();
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Every numeric setting is nullable, while position and axisType are not.
    /// </summary>
    public interface IAxisModel: IViewModel, IModel, IQueryInterface {
        System.Nullable<double> max { get; }
        System.Nullable<double> min { get; }
        System.Nullable<double> majorUnit { get; }
        System.Nullable<double> minorUnit { get; }
        GrapeCity.DataVisualization.Options.AxisPosition position { get; }
        GrapeCity.DataVisualization.Options.AxisType axisType { get; }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Most state comes in _get/_set pairs. The domain holds nullable doubles while the range holds
    /// plain ones, value maps a nullable input to a nullable output, and _setMajorUnit takes a
    /// nullable although _getMajorUnit returns a plain double. The actual units have their own
    /// pairs beside the configured ones.
    /// </summary>
    public interface IAxisScale {
        GrapeCity.DataVisualization.Options.ValueScaleType type { get; }
        System.Collections.Generic.List<double> ticks();
        double max();
        double min();
        double niceMax();
        double niceMin();
        double start();
        double end();
        System.Nullable<double> value(System.Nullable<double> value);
        System.Nullable<double> _getTickNumber();
        void _setTickNumber(System.Nullable<double> value);
        System.Collections.Generic.List<System.Nullable<double>> _getDomain();
        void _setDomain(System.Collections.Generic.List<System.Nullable<double>> value);
        System.Collections.Generic.List<double> _getRange();
        void _setRange(System.Collections.Generic.List<double> value);
        void _internalSetRange(System.Collections.Generic.List<double> value);
        double _getOrigin();
        void _setOrigin(double value);
        bool _getReversed();
        void _setReversed(bool value);
        double _getMajorUnit();
        void _setMajorUnit(System.Nullable<double> value);
        double _getMinorUnit();
        void _setMinorUnit(double value);
        double _getActualMajorUnit();
        void _setActualMajorUnit(double value);
        double _getActualMinorUnit();
        void _setActualMinorUnit(double value);
        System.Collections.Generic.List<ITickValueModel> _majorTickValueModels();
        System.Collections.Generic.List<double> _getMajorTicks();
        void _setMajorTicks(System.Collections.Generic.List<double> value);
        System.Collections.Generic.List<double> _getMinorTicks();
        void _setMinorTicks(System.Collections.Generic.List<double> value);
        double _getActualValue(double value);
        IDataDomain _valueRange();
        void _refresh();
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// The last two parameters are optional and default to null, so a scale can be built from the
    /// option and tick builder alone.
    /// </summary>
    public interface IAxisScaleBuilder {
        IAxisScale build(GrapeCity.DataVisualization.Options.IAxisOption option, ITickValueModelBuilder majorTickValueModelBuilder, IAxisScalePolicy axisScalePolicy = null, AxisScaleChangeCallback dataTicksChangeCallBack = null);
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Holds an IAxisScale through the settable _scale and repeats several of its members,
    /// including the range pair and _internalSetRange.
    /// </summary>
    public interface IAxisScaleModel {
        IAxisScale _scale { get; set; }
        System.Nullable<double> _maximum { get; }
        System.Nullable<double> _minimum { get; }
        System.Nullable<double> _majorUnit { get; }
        System.Nullable<double> _minorUnit { get; }
        System.Nullable<double> _value(System.Nullable<double> value);
        System.Nullable<double> _getActualValue(double value);
        System.Nullable<double> _getBaseValue();
        System.Collections.Generic.List<double> _getRange();
        void _setRange(System.Collections.Generic.List<double> value);
        void _internalSetRange(System.Collections.Generic.List<double> value);
        System.Collections.Generic.List<double> _getRangePadding();
        void _setRangePadding(System.Collections.Generic.List<double> value);
        System.Collections.Generic.List<double> _getDomainPadding();
        void _setDomainPadding(System.Collections.Generic.List<double> value);
        bool _getReversed();
        void _setReversed(bool value);
        System.Nullable<double> _getTickNumber();
        void _setTickNumber(System.Nullable<double> value);
        System.Collections.Generic.List<double> _ticks();
        /// <summary>
        /// Takes the axis option together with a list of nullable origins.
        /// </summary>
        void _adjustScaleDomain(GrapeCity.DataVisualization.Options.IAxisOption option, System.Collections.Generic.List<System.Nullable<double>> otherOrigins);
        bool _hasScale();
        System.Collections.Generic.List<ITickValueModel> _majorTickValueModels();
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// The policy is built from the axis model and the scale type.
    /// </summary>
    public interface IAxisScalePolicyBuilder: IQueryInterface {
        IAxisScalePolicy buildAxisScalePolicy(IAxisModel owner, GrapeCity.DataVisualization.Options.ValueScaleType scaleType);
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    public interface IAxisTitle: IQueryInterface {
        IAxisTitleModel title();
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    public interface IAxisTitleModel: IViewModel, IModel, IQueryInterface {
        bool hover { get; set; }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// _measure takes a suggested size and returns metrics, while _layout takes a rectangle and a
    /// context.
    /// </summary>
    public interface IAxisUnitLabelView: ILabelView, IView, IQueryInterface {
        GrapeCity.DataVisualization.Options.IUnitLabelOption _getOption();
        _RectangleShape _getRotatedRectangle();
        IRectangleViewMetricsResult _measure(IRender render, ISize suggestedSize);
        void _layout(IRender render, IRectangle rectangle, IRenderContext context);
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// The axis view is built from the coordinate system view and the axis definition.
    /// </summary>
    public interface IAxisViewBuilder: IQueryInterface {
        IAxisView buildAxisView(ICoordinateSystemView coordinateSystemView, IAxisDefinition axisDefinition);
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Keeps separate sizes for lines, title, and both _lablesSize and _labelSize.
    /// </summary>
    public interface IAxisViewMetricsResult: IRectangleViewMetricsResult {
        ISize _linesSize { get; }
        ISize _lablesSize { get; }
        ISize _labelSize { get; }
        ISize _titleSize { get; }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Adds only _getBarIndexInCluster, returned as a double, to its many inherited interfaces.
    /// </summary>
    public interface IBarCartesianSeriesView: ICartesianSeriesView, ISeriesView, IView, IQueryInterface, IHoverView, ISelectingView, IIdentityView, ISupportConditionalFormattingRuleView, ISupportConditionalFormattingRuleActionPropertyAccessor, IViewModel, IModel, GrapeCity.DataVisualization.Options.IWithDataPointStyleOption, GrapeCity.DataVisualization.Options.IWithSelectedStyleOption, GrapeCity.DataVisualization.Options.IWithUnselectedStyleOption {
        double _getBarIndexInCluster();
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Takes a donut shape and a swap flag and returns a donut shape.
    /// </summary>
    public interface IBarDonutDataPointViewLayout: IQueryInterface {
        IDonutShape layout(IDonutShape donut, bool swap);
    }
}
