using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Options;
using System;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{

    ///#UNSEALED
    public interface ISymbolCartesianPointView : ICartesianPointView, GrapeCity.DataVisualization.Options.IWithDataPointStyleOption, GrapeCity.DataVisualization.Options.IWithSelectedStyleOption, GrapeCity.DataVisualization.Options.IWithUnselectedStyleOption, IRectangleView, IBoundingRectangle, ITemplateProxy, ITokenProxy, IIdentifierProxy, ITextFormatProxy, ISymbolPoint, IUpdateAnimationGraphicsShapeView, IScaleAnimationGraphicsShapeView, ISymbolRippleAnimationGraphicsShapeView, ISymbolGraphicsShape, IWithStyle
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
    public interface ISymbolDefinition
    {
        /// <summary>
        /// The type string is how a definition is identified, for example when looked up through
        /// getSymbolDefinitionWithName.
        /// </summary>
        string type { get; }
        /// <summary>
        /// angle and symbolLayout are optional with null defaults, so implementations must accept a
        /// call that gives neither.
        /// </summary>
        ISymbol createSymbol(IRectangle rectangle, IStyle style, double? angle = null, SymbolLayout? symbolLayout = null);
    }

    ///#UNSEALED
    public interface ISymbolDefinitionBuilder : IQueryInterface
    {
        /// <summary>
        /// Takes no arguments, so everything the definition needs comes from the builder.
        /// </summary>
        ISymbolDefinition buildSymbolDefinition();
    }

    ///#UNSEALED
    public interface ISymbolDefinitionIterator
    {
        void reset();
        /// <summary>
        /// The iterator keeps its position between calls, so reset must run before a new pass. The
        /// take flag is the only argument that changes how a step is handled.
        /// </summary>
        ISymbolDefinition next(bool take);
    }

    ///#UNSEALED
    public interface ISymbolDefinitionProvider
    {
        /// <summary>
        /// Plain symbol definitions and the value-bound ones are kept in two separate lists.
        /// </summary>
        List<ISymbolDefinition> symbolDefinitions { get; }
        List<ISymbolWithDataDefinition> symbolWithDataDefinitions { get; }
        /// <summary>
        /// The index is a double, not an int. Integer callers convert implicitly, and an
        /// implementation that indexes a List must truncate or round it.
        /// </summary>
        ISymbolDefinition getSymbolDefinitionWithIndex(double index);
        ISymbolDefinition getSymbolDefinitionWithName(string name);
        /// <summary>
        /// Looks up by the same DataValueType that keys ISymbolWithDataDefinition.value.
        /// </summary>
        ISymbolDefinition getSymbolDefinitionWithValue(DataValueType value);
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
    public interface ISymbolRippleAnimationGraphicsShapeView : IAnimationGraphicsShapeView
    {
        ///
        /// @internal _getRippleSymbolByPixel
        ///
        ISymbol _getRippleSymbolByPixel(double pixel);

        ///
        /// @internal _getRippleSymbolByPercentage
        ///
        ISymbol _getRippleSymbolByPercentage(double percentage);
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
    public interface ISymbolWithDataDefinition : ISymbolDefinition
    {
        /// <summary>
        /// The data value this definition is bound to; the same type is used by
        /// ISymbolDefinitionProvider.getSymbolDefinitionWithValue.
        /// </summary>
        DataValueType value { get; }
        /// <summary>
        /// The type is itself an ISymbolDefinition and also wraps one, so callers can use either
        /// the wrapper directly or the inner definition.
        /// </summary>
        ISymbolDefinition symbolDefinition { get; }
    }

    ///#UNSEALED
    public interface ISyntaxEngine<TSyntax, TProxy, TValue>
    where TSyntax : ISyntaxExpression
    where TProxy : IQueryInterface
    {
        /// <summary>
        /// TProxy is constrained only to IQueryInterface, so an engine must query the proxy for the
        /// capabilities it needs, such as ITokenProxy or ITextFormatProxy.
        /// </summary>
        TValue evaluate(TSyntax syntaxExpression, TProxy proxy, List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollection);
    }

    ///#UNSEALED
    public interface ISyntaxExpression
    {
        string syntaxExpression { get; }
    }

    ///#UNSEALED
    public interface ISyntaxParser<T> where T : ISyntaxExpression
    {
        /// <summary>
        /// T must be an ISyntaxExpression, so every parse result exposes the original text through
        /// syntaxExpression.
        /// </summary>
        T parse(string expression);
    }

    ///#UNSEALED
    public interface ISyntaxTreeParser
    {
        ///
        /// @internal _parse
        ///
        IExpressionSyntaxTree _parse(string expression);
    }

    ///#UNSEALED
    public interface ISyntaxTreeVisitor<TResult>
    {
        ///
        /// @internal _visitBinary
        ///
        TResult _visitBinary(IBinaryExpressionSyntaxTree that);

        ///
        /// @internal _visitUnary
        ///
        TResult _visitUnary(IUnaryExpressionSyntaxTree that);

        ///
        /// @internal _visitConditional
        ///
        TResult _visitConditional(IConditionalExpressionSyntaxTree that);

        ///
        /// @internal _visitElementAccess
        ///
        TResult _visitElementAccess(IElementAccessExpressionSyntaxTree that);

        ///
        /// @internal _visitPropertyAccess
        ///
        TResult _visitPropertyAccess(IPropertyAccessExpressionSyntaxTree that);

        ///
        /// @internal _visitParents
        ///
        TResult _visitParents(IParenthesizedExpressionSyntaxTree that);

        ///
        /// @internal _visitLiteral
        ///
        TResult _visitLiteral(ILiteralExpressionSyntaxTree that);

        ///
        /// @internal _visitIdentifier
        ///
        TResult _visitIdentifier(IIdentifierExpressionSyntaxTree that);

        ///
        /// @internal _visitAt
        ///
        TResult _visitAt(IIdentifierExpressionSyntaxTree that);

        ///
        /// @internal _visit
        ///
        TResult _visit(IExpressionSyntaxTree syntaxTree);
    }

    ///#UNSEALED
    public interface ITargetElementAction<TView> : ICalculationEngineProxy where TView : IView
    {
        ///
        /// @internal _apply
        ///
        void _apply(TView target);
    }

    ///#UNSEALED
    public interface ITemplateSegment
    {
        ISyntaxExpression syntaxExpression { get; }
        /// <summary>
        /// May be null when the builder was called without a format.
        /// </summary>
        string format { get; }
        /// <summary>
        /// Evaluation yields a string, with formatting applied by the segment itself. The plugin
        /// list and collection are passed through unchanged to the syntax layer.
        /// </summary>
        string evaluate(ITemplateProxy proxy, List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollection);
    }

    ///#UNSEALED
    public interface ITemplateSegmentBuilder : IQueryInterface
    {
        /// <summary>
        /// format defaults to null, so a segment built without one reports a null format.
        /// </summary>
        ITemplateSegment buildTemplateSegment(string segmentExpression, string format = null);
    }

    ///#UNSEALED
    public interface ITemplateSyntaxExpression : ISyntaxExpression
    {
        /// <summary>
        /// A template expression is an ordered list of segments; the list order is the order their
        /// strings are joined in.
        /// </summary>
        List<ITemplateSegment> segments { get; }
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
    public interface ITextBlock
    {
        ///
        /// @internal _measure
        ///
        IRectangleViewMetricsResult _measure(IRender render, ISize suggestedSize);

        ///
        /// @internal _buildGraphicsShapes
        ///
        List<ITextGraphicsShape> _buildGraphicsShapes(IRectangle rectangle);
    }

    ///#UNSEALED
    public interface ITextCartesianPlotView : ICartesianPlotView, IWithLabelViewTraversal, GrapeCity.DataVisualization.Options.IWithDataPointStyleOption, GrapeCity.DataVisualization.Options.IWithSelectedStyleOption, GrapeCity.DataVisualization.Options.IWithUnselectedStyleOption, GrapeCity.DataVisualization.Options.IWithHoverStyleOption
    {
        ///
        /// @internal _getTextCartesianGroupViews
        ///
        ITextCartesianGroupView[] _getTextCartesianGroupViews();

        ///
        /// @internal _getBackgroundRectangle
        ///
        IRectangle _getBackgroundRectangle();
    }

    ///#UNSEALED
    public interface ITextCartesianPointAnimationViewCache : ICartesianPointAnimationViewCache
    {
        ///
        /// @internal _getNumber
        ///
        double? _getNumber();
    }

    ///#UNSEALED
    public interface ITextCategoriesCoordinateSystemView : ICoordinateSystemView, IWithAxisViewTraversal
    {
        ///
        /// @internal _attachAxisView
        ///
        IAxisView _attachAxisView(GrapeCity.DataVisualization.Options.IAxisOption axisOption, IPlotDefinition plotDefinition);

        ///
        /// @internal _renderCartesianSystem
        ///
        void _renderCartesianSystem(IRender render, IRenderContext context);
    }

    ///#UNSEALED
    public interface ITextCategoriesPlotListView : IPlotListView, IRectangleLayoutView
    {
        ///
        /// @internal _renderCartesianSystem
        ///
        void _renderCartesianSystem(IRender render, IRenderContext context);
    }

    ///#UNSEALED
    public interface ITextContent
    {
        /// <summary>
        /// A text content pairs one style with one string.
        /// </summary>
        IStyle style { get; }
        string text { get; }
    }

    ///#UNSEALED
    public interface ITextCoordinateCartesianAnnotationOverlayView : ICartesianAnnotationOverlayView
    {
        ///
        /// @internal _textAnnotationOverlayDefinition
        ///
        ITextAnnotationOverlayDefinition _textAnnotationOverlayDefinition();
    }

    ///#UNSEALED
    public interface ITextFormatProxy : IQueryInterface
    {
        ///
        /// @internal _getDefaultFormat
        ///
        string _getDefaultFormat(ISyntaxExpression syntaxExpression);

        ///
        /// @internal _getDefaultFormatType
        ///
        string _getDefaultFormatType();

        ///
        /// @internal _getStringFormatting
        ///
        IStringFormatting _getStringFormatting();
    }

    ///#UNSEALED
    public interface ITextGraphicsShape : IGraphicsShape
    {
        ///
        /// @internal _getText
        ///
        string _getText();

        ///
        /// @internal _getLeft
        ///
        double _getLeft();

        ///
        /// @internal _getRight
        ///
        double _getRight();

        ///
        /// @internal _getTop
        ///
        double _getTop();

        ///
        /// @internal _getBottom
        ///
        double _getBottom();

        ///
        /// @internal _getWidth
        ///
        double _getWidth();

        ///
        /// @internal _getHeight
        ///
        double _getHeight();
    }

    ///#UNSEALED
    public interface ITextGroupOverlayItemModel : ITextOverlayItemModel
    {
        /// <summary>
        /// Settable, unlike the read-only text and textStyle inherited from ITextOverlayItemModel.
        /// </summary>
        GrapeCity.DataVisualization.Options.ITextPlotTextSymbolOption symbol { get; set; }
    }

    ///#UNSEALED
    public interface ITextInfoConverter
    {
        ///
        /// @internal _convertDataValue
        ///
        string _convertDataValue(DataValueType value, string format, string formatType, IStringFormatting stringFormatting);

        ///
        /// @internal _convertValueInfo
        ///
        string _convertValueInfo(IValue value, string format, string formatType, IStringFormatting stringFormatting);
    }

    ///#UNSEALED
    public interface ITextInfoConverterBuilder : IQueryInterface
    {
        ///
        /// @internal _build
        ///
        ITextInfoConverter _build(GrapeCity.DataVisualization.Options.IConfigPluginOption pluginOption);
    }

    ///#UNSEALED
    public interface ITextLegendSymbolStyleBuilder : ILegendSymbolStyleBuilder
    {
        ///
        /// @internal _buildLegendSymbolTextStyle
        ///
        IStyle _buildLegendSymbolTextStyle(ILegendSymbolView legendSymbolView, IRenderContext context);
    }

    ///#UNSEALED
    public interface ITextMetrics : IDisposable
    {
        /// <summary>
        /// The metrics object is IDisposable, so whoever creates it should dispose it, for example
        /// with a using block. Font size, family, weight and style are all passed as strings, and
        /// writingMode may be null.
        /// </summary>
        ISize measureString(string s, string fontSize, string fontFamily, string fontWeight, string fontStyle, TextWritingMode? writingMode);
    }

    ///#UNSEALED
    public interface ITextOverlayItemModel : IOverlayItemModel
    {
        /// <summary>
        /// Read-only on the model; ITextGroupOverlayItemModel adds a settable symbol but leaves
        /// these two as they are.
        /// </summary>
        string text { get; }
        GrapeCity.DataVisualization.Options.ITextStyleOption textStyle { get; }
    }

    ///#UNSEALED
    public interface ITextRenderEngineElement : IRenderEngineElement
    {
        /// <summary>
        /// s, x and y are read-only, fixed when the element is created. The text properties below
        /// are settable afterwards.
        /// </summary>
        string s { get; }
        double x { get; }
        double y { get; }
        /// <summary>
        /// The text properties are nullable, so each one can be left without a value.
        /// </summary>
        double? textOpacity { get; set; }
        string textFill { get; set; }
        string fontFamily { get; set; }
        string fontSize { get; set; }
        string fontWeight { get; set; }
        FontStyle? fontStyle { get; set; }
        bool? textOverline { get; set; }
        bool? textLineThrough { get; set; }
        bool? textUnderline { get; set; }
        TextWritingMode? textWritingMode { get; set; }
    }

    ///#UNSEALED
    public interface ITextTransformInfo : IAnchoredTransformInfo
    {
        ///
        /// @internal _getText
        ///
        string _getText();

        ///
        /// @internal _setText
        ///
        void _setText(string value);

        ///
        /// @internal _getLerped
        ///
        bool? _getLerped();
    }

    ///#UNSEALED
    public interface ITextView : IRectangleView, IHoverView, IRectangleViewMetrics, IRectangleLayoutView
    {
        /// <summary>
        /// Read-only here, while _externalStyle below is settable, so styling can be swapped
        /// without changing the text.
        /// </summary>
        string text { get; }
        /// <summary>
        /// Settable from outside; anything assigned here stays on the view until it is replaced.
        /// </summary>
        IStyle _externalStyle { get; set; }

        ///
        /// @internal _getMeasureInfo
        ///
        IRectangleViewMetricsResult _getMeasureInfo();
    }

    ///#UNSEALED
    public interface ITextXyCoordinateValueCartesianAnnotationOverlayItemView : IXyCoordinateValueCartesianAnnotationOverlayItemView
    {
        ///
        /// @internal _hostAttachmentManager
        ///
        AttachmentAgentManager _hostAttachmentManager();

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
    public interface ITickLabelLayoutPolicy
    {
        ///
        /// @internal _calculateMaxLabelSize
        ///
        ISize _calculateMaxLabelSize(IAxisView axis, List<IAxisTickLabelView> labels, IAxisLabelLayoutPolicy axisLabelLayoutPolicy, IRender render, ISize suggestedSize);

        ///
        /// @internal _calculateLabelSize
        ///
        ISize _calculateLabelSize(IAxisView axis, IAxisTickLabelView label, IAxisLabelLayoutPolicy axisLabelLayoutPolicy, IRender render, ISize suggestedSize);

        ///
        /// @internal _measure
        ///
        ISize _measure(IAxisView axis, List<IAxisTickLabelView> labels, IAxisLabelLayoutPolicy axisLabelLayoutPolicy, IRender render, ISize suggestedSize);

        ///
        /// @internal _layout
        ///
        void _layout(IAxisView axis, List<IAxisTickLabelView> labels, IAxisLabelLayoutPolicy axisLabelLayoutPolicy, IRender render, IRectangle rectangle, IRenderContext context);
    }

    ///#UNSEALED
    public interface ITickLabelLayoutPolicyBuilder : IQueryInterface
    {
        ///
        /// @internal _buildTickLabelLayoutPolicy
        ///
        ITickLabelLayoutPolicy _buildTickLabelLayoutPolicy(IAxisView axis, GrapeCity.DataVisualization.Options.IConfigPluginOption option);
    }

    ///#UNSEALED
    public interface ITickValueModel
    {
        /// <summary>
        /// Tick values are doubles, including on time axes, where
        /// ITimeAxisScalePolicy.calculateTicks also returns doubles.
        /// </summary>
        double tick { get; }
    }

    ///#UNSEALED
    public interface ITickValueModelBuilder
    {
        ///
        /// @internal _buildTickValue
        ///
        ITickValueModel _buildTickValue(double tick);

        /// <summary>
        /// Takes no arguments, so any condition it applies must come from the builder's own state.
        /// </summary>
        void applyConditionalFormat();
    }

    ///#UNSEALED
    public interface ITimeAxisScale : IAxisScale
    {
        ///
        /// @internal _getBaseDateMode
        ///
        DateMode? _getBaseDateMode();

        ///
        /// @internal _setBaseDateMode
        ///
        void _setBaseDateMode(DateMode? value);

        ///
        /// @internal _getMajorDateMode
        ///
        DateMode? _getMajorDateMode();

        ///
        /// @internal _setMajorDateMode
        ///
        void _setMajorDateMode(DateMode? value);

        ///
        /// @internal _getMinorDateMode
        ///
        DateMode? _getMinorDateMode();

        ///
        /// @internal _setMinorDateMode
        ///
        void _setMinorDateMode(DateMode? value);

        ///
        /// @internal _getBaseValue
        ///
        double _getBaseValue();
    }

    ///#UNSEALED
    public interface ITimeAxisScalePolicy : IAxisScalePolicy, IQueryInterface
    {
        /// <summary>
        /// Both bounds are nullable here, so a domain can be asked for before either end is known.
        /// adjustMinMaxByOrigin below needs both as plain doubles.
        /// </summary>
        IDataDomain calculateMinMax(double? min, double? max);
        /// <summary>
        /// Custom bounds are nullable alongside the computed ones, so either pair may be partly
        /// missing.
        /// </summary>
        IDataDomain calculateCustomMinMax(double? min, double? max, double? customMin, double? customMax);
        /// <summary>
        /// All three arguments are non-nullable, so callers must resolve missing bounds first, for
        /// example through calculateMinMax.
        /// </summary>
        IDataDomain adjustMinMaxByOrigin(double min, double max, double origin);
        /// <summary>
        /// unit is required, while dateMode and the tick count cap may be null. The parameter name
        /// avaiableMaxTickCount is part of the signature and must be matched by named-argument
        /// callers.
        /// </summary>
        List<double> calculateTicks(double min, double max, double unit, DateMode? dateMode, double? avaiableMaxTickCount);
        /// <summary>
        /// Unlike calculateMinMax, both bounds are required doubles here.
        /// </summary>
        IDataDomain calculateValueRange(double min, double max);
    }

    ///#UNSEALED
    public interface IToken
    {
        /// <summary>
        /// Pairs a token kind with the source text it was read from.
        /// </summary>
        _TokenKind _kind { get; }
        string _text { get; }
    }

    ///#UNSEALED
    public interface ITokenProxy : IQueryInterface
    {
        /// <summary>
        /// index is an optional double, not an int. A null value means the expression named no
        /// index, and a whole-number index still travels as a double.
        /// </summary>
        IValue getTokenValue(string token, string path, double? index);
    }

    ///#UNSEALED
    public interface ITokenSyntaxExpression : ISyntaxExpression
    {
        /// <summary>
        /// token, path and index match the three parameters of ITokenProxy.getTokenValue one for
        /// one, so a parsed token expression carries everything that call needs.
        /// </summary>
        string token { get; }
        string path { get; }
        /// <summary>
        /// Nullable like the index parameter of getTokenValue, so a token expression may carry no
        /// index at all.
        /// </summary>
        double? index { get; }
    }

    ///#UNSEALED
    public interface ITooltipContent
    {
        ///
        /// @internal _getTextContents
        ///
        List<ITextContent> _getTextContents();
    }

    ///#UNSEALED
    public interface ITooltipInfo : IQueryInterface
    {
        /// <summary>
        /// The tooltip is produced as a markup string.
        /// </summary>
        string html();
    }

    ///#UNSEALED
    public interface ITracker
    {
        /// <summary>
        /// Drawing and hit testing are the only two members, so a tracker needs nothing else to
        /// take part in rendering and picking.
        /// </summary>
        void draw(IRender render);
        /// <summary>
        /// Takes an IPoint in the same form used by IView._hitTest.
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
    public interface ITransformInfo : IEquatable<ITransformInfo>, ICloneable<ITransformInfo>
    {
        /// <summary>
        /// Copies from another info into this one and returns nothing, so the receiver is mutated
        /// in place.
        /// </summary>
        void assign(ITransformInfo info);
        /// <summary>
        /// t is an unconstrained double; the signature enforces no range. The result goes into this
        /// instance rather than being returned.
        /// </summary>
        void lerp(ITransformInfo start, ITransformInfo end, double t);
    }

    ///#UNSEALED
    public delegate void ITraverseCallbackWithContextAndIndex<TItem, T>(TItem item, T context, int index);

    ///#UNSEALED
    public delegate void ITraverseCallbackWithContext<TItem, T>(TItem item, T context);

    ///#UNSEALED
    public interface ITraverseContext
    {
        ///
        /// @internal _cancel
        ///
        bool _cancel { get; set; }

        ///
        /// @internal _index
        ///
        double _index { get; set; }
    }

    ///#UNSEALED
    public interface ITraverseContextForRectangle : ITraverseContext
    {
        /// <summary>
        /// Settable, so a traversal step can replace the rectangle seen by later steps that share
        /// the same context object.
        /// </summary>
        IRectangle _rectangle { get; set; }
    }

    ///#UNSEALED
    public delegate void ITraverseDefinitionCallBack<TDefinition>(TDefinition definition) where TDefinition : IDefinition;

    ///#UNSEALED
    public delegate void ITraverseSeriesAreaPieceCallBack<TSeriesSeriesAreaPiece, TContext>(TSeriesSeriesAreaPiece seriesAreaPiece, double index, TContext context) where TSeriesSeriesAreaPiece : ISeriesAreaPiece where TContext : ITraverseContext;
    /// <summary>
    /// The index here is a double, matching ITraverseContext._index, while
    /// ITraverseCallbackWithContextAndIndex passes an int. Callers that use it to index a List must
    /// convert it. TContext must be an ITraverseContext, so the callback can read and set _cancel
    /// and _index.
    /// </summary>
    public delegate void ITraverseSeriesCurveSegmentCallBack<TSeriesCurveSegment, TContext>(TSeriesCurveSegment seriesCurveSegment, double index, TContext context) where TSeriesCurveSegment : ISeriesCurveSegment where TContext : ITraverseContext;
    /// <summary>
    /// Same shape as the curve segment callback. The constraint only admits ISeriesSegment types,
    /// and the index is again a double.
    /// </summary>
    public delegate void ITraverseSeriesSegmentCallBack<TSeriesSegment, TContext>(TSeriesSegment seriesCurveSegment, double index, TContext context) where TSeriesSegment : ISeriesSegment where TContext : ITraverseContext;
    /// <summary>
    /// TSymbolPoint must be an ISymbolPoint, which is also an IXyLocation, so any point accepted
    /// here would also fit ITraverseXyLocationCallBack.
    /// </summary>
    public delegate void ITraverseSymbolPointCallBack<TSymbolPoint, TContext>(TSymbolPoint symbolPoint, double index, TContext context) where TSymbolPoint : ISymbolPoint where TContext : ITraverseContext;
    /// <summary>
    /// The most general of these callbacks: any IXyLocation with a double index and an
    /// ITraverseContext.
    /// </summary>
    public delegate void ITraverseXyLocationCallBack<TLocation, TContext>(TLocation point, double index, TContext context) where TLocation : IXyLocation where TContext : ITraverseContext;

    ///#UNSEALED
    public interface ITreeMapLabelView : IView, IDataLabelView, IOverlapLabelView, ILabelView
    {
        IRectangle _getRectangle();
        void _setLabel(string value);

        ///
        /// @internal _measureSize
        ///
        ISize _measureSize(IRender render, double width);
        /// <summary>
        /// Takes the point style explicitly rather than reading it from the label, so the caller
        /// decides which style is used.
        /// </summary>
        void renderByPointRect(IRender render, IRectangle rect, IStyle pointStyle);
        void renderByHeaderRect(IRender render, IRectangle rect, IStyle pointStyle);
    }

    ///#UNSEALED
    public interface ITreeMapPlotView : IHierarchicalPlotView, IWithLabelViewTraversal, GrapeCity.DataVisualization.Options.IWithDataPointStyleOption, GrapeCity.DataVisualization.Options.IWithSelectedStyleOption, GrapeCity.DataVisualization.Options.IWithUnselectedStyleOption, GrapeCity.DataVisualization.Options.IWithHoverStyleOption
    {
        ///
        /// @internal _getRootTreeMapPointView
        ///
        ITreeMapPointView _getRootTreeMapPointView();

        ///
        /// @internal _getPointSpacePolicy
        ///
        IPointSpacePolicy _getPointSpacePolicy();

        ///
        /// @internal _getPointVisibilityPolicy
        ///
        IPointVisibilityPolicy _getPointVisibilityPolicy();
    }

    ///#UNSEALED
    public interface ITreeMapPointView : IHierarchicalPointView, GrapeCity.DataVisualization.Options.IWithDataPointStyleOption, GrapeCity.DataVisualization.Options.IWithSelectedStyleOption, GrapeCity.DataVisualization.Options.IWithUnselectedStyleOption, IRectangleView
    {
        ///
        /// @internal _getParentPointView
        ///
        ITreeMapPointView _getParentPointView();

        ///
        /// @internal _getLayoutRectangle
        ///
        IRectangle _getLayoutRectangle();

        ///
        /// @internal _setLayoutRectangle
        ///
        void _setLayoutRectangle(IRectangle value);

        ///
        /// @internal _showHeader
        ///
        bool _showHeader();

        ///
        /// @internal _calculateContentRectangle
        ///
        IRectangle _calculateContentRectangle();
        /// <summary>
        /// Takes no arguments, so all its input comes from state the point view already holds.
        /// </summary>
        void _scaleByParent();

        ///
        /// @internal _clone
        ///
        ITreeMapPointView _clone();

        ///
        /// @internal _drawInternal
        ///
        void _drawInternal(IRender render, IRenderContext context, IRectangle rect, bool applyExternalStyle);
    }

    ///#UNSEALED
    public interface ITreeNode<T>
    {
        ///
        /// @internal _getChildren
        ///
        List<T> _getChildren();

        ///
        /// @internal _getParent
        ///
        T _getParent();
    }

    ///#UNSEALED
    public interface ITrendlineCartesianOverlayItemView : ICartesianOverlayItemView
    {
        ///
        /// @internal _label
        ///
        string _label();

        ///
        /// @internal _setLabel
        ///
        void _setLabel(string value);

        ///
        /// @internal _getStyle
        ///
        IStyle _getStyle();

        ///
        /// @internal _xs
        ///
        List<double> _xs();

        ///
        /// @internal _ys
        ///
        List<double> _ys();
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
    public interface ITrendlineExpressionTextStylePolicy
    {
        ///
        /// @internal _getTextStyle
        ///
        IStyle _getTextStyle(GrapeCity.DataVisualization.Options.ITextStyleOption textStyleOption, _CartesianFunctionalTrendlineOverlayItemView trendlineItem);
    }

    ///#UNSEALED
    public interface ITrendlineExpressionTextStylePolicyBuilder : IQueryInterface
    {
        ///
        /// @internal _buildTrendlineExpressionTextStylePolicy
        ///
        ITrendlineExpressionTextStylePolicy _buildTrendlineExpressionTextStylePolicy();
    }

    ///#UNSEALED
    public interface ITrendlineOverlayItemModel : IOverlayItemModel
    {
        /// <summary>
        /// Trend line items refer to their series by name, a string, not by index.
        /// </summary>
        string seriesName { get; }
    }

    ///#UNSEALED
    public interface ITriangleSymbol : ISymbol
    {
        /// <summary>
        /// The triangle is a single polygon shape.
        /// </summary>
        IPolygonShape triangle { get; }
    }

    ///#UNSEALED
    public interface IUnaryExpressionSyntaxTree : IExpressionSyntaxTree
    {
        /// <summary>
        /// A unary node always has exactly one operand.
        /// </summary>
        IExpressionSyntaxTree _operand { get; }
    }

    ///#UNSEALED
    public interface IUnionRegion : IClippingRegion
    {
        /// <summary>
        /// A union is a plain list of regions; an empty list is allowed by the type.
        /// </summary>
        List<IRegion> regions { get; }
    }

    ///#UNSEALED
    public interface IUpdateAnimationGraphicsShapeView : IAnimationGraphicsShapeView
    {
        ///
        /// @internal _runUpdateAnimation
        ///
        void _runUpdateAnimation(IAnimationViewCache from, IAnimationViewCache to, double scale);
    }

    ///#UNSEALED
    public interface IUpdateRectangleGraphicsShape
    {
        ///
        /// @internal _setLeft
        ///
        void _setLeft(double value);

        ///
        /// @internal _setTop
        ///
        void _setTop(double value);

        ///
        /// @internal _setWidth
        ///
        void _setWidth(double value);

        ///
        /// @internal _setHeight
        ///
        void _setHeight(double value);
    }

    ///#UNSEALED
    public interface IValue : IQueryInterface
    {
        ///
        /// @internal _toString
        ///
        string _toString(string format, string type);
    }

    ///#UNSEALED
    public interface IValueColorProvider
    {
        /// <summary>
        /// A list of palette item options used by _colorWithValue to turn a data value into a
        /// color.
        /// </summary>
        List<IPaletteItemOption> _colorWithValueOptions { get; }
        /// <summary>
        /// Takes the same DataValueType used for legend keys and symbol lookup.
        /// </summary>
        IColor _colorWithValue(DataValueType value);
    }

    ///#UNSEALED
    public interface IValueEncodingDefinition : IIdentifierEncodingDefinition
    {
        /// <summary>
        /// IXFieldEncodingDefinition declares members with the same names and types. A class
        /// implementing both interfaces satisfies both with one implicit member each, unless it
        /// uses explicit implementation to keep them apart.
        /// </summary>
        bool _excludeNulls { get; }
        IFilterDefinition _filterDefinition { get; }
        ISortDefinition _sortDefinition { get; }
    }

    ///#UNSEALED
    public interface IValueLegendItemDataModel : IDataPointLegendItemDataModel, IStyleLegendItem, IColorLegendItem
    {
        /// <summary>
        /// key and value share the DataValueType type, so nothing in the type system stops them
        /// from being swapped.
        /// </summary>
        DataValueType key { get; }
        DataValueType value { get; }
    }

    ///#UNSEALED
    public interface IValuesNameEncodingLegendDefinition : IEncodingLegendDefinition, IWithPlotDefinition
    {
        /// <summary>
        /// The legend reaches its encoding definition through this call and its plot through
        /// IWithPlotDefinition.
        /// </summary>
        IValuesNameLegendEncodingDefinition _getValuesNameLegendEncodingDefinition();
    }

    ///#UNSEALED
    public interface IValuesNameLegendEncodingDefinition : ILegendEncodingDefinition
    {
        /// <summary>
        /// The value encoding list and the field definition list are separate; nothing here ties
        /// their lengths together.
        /// </summary>
        List<IValueEncodingDefinition> _valueEncodingDefinitions { get; }
        List<IDataFieldDefinition> _dataFieldDefinitions { get; }

        ///
        /// @internal _getAggregate
        ///
        GrapeCity.DataVisualization.Options.Aggregate _getAggregate();
    }

    ///#UNSEALED
    public interface IVariability
    {
        /// <summary>
        /// The getter never returns null, yet setPlus below accepts a nullable value, so every
        /// implementation must turn a null argument into some double before plus can be read back.
        /// </summary>
        double plus { get; }
        /// <summary>
        /// Same pairing as plus: a non-nullable getter, with setMinus taking double?, so the
        /// implementation decides what a null minus reads as.
        /// </summary>
        double minus { get; }
        /// <summary>
        /// Unlike plus and minus, join keeps its nullability on both get and set, so null is a
        /// storable state for it.
        /// </summary>
        double? join { get; set; }
        /// <summary>
        /// Accepts null although plus returns a non-nullable double; the rule for mapping null is
        /// left to the implementing class.
        /// </summary>
        void setPlus(double? value);
        void setMinus(double? value);
    }

    ///#UNSEALED
    public interface IVariabilityCalculator
    {
        /// <summary>
        /// Input entries may be null, so implementations must handle gaps in the series. The result
        /// is a list of IVariability, and its length relative to the input is not fixed by this
        /// signature.
        /// </summary>
        List<IVariability> _calculate(List<double?> values);

        ///
        /// @internal _replaceJoin
        ///
        bool _replaceJoin();
    }

    ///#UNSEALED
    public interface IVector2d
    {
        ///
        /// @internal _x
        ///
        double _x { get; }

        ///
        /// @internal _y
        ///
        double _y { get; }

        ///
        /// @internal _magnitude
        ///
        double _magnitude();

        ///
        /// @internal _add
        ///
        IVector2d _add(IVector2d v);

        ///
        /// @internal _sub
        ///
        IVector2d _sub(IVector2d v);

        ///
        /// @internal _scalar
        ///
        IVector2d _scalar(double n);

        ///
        /// @internal _dot
        ///
        double _dot(IVector2d v);

        ///
        /// @internal _cross
        ///
        double _cross(IVector2d v);

        ///
        /// @internal _normalize
        ///
        IVector2d _normalize(double? magnitude = null);

        ///
        /// @internal _reverse
        ///
        IVector2d _reverse();

        ///
        /// @internal _perpendicular
        ///
        IVector2d _perpendicular(bool? isLeftHand = null);

        ///
        /// @internal _angle
        ///
        double _angle(IVector2d v);
    }

    ///#UNSEALED
    public interface IVertexes : IQueryInterface
    {
        ///
        /// @internal _xs
        ///
        List<double> _xs();

        ///
        /// @internal _ys
        ///
        List<double> _ys();
    }

    ///#UNSEALED
    public interface IView : IQueryInterface
    {
        /// <summary>
        /// _zLevel and _zIndex are separate ints. _hitTest receives the current level as an int of
        /// the same type, so the two can be compared without conversion.
        /// </summary>
        IMatrix _transform { get; set; }
        bool _visible { get; set; }
        int _zLevel { get; set; }
        /// <summary>
        /// Kept apart from _zLevel; both are settable on every view.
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
    public interface IViewLayoutBuilder : IQueryInterface
    {
        /// <summary>
        /// The result is typed only as IQueryInterface, so callers must query it for the layout
        /// interface they expect.
        /// </summary>
        IQueryInterface buildViewLayout(IViewModel owner);
    }

    ///#UNSEALED
    public interface IViewModel : IModel, IQueryInterface
    {
        GrapeCity.DataVisualization.Options.ElementType type { get; }
        /// <summary>
        /// Typed as IViewModel, so a view model can be walked upward one level at a time.
        /// </summary>
        IViewModel parent { get; }
    }

    ///#UNSEALED
    public interface IViewRender : IQueryInterface
    {
        ///
        /// @internal _render
        ///
        void _render(IView view, IRender render, IRenderContext context);
    }

    ///#UNSEALED
    public interface IViewRenderBuilder : IQueryInterface
    {
        ///
        /// @internal _buildViewRender
        ///
        IViewRender _buildViewRender(string type, IView owner, GrapeCity.DataVisualization.Options.IConfigPluginOption option);
    }

    ///#UNSEALED
    public interface IViewSizePolicy
    {
        /// <summary>
        /// width may be null, so the policy must return a size from viewSize and the layout view
        /// alone in that case.
        /// </summary>
        double horizontalViewSize(double viewSize, ILayoutView layoutView, double? width);
        /// <summary>
        /// height may be null; the same rule applies as for the horizontal case.
        /// </summary>
        double verticalViewSize(double viewSize, ILayoutView layoutView, double? height);
    }

    ///#UNSEALED
    public interface IViewSizePolicyBuilder : IQueryInterface
    {
        /// <summary>
        /// A policy is built for a given layout view, and the same layout view is passed again to
        /// each size call.
        /// </summary>
        IViewSizePolicy build(ILayoutView layoutView);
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
    public interface IWaterfallOverlayDefinitionBuilder : IQueryInterface
    {
        /// <summary>
        /// Returns the general IOverlayDefinition type, so callers needing waterfall-specific
        /// members must cast or query.
        /// </summary>
        IOverlayDefinition _buildWaterfallOverlayDefinition(IPlotDefinition plotDefinition);
    }

    ///#UNSEALED
    public interface IWaterfallPlotDefinition : IBarCartesianPlotDefinition, ICartesianPlotDefinition, IGenericPlotDefinition<ICartesianEncodingsDefinition>, GrapeCity.DataVisualization.Options.IWithDvConfigOption, GrapeCity.DataVisualization.Options.IWithPlotAreaOption, IWithLegendOptionPicker, IWithPaletteColorProvider
    {
        ///
        /// @internal _getWaterfallOption
        ///
        GrapeCity.DataVisualization.Options.IWaterfallOption _getWaterfallOption();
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
    public interface IWaterfallPointModel : IPointModel
    {
        /// <summary>
        /// Settable as a plain string; no set of allowed values is enforced by the type.
        /// </summary>
        string waterfallType { get; set; }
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
    public interface IWithAxisViewTraversal : IQueryInterface
    {
        ///
        /// @internal _traverseAxisView
        ///
        void _traverseAxisView<TContext>(ITraverseCallbackWithContext<IAxisView, TContext> callback, TContext context) where TContext : ITraverseContext;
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
    public interface IWithJsonSchemaDescription
    {
        ///
        /// @internal _getJsonSchemaDescription
        ///
        IJsonSchemaDescription _getJsonSchemaDescription();
    }

    ///#UNSEALED
    public interface IWithLabelViewTraversal : IQueryInterface
    {
        ///
        /// @internal _traverseLabelView
        ///
        void _traverseLabelView<TContext>(ITraverseCallbackWithContext<ILabelView, TContext> callback, TContext context) where TContext : ITraverseContext;
    }

    ///#UNSEALED
    public interface IWithLegendOptionPicker
    {
        ///
        /// @internal _getLegendOptionPickPolicy
        ///
        ILegendOptionPickPolicy _getLegendOptionPickPolicy();
    }

    ///#UNSEALED
    public interface IWithPaletteColorProvider
    {
        ///
        /// @internal _getPaletteColorProvider
        ///
        IPaletteColorProvider _getPaletteColorProvider();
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
    public interface IWithStringWrapPolicy : IQueryInterface
    {
        /// <summary>
        /// The property is named wordWrapPolicy while the interface is IWithStringWrapPolicy; the
        /// type returned is IStringWrapPolicy.
        /// </summary>
        IStringWrapPolicy wordWrapPolicy { get; }
    }

    ///#UNSEALED
    public interface IWithStyle
    {
        ///
        /// @internal _getStyle
        ///
        IStyle _getStyle(IRenderContext context);
    }

    ///#UNSEALED
    public interface IWithSymbolDefinitionProvider
    {
        ///
        /// @internal _getSymbolDefinitionProvider
        ///
        ISymbolDefinitionProvider _getSymbolDefinitionProvider();
    }

    ///#UNSEALED
    public interface IWithValueColorProvider
    {
        ///
        /// @internal _getValueColorProvider
        ///
        IValueColorProvider _getValueColorProvider();
    }

    ///#UNSEALED
    public interface IXFieldEncodingDefinition : IIdentifierEncodingDefinition
    {
        /// <summary>
        /// These three mirror IValueEncodingDefinition exactly; see the note there about one class
        /// implementing both interfaces.
        /// </summary>
        bool _excludeNulls { get; }
        IFilterDefinition _filterDefinition { get; }
        ISortDefinition _sortDefinition { get; }

        ///
        /// @internal _getXDataFieldDefinition
        ///
        IDataFieldDefinition _getXDataFieldDefinition();
    }

    ///#UNSEALED
    public interface IXSymbol : ISymbol
    {
        /// <summary>
        /// An X symbol is drawn as two separate polylines rather than one shape.
        /// </summary>
        IPolylineShape xLine1 { get; }
        IPolylineShape xLine2 { get; }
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
