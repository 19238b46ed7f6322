namespace GrapeCity.DataVisualization.Chart {

    /// <summary>
    /// Receives the scale itself, so a handler can read the scale's current ticks and domain
    /// without holding a separate reference to it.
    /// </summary>
    public delegate void AxisScaleChangeCallback(IAxisScale scale);

    /// <summary>
    /// The values are set explicitly, so reordering the members does not change the number behind
    /// each side.
    /// </summary>
    public enum BubblePointerType: int {
        Bottom = 0,
        Top = 1,
        Left = 2,
        Right = 3,
    }

    public delegate void CallbackGroupContentDraw(IRender render);

    /// <summary>
    /// Values are fixed by hand. Any stored or serialized integer keeps mapping to the same colour
    /// kind only while these numbers stay unchanged.
    /// </summary>
    public enum ColorType: int {
        LinearGradient = 0,
        RadialGradient = 1,
        CssColor = 2,
        Pattern = 3,
    }

    /// <summary>
    /// Returns a bool rather than an ordering. Callers can only learn whether two items match, not
    /// which one comes first.
    /// </summary>
    public delegate bool CompareCallback<T>(T a, T b);

    /// <summary>
    /// The value comes first and its index second. A lambda whose parameters are swapped still
    /// compiles when T is int, so keep this order.
    /// </summary>
    public delegate void EnumerateArrayCallback<T>(T value, int index);

    /// <summary>
    /// The value comes first and its key second, matching the array callback's order of value then
    /// index.
    /// </summary>
    public delegate void EnumerateObjectCallback<T>(T value, string key);

    /// <summary>
    /// Codes are grouped in numbered blocks. The "Begin" members (2000, 3000, 4000, 5000) start the
    /// core, option, plugin and assert blocks. The low values 0–12 sit before any block.
    /// </summary>
    public enum ErrorCode: int {
        None = 0,
        AssertPrompt = 1,
        OptionPrompt = 2,
        PluginPrompt = 3,
        RuntimePrompt = 4,
        InvalidArgument = 5,
        LegalNumberValueRequired = 6,
        IntegerValueRequired = 7,
        LowerThanOrEqualToNumberValueRequired = 8,
        GreaterThanOrEqualToNumberValueRequired = 9,
        Unknown = 10,
        LowerThanNumberValueRequired = 11,
        GreaterThanNumberValueRequired = 12,
        /// <summary>
        /// New core codes belong between 2000 and 2999. Every number here is explicit, so adding a
        /// member never shifts the existing ones.
        /// </summary>
        CoreBegin = 2000,
        CoreUnexpectedValue = 2001,
        NumberRequired = 2002,
        BooleanRequired = 2003,
        StringRequired = 2004,
        DateRequired = 2005,
        UnexpectedValueType = 2006,
        ParsingXMLError = 2007,
        FormatInvalid = 2008,
        TooManyPercent = 2009,
        TooManyPermill = 2010,
        MethodNotImplemented = 2011,
        InvalidRectangle = 2012,
        InvalidRefParameter = 2013,
        MissingTemplatePart = 2014,
        CreateControlFailed = 2015,
        FunctionExpected = 2016,
        CoordinateSystemTypeNotFound = 2017,
        Invalid_URL = 2018,
        Invalid_Base64Image = 2019,
        /// <summary>
        /// Option codes from 3001 up report invalid chart option values.
        /// </summary>
        OptionBegin = 3000,
        UnexpectedValue = 3001,
        UnexpectedNullValue = 3002,
        UnexpectedNaNValue = 3003,
        DuplicatedRowColumn = 3004,
        PositiveOrZeroExpected = 3005,
        MaxLessThanMin = 3006,
        UnexpectedNegativeValue = 3007,
        UnitIntervalExpected = 3008,
        PositiveIntegerExpected = 3009,
        PositiveNumberExpected = 3010,
        UnexpectedLogBaseValue = 3011,
        WrongLegendMerge = 3012,
        WrongGraphJson = 3013,
        TextStyleRequired = 3014,
        OverlayStyleRequired = 3015,
        StyleRequired = 3016,
        PathAnnotationRequired = 3017,
        WrongGradientPosition = 3018,
        /// <summary>
        /// The numbering jumps from 3018 to 3020. Number new members explicitly rather than relying
        /// on the implicit next value.
        /// </summary>
        NonNullablePropertyValueRequired = 3020,
        UnexpectedDuplicatedOrExistingFieldName = 3021,
        /// <summary>
        /// Plugin registration and lookup codes start after 4000.
        /// </summary>
        PluginBegin = 4000,
        PluginNullType = 4001,
        PluginInvalidType = 4002,
        PluginNull = 4003,
        PluginTypeExist = 4004,
        PluginNullName = 4005,
        /// <summary>
        /// Assert-block codes start after 5000.
        /// </summary>
        AssertBegin = 5000,
        HslColorRequired = 5001,
        WrongDimensionMerge = 5002,
        NoMatchedPlace = 5003,
        UnexpectedEmptyArray = 5004,
        NotEqual = 5005,
        OperationIsNotPermitted = 5006,
        /// <summary>
        /// This value is outside every range that has a "Begin" marker. A check against the 5000
        /// block's start alone would still treat it as an assert code.
        /// </summary>
        CyclicDataExisted = 6001,
    }

    /// <summary>
    /// The explicit values keep Normal at 0, the default of an uninitialised FontStyle.
    /// </summary>
    public enum FontStyle: int {
        Normal = 0,
        Italic = 1,
        Oblique = 2,
    }

    /// <summary>
    /// The view type is fixed by the generic argument, so one builder serves a single kind of view.
    /// </summary>
    public interface IAdornerLocationListBuilderCallback<TView> where TView: IView {
        System.Collections.Generic.List<IPoint> _buildAdornerLocations(TView view);
    }

    public interface IAdornerRender {
        /// <summary>
        /// The points are passed in by the caller, so one renderer can draw at any set of
        /// locations.
        /// </summary>
        void render(IRender render, System.Collections.Generic.List<IPoint> points);
    }

    public interface IAdornerRenderBuilder: IQueryInterface {
        /// <summary>
        /// A renderer is selected by a string type key.
        /// </summary>
        IAdornerRender buildAdornerRender(string type);
    }

    public interface IAdornerSelectingView: ISelectingView, IView, IQueryInterface {
        System.Collections.Generic.List<IPoint> _getAdornerLocations();
    }

    public interface IAggregate {
        /// <summary>
        /// Reduces a list of items to one value. The binding supplies how each item yields its
        /// value.
        /// </summary>
        GrapeCity.DataVisualization.Options.DataValueType _aggregate(System.Collections.Generic.List<object> items, IBinding<GrapeCity.DataVisualization.Options.DataValueType> binding);
    }

    public interface IAggregateBinFieldEncodingLegendDefinition: IAggregateFieldEncodingLegendDefinition, IEncodingLegendDefinition, ILegendDefinition, IDefinition, IWithPlotDefinition {
        IAggregateBinFieldLegendEncodingDefinition _getAggregateBinFieldLegendEncodingDefinition();
    }

    public interface IAggregateBinFieldLegendEncodingDefinition: IAggregateFieldLegendEncodingDefinition, ILegendEncodingDefinition, IEncodingDefinition, IAggregateFieldEncodingDefinition {
        IGenericDataFieldDefinition<IBinDataField> _getBinFieldDefinition();
    }

    public interface IAggregateContentEncodingDefinition: IAggregateFieldEncodingDefinition, IEncodingDefinition {
        string _getAlias();
    }

    public interface IAggregateFieldEncodingDefinition: IEncodingDefinition {
        GrapeCity.DataVisualization.Options.Aggregate _aggregate { get; }
        IDataFieldDefinition _getFieldDefinition();
    }

    public interface IAggregateFieldEncodingLegendDefinition: IEncodingLegendDefinition, ILegendDefinition, IDefinition, IWithPlotDefinition {
        IAggregateFieldLegendEncodingDefinition _getAggregateFieldLegendEncodingDefinition();
    }

    public interface IAggregateNumberFieldEncodingLegendDefinition: IAggregateFieldEncodingLegendDefinition, IEncodingLegendDefinition, ILegendDefinition, IDefinition, IWithPlotDefinition {
        IAggregateNumberFieldLegendEncodingDefinition _getAggregateNumberFieldLegendEncodingDefinition();
    }

    public interface IAggregateNumberFieldLegendEncodingDefinition: IAggregateFieldLegendEncodingDefinition, ILegendEncodingDefinition, IEncodingDefinition, IAggregateFieldEncodingDefinition {
        IGenericDataFieldDefinition<INumberDataField> _getNumberFieldDefinition();
    }

    public interface IAggregateValueEncodingDefinition: IValueEncodingDefinition, IIdentifierEncodingDefinition, IEncodingDefinition {
        IDataFieldDefinition _fieldDefinition { get; }
        /// <summary>
        /// The aggregate is nullable here, while IAggregateFieldEncodingDefinition always carries
        /// one. Treat null as "no aggregate given".
        /// </summary>
        System.Nullable<GrapeCity.DataVisualization.Options.Aggregate> _aggregate { get; }
    }

    public interface IAggregator {
        /// <summary>
        /// Unlike IAggregate, the aggregate kind is passed per call, so a single aggregator can
        /// serve every kind.
        /// </summary>
        GrapeCity.DataVisualization.Options.DataValueType _aggregate(GrapeCity.DataVisualization.Options.Aggregate aggregate, System.Collections.Generic.List<object> items, IBinding<GrapeCity.DataVisualization.Options.DataValueType> binding);
    }

    public interface IAggregatorBuilder: IQueryInterface {
        IAggregator _buildAggregator();
    }

    /// <summary>
    /// The anchored box is held as separate left, top, width and height values, plus two reference
    /// points that are set through x and y coordinates.
    /// </summary>
    public interface IAnchoredTransformInfo: IMatrixTransformInfo, ITransformInfo, System.IEquatable<ITransformInfo>, ICloneable<ITransformInfo> {
        double _getLeft();
        void _setLeft(double value);
        double _getTop();
        void _setTop(double value);
        double _getWidth();
        void _setWidth(double value);
        double _getHeight();
        void _setHeight(double value);
        IPoint _getConnectionPoint();
        void _setConnectionPoint(double x, double y);
        IPoint _getJunctionPoint();
        void _setJunctionPoint(double x, double y);
        /// <summary>
        /// Moves the anchored position by a delta instead of setting it absolutely.
        /// </summary>
        void translate(double dx, double dy);
    }

    public interface IAnimationGraphicsShapeView: IGraphicsShapeView, IView, IQueryInterface {
        IAnimationViewCache _getCache();
    }

    public interface IAnimationView: IView, IQueryInterface {
        bool _animationVisible { get; set; }
    }

    public interface IAnimationViewCache: System.IEquatable<IAnimationViewCache> {
        bool _isVisible { get; }
        /// <summary>
        /// Copies state from another cache. IEquatable lets callers compare caches, for example
        /// before and after an update.
        /// </summary>
        void _assign(IAnimationViewCache cache);
    }

    public interface IAnnotation: IQueryInterface {
        ITransformInfo _getTransformInfo();
        void _applyCustomStyle(IStyle style);
        IAnnotation _clone();
        bool _containStroke(IPoint p);
        /// <summary>
        /// Binding goes through the manager, which picks an agent by type and target through
        /// IAttachmentAgentManager.
        /// </summary>
        IAttachmentAgent _bind(IAttachmentAgentManager attachmentAgentManager);
        void _layout(IRender render, IRenderContext context);
        void _render(IRender render, IRenderContext context);
        double xOffset { get; set; }
        double yOffset { get; set; }
        /// <summary>
        /// Releases the annotation. Do not use the instance afterwards.
        /// </summary>
        void _destruct();
    }

    public interface IAnnotationOverlayDefinition: IOverlayDefinition, IDefinition, GrapeCity.DataVisualization.Options.IWithDvConfigOption, IWithPlotDefinition, ILegendOverlayDefinition {
        GrapeCity.DataVisualization.Options.IAnnotationOverlayOption _getAnnotationOverlayOption();
    }

    public interface IAnnotationOverlayItemView: IOverlayItemView, IView, IQueryInterface, IHoverView, IIdentityView, ISupportConditionalFormattingRuleView, ISupportConditionalFormattingRuleActionPropertyAccessor, IViewModel, IModel {
        IAnnotationOverlayView _getAnnotationOverlayView();
        IAnnotation _getAnnotation();
        void _updateAnnotation(IAnnotation value);
    }

    public interface IAnnotationOverlayView: IOverlayView, IPlotAdditionView, IView, IQueryInterface, IIdentityView, IViewModel, IModel {
        IAnnotationOverlayDefinition _getAnnotationOverlayDefinition();
        string _type();
        System.Collections.Generic.List<IAnnotationOverlayItemView> _getAnnotationOverlayItemViews();
        IStyle _annotationStyle();
    }

    public interface IAnnotationPosition: IQueryInterface {
        GrapeCity.DataVisualization.Options.AnnotationPosition position { get; }
        GrapeCity.DataVisualization.Options.Placement placement { get; }
    }

    public interface IArcPathCommand: IPathCommand, ICloneable<IPathCommand>, System.IEquatable<IPathCommand> {
        double rx { get; }
        double ry { get; }
        double rotation { get; }
    }

    public interface IArcShape: IShape, IQueryInterface, System.IEquatable<IShape>, ICloneable<IShape> {
        IPoint center { get; }
        double xRadius { get; }
        double yRadius { get; }
        double radius { get; }
        double width { get; }
        double strokeWidth { get; }
        double startAngle { get; }
        double sweepAngle { get; }
    }

    public interface IAreaCartesianGroupView: ICartesianGroupView, IView, IQueryInterface {
        IBaseLine _getBaseLine();
    }

    public interface IAreaCartesianSeriesView: ICartesianSeriesView, ISeriesView, IView, IQueryInterface, IHoverView, ISelectingView, IIdentityView, ISupportConditionalFormattingRuleView, ISupportConditionalFormattingRuleActionPropertyAccessor, IViewModel, IModel, GrapeCity.DataVisualization.Options.IWithDataPointStyleOption, GrapeCity.DataVisualization.Options.IWithSelectedStyleOption, GrapeCity.DataVisualization.Options.IWithUnselectedStyleOption {
        System.Collections.Generic.List<ISymbolCartesianPointView> _getSymbolCartesianPointViews();
        System.Collections.Generic.List<IShape> _shapes();
        IShapeSegment _findSegment(IPoint point);
        double _getAreaSeriesSegmentLength();
        /// <summary>
        /// The traversal is generic over a context constrained to ITraverseContext, so callers pass
        /// their state without capturing it in closures.
        /// </summary>
        void _traverseAreaSeriesSegment<TContext>(ITraverseSeriesSegmentCallBack<ICrossPointSplitSeriesArea, TContext> callback, TContext context) where TContext: ITraverseContext;
    }

    public interface IAreaSeriesGraphicShapeView: ISeriesGraphicShapeView {
        void _traverseAreaPiece<TContext>(ITraverseSeriesAreaPieceCallBack<ISeriesAreaPiece, TContext> callback, TContext context) where TContext: ITraverseContext;
        void _renderSeriesGraphicShape(IRender render, IRenderContext context, System.Collections.Generic.List<ISeriesAreaPiece> seriesShape);
        IAreaShapeSegmentedLineBuilder _getAreaShapeSegmentedLineBuilder();
    }

    public interface IAreaSeriesSegment: ISeriesSegment {
        /// <summary>
        /// Upper and lower edges of an area segment are walked separately. Each has its own length
        /// getter.
        /// </summary>
        void _traverseUpperPoint<TContext>(ITraverseXyLocationCallBack<IXyLocation, TContext> callback, TContext context) where TContext: ITraverseContext;
        double _getUpperPointsLength();
        void _traverseLowerPoint<TContext>(ITraverseXyLocationCallBack<IXyLocation, TContext> callback, TContext context) where TContext: ITraverseContext;
        double _getLowerPointsLength();
    }

    public interface IAreaShapeSegmentedLineBuilder {
        /// <summary>
        /// The two cross points bound the piece of the area that the segmented line is built for.
        /// </summary>
        ISegmentedLine _buildAreaShapeSegmentedLine<TLocation>(ISeriesAreaPiece seriesAreaPiece, System.Collections.Generic.List<TLocation> points, IPoint crossPoint1, IPoint crossPoint2) where TLocation: IXyLocation;
    }

    public interface IArrayFilter<T> {
        System.Collections.Generic.List<T> _filter(System.Collections.Generic.List<T> list);
    }

    public interface IAssignedRecorder {
        /// <summary>
        /// Values are addressed by a path of property names, not by a single key.
        /// </summary>
        PropertyValueResult get(System.Collections.Generic.List<string> path);
        void set(System.Collections.Generic.List<string> path, object value);
    }

    public interface IAsyncResource {
        bool _isCompleted();
        /// <summary>
        /// Completion is reported through the callback. _isCompleted can be polled meanwhile.
        /// </summary>
        void _load(AsyncResourceCompleteCallBack callback);
    }

    public interface IAsyncResourcePool {
        bool completed { get; }
        void load(IAsyncResource resource);
        /// <summary>
        /// The callback runs once the pool's resources have loaded. The completed flag gives the
        /// same state without waiting.
        /// </summary>
        void wait(AsyncResourcePoolCompleteCallBack callback);
    }

    public interface IAttachmentAgent {
        string _type();
        /// <summary>
        /// Decides whether this agent applies to a given object. The manager's query takes the same
        /// type and object.
        /// </summary>
        bool _filter(IQueryInterface obj);
        void _onAttached(IOverlayItemView overlayItemView);
    }

    public interface IAttachmentAgentManager {
        IAttachmentAgent _queryAttachmentAgent(string type, IQueryInterface obj);
    }

    public interface IAxesView: IScrollableView, IRectangleView, IView, IQueryInterface, IRectangleLayoutView {
        void _add(IAxisView axisView);
        void _clear();
    }

    public interface IAxialPaddingConsumer: IQueryInterface {
        /// <summary>
        /// Padding is given as a list per axis direction. Its element count and order are set by
        /// the implementations.
        /// </summary>
        System.Collections.Generic.List<double> _xRangePadding();
        System.Collections.Generic.List<double> _yRangePadding();
        /// <summary>
        /// Padding depends on the render (for example, text measurement), so this runs before the
        /// range padding is read.
        /// </summary>
        void _preparePadding(IRender render);
    }

    public interface IAxisAddtionalPolicy: IQueryInterface {
        void apply(IAxisView axisView, System.Collections.Generic.List<IAxisView> axisViews, GrapeCity.DataVisualization.Options.IConfigPluginOption pluginOption);
    }

    public interface IAxisCategoryModel: IQueryInterface {
        System.Collections.Generic.List<ICategoryValueModel> categoryValues { get; }
    }

    public interface IAxisDataModel: IAxisDimensionListModel {
        void _reset();
        GrapeCity.DataVisualization.Options.ValueScaleType _getValueScaleType();
        void _applyHierarchicalDimension(IDimension dimension);
        IDimension[] _getDimensions();
        IDataDomain _getDomain();
        void _applyOverlayDomain(IDataDomain overlayDomain);
        IDataDomain _getOverlayDomain();
        /// <summary>
        /// The keys give the hierarchical dimension values a token is resolved against.
        /// </summary>
        GrapeCity.DataVisualization.Options.DataValueType _getTokenValue(string token, System.Collections.Generic.List<GrapeCity.DataVisualization.Options.DataValueType> keys);
        GrapeCity.DataVisualization.Options.DataValueType _getDimensionValue(double value);
        /// <summary>
        /// One tick can map to several keys, one per hierarchy level.
        /// </summary>
        System.Collections.Generic.List<GrapeCity.DataVisualization.Options.DataValueType> _getLabelKeys(double tick);
        string _getLabelFormat(System.Collections.Generic.List<GrapeCity.DataVisualization.Options.DataValueType> keys);
    }

    public interface IAxisDefinition: IQueryInterface {
        GrapeCity.DataVisualization.Options.IAxisOption _option { get; }
        PluginCollection _pluginCollection { get; }
        Orientation _orientation { get; }
        double _getDefaultTitlePadding();
        double _getDefaultLabelPadding();
    }

    public interface IAxisDefinitionBuilder: IQueryInterface {
        IAxisDefinition _buildAxisDefinition(ICoordinateSystemDefinition coordinateSystemDefinition, IPlotDefinition plotDefinition, GrapeCity.DataVisualization.Options.IAxisOption axisOption, GrapeCity.DataVisualization.Options.IConfigPluginOption pluginOption);
    }

    public interface IAxisDimensionListModel {
        void _applyDimension(IDimension dimension);
    }

    public interface IAxisGroupGridLineView: IView, IQueryInterface {
        _RotatedLine _getRotateLine();
    }

    public interface IAxisHierarchicalLabelView: IAxisLabelView, IOverlapLabelView, ILabelView, IView, IQueryInterface, IHoverView, IIdentityView, ISupportConditionalFormattingRuleView, ISupportConditionalFormattingRuleActionPropertyAccessor, IAxisLabelModel, IViewModel, IModel, ITreeNode<IAxisHierarchicalLabelView> {
        System.Collections.Generic.List<GrapeCity.DataVisualization.Options.DataValueType> _keys { get; }
        void _setParent(IAxisHierarchicalLabelView parent);
    }

    public interface IAxisLabel: IQueryInterface {
        System.Collections.Generic.List<IAxisLabelModel> labels();
    }

    public interface IAxisLabelExpandPolicy: IQueryInterface {
        IRectangle _expand(ILineAxisView axisView);
    }

    public interface IAxisLabelExpandPolicyBuilder: IQueryInterface {
        IAxisLabelExpandPolicy _buildAxisLabelExpandPolicy(IAxisView axisView, System.Collections.Generic.List<GrapeCity.DataVisualization.Options.IConfigPluginOption> pluginOptions);
    }

    public interface IAxisLabelLayoutPolicy: IQueryInterface {
        /// <summary>
        /// Takes the available size and the render, so wrapping decisions depend on measured text,
        /// not on character counts.
        /// </summary>
        bool _canWordWrap(string word, double size, IRender render);
        /// <summary>
        /// A null angle is accepted and a concrete angle is always returned.
        /// </summary>
        double _autoChangeAngle(System.Nullable<double> angle);
        double _layoutCount();
        System.Nullable<GrapeCity.DataVisualization.Options.TextOverflow> _autoOverflow(System.Nullable<double> angle);
        System.Collections.Generic.List<string> _wordWrapSeparators();
    }

    public interface IAxisLabelLayoutPolicyBuilder: IQueryInterface {
        IAxisLabelLayoutPolicy _buildAxisLabelLayoutPolicy(IAxisView axisView, System.Collections.Generic.List<GrapeCity.DataVisualization.Options.IConfigPluginOption> pluginOptions);
    }

    public interface IAxisLabelModel: IViewModel, IModel, IQueryInterface {
        bool hover { get; set; }
        GrapeCity.DataVisualization.Options.DataValueType value { get; }
        GrapeCity.DataVisualization.Options.ITextStyleOption textStyle { get; }
        System.Collections.Generic.List<IViewModel> relatedModels();
    }

    public interface IAxisLabelTrie {
        /// <summary>
        /// Each tick is inserted with its key path. Nodes keep their keys and a domain range.
        /// </summary>
        void _insert(double tick, System.Collections.Generic.List<GrapeCity.DataVisualization.Options.DataValueType> keys);
        /// <summary>
        /// Post-order visits children before their parent, so a parent can be computed from
        /// finished children. DFS is the other order.
        /// </summary>
        void _traversePostOrder(_TreeNodeTraverseCallback<IAxisLabelTrieNode> callback);
        void _traverseDFS(_TreeNodeTraverseCallback<IAxisLabelTrieNode> callback);
    }

    public interface IAxisLabelTrieNode: ITreeNode<IAxisLabelTrieNode> {
        System.Collections.Generic.List<GrapeCity.DataVisualization.Options.DataValueType> _keys { get; }
        _DataDomain _range { get; }
        void _setParent(IAxisLabelTrieNode parent);
    }

    public interface IAxisLabelView: IOverlapLabelView, ILabelView, IView, IQueryInterface, IHoverView, IIdentityView, ISupportConditionalFormattingRuleView, ISupportConditionalFormattingRuleActionPropertyAccessor, IAxisLabelModel, IViewModel, IModel {
        IAxisView _getAxisView();
        GrapeCity.DataVisualization.Options.DataValueType _value { get; }
        string label { get; }
        System.Nullable<double> _getTextAngle();
        void _setTextAngle(System.Nullable<double> value);
        IPoint _getTextLocation();
        void _setTextLocation(IPoint value);
        void _setRotatedRectangle(IRectangleShape value);
        ITextView _textView();
        IRectangleViewMetricsResult _measure(IRender render, ISize suggestedSize);
        void _layout(IRender render, IRectangle rectangle, IRenderContext context);
        bool _canLabelWrap(IAxisLabelLayoutPolicy axisLabelLayoutPolicy, IRender render, ISize suggestedSize);
        System.Nullable<GrapeCity.DataVisualization.Options.TextOverflow> _getAutoOverflow();
        void _setAutoOverflow(System.Nullable<GrapeCity.DataVisualization.Options.TextOverflow> value);
        GrapeCity.DataVisualization.Options.TextOverflow _textOverflow();
    }

    public interface IAxisLineView: IView, IQueryInterface, IRectangleLayoutView {
        double _getAxisLineWidth();
    }

    public interface IAxisModel: IViewModel, IModel, IQueryInterface {
        System.Nullable<double> max { get; }
        System.Nullable<double> min { get; }
        System.Nullable<double> majorUnit { get; }
        System.Nullable<double> minorUnit { get; }
        GrapeCity.DataVisualization.Options.AxisPosition position { get; }
        GrapeCity.DataVisualization.Options.AxisType axisType { get; }
    }

    /// <summary>
    /// A scale carries both a data domain (nullable ends) and a pixel range (plain doubles).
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
        /// <summary>
        /// Maps a domain value to the range. Null input is allowed, and null may come back.
        /// </summary>
        System.Nullable<double> value(System.Nullable<double> value);
        System.Nullable<double> _getTickNumber();
        void _setTickNumber(System.Nullable<double> value);
        System.Collections.Generic.List<System.Nullable<double>> _getDomain();
        void _setDomain(System.Collections.Generic.List<System.Nullable<double>> value);
        System.Collections.Generic.List<double> _getRange();
        void _setRange(System.Collections.Generic.List<double> value);
        /// <summary>
        /// Exists alongside _setRange as a separate entry point. Keep the two distinct when
        /// changing either.
        /// </summary>
        void _internalSetRange(System.Collections.Generic.List<double> value);
        double _getOrigin();
        void _setOrigin(double value);
        bool _getReversed();
        void _setReversed(bool value);
        double _getMajorUnit();
        /// <summary>
        /// The setter takes null, while the getter always returns a double, so the scale supplies a
        /// value when none was set.
        /// </summary>
        void _setMajorUnit(System.Nullable<double> value);
        double _getMinorUnit();
        void _setMinorUnit(double value);
        /// <summary>
        /// The actual units are separate from the configured ones and have their own setters.
        /// </summary>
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

    public interface IAxisScaleBuilder {
        /// <summary>
        /// The policy and change callback are optional and default to null.
        /// </summary>
        IAxisScale build(GrapeCity.DataVisualization.Options.IAxisOption option, ITickValueModelBuilder majorTickValueModelBuilder, IAxisScalePolicy axisScalePolicy = null, AxisScaleChangeCallback dataTicksChangeCallBack = null);
    }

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
        /// otherOrigins lets this axis's domain be adjusted against the origins of other axes.
        /// </summary>
        void _adjustScaleDomain(GrapeCity.DataVisualization.Options.IAxisOption option, System.Collections.Generic.List<System.Nullable<double>> otherOrigins);
        bool _hasScale();
        System.Collections.Generic.List<ITickValueModel> _majorTickValueModels();
    }

    public interface IAxisScalePolicyBuilder: IQueryInterface {
        IAxisScalePolicy buildAxisScalePolicy(IAxisModel owner, GrapeCity.DataVisualization.Options.ValueScaleType scaleType);
    }

    public interface IAxisTickView: IView, IQueryInterface {
        double _tick { get; }
        _RotatedLine _rotateLine { get; }
    }

    public interface IAxisTitle: IQueryInterface {
        IAxisTitleModel title();
    }

    public interface IAxisTitleModel: IViewModel, IModel, IQueryInterface {
        bool hover { get; set; }
    }

    public interface IAxisTitleView: IView, IQueryInterface, ILabelView, IHoverView, IViewModel, IModel {
        IRectangle _rectangle();
        void _layout(IRender render, IRectangle rectangle, IRenderContext context);
        IRectangleViewMetricsResult _measure(IRender render, ISize suggestedSize);
        _RectangleShape _rotatedRectangle();
    }

    public interface IAxisUnitLabelView: ILabelView, IView, IQueryInterface {
        GrapeCity.DataVisualization.Options.IUnitLabelOption _getOption();
        _RectangleShape _getRotatedRectangle();
        IRectangleViewMetricsResult _measure(IRender render, ISize suggestedSize);
        void _layout(IRender render, IRectangle rectangle, IRenderContext context);
    }

    public interface IAxisView: IView, IQueryInterface, IIdentityView, IAxisDimensionListModel, IAxisModel, IViewModel, IModel, ITickValueModelBuilder, IWithLabelViewTraversal {
        IAxisDefinition _getDefinition();
        ICoordinateSystemView _getCoordinateSystemView();
        IAxisViewMetricsResult _measure(IRender render, ISize suggestedSize);
        IAxisScaleModel _scaleModel { get; set; }
        System.Nullable<double> _autoAngle { get; set; }
        System.Nullable<GrapeCity.DataVisualization.Options.TextOverflow> _autoOverflow { get; set; }
        IRectangle _rectangle();
        /// <summary>
        /// Receives the other axis's option and view, so the origin is aligned relative to that
        /// axis.
        /// </summary>
        void _adjustOrigin(GrapeCity.DataVisualization.Options.IAxisOption otherOption, IAxisView otherAxisView);
        void _applyHierarchicalDimension(IDimension dimension);
        void _resetAxisDataModel();
        System.Collections.Generic.List<IDimension> _getDimensions();
        GrapeCity.DataVisualization.Options.DataValueType _getTokenValue(string token, System.Collections.Generic.List<GrapeCity.DataVisualization.Options.DataValueType> keys);
        void _applyOverlayDomain(IDataDomain overlayDomain);
        IDataDomain _getOverlayDomain();
        GrapeCity.DataVisualization.Options.ValueScaleType _getScaleType();
        IAxisScale _createAxisScale();
        bool _getExpand();
        void _setExpand(bool value);
        IAxisTitleView _titleView();
        System.Collections.Generic.List<IGridLineView> _majorGridLineViews();
        System.Collections.Generic.List<IGridLineView> _minorGridLineViews();
        System.Collections.Generic.List<IAxisLabelView> _labelViews();
        System.Collections.Generic.List<ICategoryValueView> _categoryValueViews();
        void _layout(IRender render, IRectangle rectangle, IRenderContext context);
        System.Collections.Generic.List<_RectangleShape> _getLayoutShapes(bool containTitle);
        System.Collections.Generic.List<_RectangleShape> _getLayoutLabelShapes();
        string _title();
        System.Nullable<bool> _getIsForwardDirection();
        void _setIsForwardDirection(System.Nullable<bool> value);
        bool _isMirror();
        System.Nullable<double> _getAcutalOrigin();
        IRectangle _getLabelViewRectangle(IAxisLabelView labelView);
        GrapeCity.DataVisualization.Options.AxisPosition _position();
        System.Nullable<GrapeCity.DataVisualization.Options.AxisPosition> _labels();
        System.Nullable<double> _getCorrectAngle();
        System.Collections.Generic.List<IAxisTickLabelView> _majorTickLabelViews();
        string _getLabelFormat(GrapeCity.DataVisualization.Options.DataValueType value, System.Collections.Generic.List<GrapeCity.DataVisualization.Options.DataValueType> keys);
    }

    public interface IAxisViewBuilder: IQueryInterface {
        IAxisView buildAxisView(ICoordinateSystemView coordinateSystemView, IAxisDefinition axisDefinition);
    }

    public interface IAxisViewMetricsResult: IRectangleViewMetricsResult {
        ISize _linesSize { get; }
        ISize _lablesSize { get; }
        ISize _labelSize { get; }
        ISize _titleSize { get; }
    }

    public interface IBarCartesianPlotView: ICartesianPlotView, IPlotView, IView, IQueryInterface, IIdentityView, IViewModel, IModel, IWithLabelViewTraversal, GrapeCity.DataVisualization.Options.IWithDataPointStyleOption, GrapeCity.DataVisualization.Options.IWithSelectedStyleOption, GrapeCity.DataVisualization.Options.IWithUnselectedStyleOption, GrapeCity.DataVisualization.Options.IWithHoverStyleOption {
        bool _isPie();
        /// <summary>
        /// Returns null when no cluster width applies to the series.
        /// </summary>
        System.Nullable<double> __getClusterWidth(ICartesianSeriesData dataSeries);
        double _barWidth();
        double _barTop();
        double _barBottom();
        double _neckHeight();
        /// <summary>
        /// Width derives from the cluster count and bar width. The result may be null.
        /// </summary>
        System.Nullable<double> _getWidth(double clusterCount, double barWidth);
        bool _isRectangleBar();
        bool _isFunnel();
        /// <summary>
        /// Cluster groups map an outer string key to an inner map of string to double. Reset clears
        /// this and analysis fills it.
        /// </summary>
        void _resetClusterGroups(_Map<string, _Map<string, double>> clusterGroups);
        void _analysisClusterGroups(_Map<string, _Map<string, double>> clusterGroups);
        /// <summary>
        /// One nullable entry per stacked value at this point's position.
        /// </summary>
        System.Collections.Generic.List<System.Nullable<double>> _getStackedValueByPoint(IBarCartesianPointView pointView);
        IViewRender _getBarPointViewRender();
        IPointSpacePolicy _getPointSpacePolicy();
    }

    public interface IBarCartesianPointView: ICartesianPointView, IPointView, IView, IQueryInterface, IHoverView, IAdornerSelectingView, ISelectingView, IIdentityView, ISupportConditionalFormattingRuleView, ISupportLegendColorView, ISupportLegendShapeView, ISupportLegendSizeView, ISupportLegendLightnessView, ISupportLegendBackgroundColorView, ISupportConditionalFormattingRuleActionPropertyAccessor, IAnimationView, IViewModel, IModel, GrapeCity.DataVisualization.Options.IWithDataPointStyleOption, GrapeCity.DataVisualization.Options.IWithSelectedStyleOption, GrapeCity.DataVisualization.Options.IWithUnselectedStyleOption, IRectangleView, IBoundingRectangle, ITemplateProxy, ITokenProxy, IIdentifierProxy, ITextFormatProxy {
        bool _isAlternate();
        /// <summary>
        /// widthRate is optional and defaults to null.
        /// </summary>
        IDataDomain _getXDomainValues(System.Nullable<double> widthRate = default(System.Nullable<double>));
        IDataDomain _getYDomainValues();
    }

    public interface IBarCartesianSeriesView: ICartesianSeriesView, ISeriesView, IView, IQueryInterface, IHoverView, ISelectingView, IIdentityView, ISupportConditionalFormattingRuleView, ISupportConditionalFormattingRuleActionPropertyAccessor, IViewModel, IModel, GrapeCity.DataVisualization.Options.IWithDataPointStyleOption, GrapeCity.DataVisualization.Options.IWithSelectedStyleOption, GrapeCity.DataVisualization.Options.IWithUnselectedStyleOption {
        double _getBarIndexInCluster();
    }

    public interface IBarDonutDataPointViewLayout: IQueryInterface {
        /// <summary>
        /// swap asks the layout to exchange the donut's dimensions. The result is a donut shape
        /// returned to the caller.
        /// </summary>
        IDonutShape layout(IDonutShape donut, bool swap);
    }

    public interface IBarGraphicsShape: IGraphicsShape1, IWithStyle {
        IRectangle _getBarRectangle();
        GrapeCity.DataVisualization.Options.IBorderRadiusOption _getBorderRadius();
        /// <summary>
        /// Each part of the bar (body and each border side) resolves its own style from the render
        /// context.
        /// </summary>
        IStyle _getQuadrangleStyle(IRenderContext content);
        IStyle _getTopBorderStyle(IRenderContext context);
        IStyle _getBottomBorderStyle(IRenderContext context);
        IStyle _getLeftBorderStyle(IRenderContext context);
        IStyle _getRightBorderStyle(IRenderContext context);
    }
}
