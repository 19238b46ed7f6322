// Copies kept out of the build, moved unchanged from ChartApi.cs: the built copies stand in other files.
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Options;
using System;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{

    ///#UNSEALED
    public interface ISymbolDefinition
    {
        /// <summary>
        /// Read-only string naming the kind of symbol. It has no setter through this interface, so
        /// callers can only read it.
        /// </summary>
        string type { get; }
        /// <summary>
        /// Builds a symbol for the given rectangle and style. Both angle and symbolLayout default
        /// to null, so a call may omit either one, and an implementation has to accept null for
        /// both.
        /// </summary>
        ISymbol createSymbol(IRectangle rectangle, IStyle style, double? angle = null, SymbolLayout? symbolLayout = null);
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    ///#UNSEALED
    public interface ISymbolDefinitionBuilder : IQueryInterface
    {
        /// <summary>
        /// Creates a symbol definition. Because the builder is itself an IQueryInterface, callers
        /// holding a generic object can probe it with queryInterface before calling this.
        /// </summary>
        ISymbolDefinition buildSymbolDefinition();
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    ///#UNSEALED
    public interface ISymbolDefinitionIterator
    {
        /// <summary>
        /// Takes nothing and returns nothing, so any effect is on the iterator's own state.
        /// </summary>
        void reset();
        /// <summary>
        /// Returns a definition and takes a bool named take. The signature alone does not say
        /// whether a call advances the iterator, so check the implementation before relying on
        /// repeated calls.
        /// </summary>
        ISymbolDefinition next(bool take);
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    ///#UNSEALED
    public interface ISymbolDefinitionProvider
    {
        /// <summary>
        /// List of plain definitions, kept apart from the list below.
        /// </summary>
        List<ISymbolDefinition> symbolDefinitions { get; }
        /// <summary>
        /// Definitions paired with a data value. Each one is also an ISymbolDefinition, so it can
        /// stand wherever a plain definition is expected.
        /// </summary>
        List<ISymbolWithDataDefinition> symbolWithDataDefinitions { get; }
        /// <summary>
        /// The index is a double, not an int, so callers can pass fractional or NaN values; how
        /// such values map onto a list position is left to the implementation.
        /// </summary>
        ISymbolDefinition getSymbolDefinitionWithIndex(double index);
        /// <summary>
        /// Lookup by a string name. The same string type is used for ISymbolDefinition.type, which
        /// a caller may compare against.
        /// </summary>
        ISymbolDefinition getSymbolDefinitionWithName(string name);
        /// <summary>
        /// Lookup by a DataValueType, which is the same type as the value carried by
        /// ISymbolWithDataDefinition.
        /// </summary>
        ISymbolDefinition getSymbolDefinitionWithValue(DataValueType value);
    }
}

namespace GrapeCity.DataVisualization.Chart
{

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
}

namespace GrapeCity.DataVisualization.Chart
{

    ///#UNSEALED
    public interface ISymbolWithDataDefinition : ISymbolDefinition
    {
        /// <summary>
        /// The data value this definition is paired with. It has the same type that
        /// getSymbolDefinitionWithValue accepts.
        /// </summary>
        DataValueType value { get; }
        /// <summary>
        /// Inner definition held by this paired one. Since the interface also inherits type and
        /// createSymbol, an implementation can answer those itself or through this inner
        /// definition.
        /// </summary>
        ISymbolDefinition symbolDefinition { get; }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    ///#UNSEALED
    public interface ISyntaxEngine<TSyntax, TProxy, TValue>
    where TSyntax : ISyntaxExpression
    where TProxy : IQueryInterface
    {
        /// <summary>
        /// Evaluates a parsed expression against a proxy. TSyntax is constrained to
        /// ISyntaxExpression and TProxy to IQueryInterface, so an implementation can probe the
        /// proxy with queryInterface for more specific interfaces such as ITokenProxy. The plugin
        /// option list and PluginCollection are taken on every call.
        /// </summary>
        TValue evaluate(TSyntax syntaxExpression, TProxy proxy, List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollection);
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    ///#UNSEALED
    public interface ISyntaxExpression
    {
        /// <summary>
        /// The only member is a string. ISyntaxParser&lt;T&gt;.parse turns a string into a T bound
        /// to this interface, and this property gives a string back out of any such T.
        /// </summary>
        string syntaxExpression { get; }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    ///#UNSEALED
    public interface ISyntaxParser<T> where T : ISyntaxExpression
    {
        /// <summary>
        /// Because T must implement ISyntaxExpression, a parse result can be given to
        /// ISyntaxEngine.evaluate as its TSyntax whenever the type arguments line up.
        /// </summary>
        T parse(string expression);
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    ///#UNSEALED
    public interface ISyntaxTreeParser
    {
        ///
        /// @internal _parse
        ///
        IExpressionSyntaxTree _parse(string expression);
    }
}

namespace GrapeCity.DataVisualization.Chart
{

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
}

namespace GrapeCity.DataVisualization.Chart
{

    ///#UNSEALED
    public interface ITargetElementAction<TView> : ICalculationEngineProxy where TView : IView
    {
        ///
        /// @internal _apply
        ///
        void _apply(TView target);
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    ///#UNSEALED
    public interface ITemplateSegment
    {
        /// <summary>
        /// Typed as the base ISyntaxExpression, so a segment may hold a token expression, a
        /// template expression or any other implementation.
        /// </summary>
        ISyntaxExpression syntaxExpression { get; }
        /// <summary>
        /// Per-segment format string. ITemplateSegmentBuilder.buildTemplateSegment defaults its
        /// format argument to null, so code reading this should allow for null.
        /// </summary>
        string format { get; }
        /// <summary>
        /// Produces the segment's text from an ITemplateProxy. It takes the same plugin option list
        /// and PluginCollection pair as ISyntaxEngine.evaluate.
        /// </summary>
        string evaluate(ITemplateProxy proxy, List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollection);
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    ///#UNSEALED
    public interface ITemplateSegmentBuilder : IQueryInterface
    {
        /// <summary>
        /// Builds one segment from its expression text and an optional format. Leaving format out
        /// passes null, which ends up in the segment's format property.
        /// </summary>
        ITemplateSegment buildTemplateSegment(string segmentExpression, string format = null);
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    ///#UNSEALED
    public interface ITemplateSyntaxExpression : ISyntaxExpression
    {
        /// <summary>
        /// A template is an ordered list of segments. Each segment's evaluate returns a string, so
        /// a whole template's text can be assembled from the segments in list order.
        /// </summary>
        List<ITemplateSegment> segments { get; }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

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
}

namespace GrapeCity.DataVisualization.Chart
{

    ///#UNSEALED
    public interface ITextCartesianPointAnimationViewCache : ICartesianPointAnimationViewCache
    {
        ///
        /// @internal _getNumber
        ///
        double? _getNumber();
    }
}

namespace GrapeCity.DataVisualization.Chart
{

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
}

namespace GrapeCity.DataVisualization.Chart
{

    ///#UNSEALED
    public interface ITextCategoriesPlotListView : IPlotListView, IRectangleLayoutView
    {
        ///
        /// @internal _renderCartesianSystem
        ///
        void _renderCartesianSystem(IRender render, IRenderContext context);
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    ///#UNSEALED
    public interface ITextContent
    {
        /// <summary>
        /// Style for this piece of text. ITooltipContent._getTextContents returns a list of these
        /// pairs.
        /// </summary>
        IStyle style { get; }
        /// <summary>
        /// Text paired with the style above. Both members are read-only here.
        /// </summary>
        string text { get; }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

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
}

namespace GrapeCity.DataVisualization.Chart
{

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
}

namespace GrapeCity.DataVisualization.Chart
{

    ///#UNSEALED
    public interface ITextGroupOverlayItemModel : ITextOverlayItemModel
    {
        /// <summary>
        /// Unlike the read-only text and textStyle inherited from ITextOverlayItemModel, this
        /// symbol option has a setter, so it can be replaced after construction.
        /// </summary>
        GrapeCity.DataVisualization.Options.ITextPlotTextSymbolOption symbol { get; set; }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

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
}

namespace GrapeCity.DataVisualization.Chart
{

    ///#UNSEALED
    public interface ITextInfoConverterBuilder : IQueryInterface
    {
        ///
        /// @internal _build
        ///
        ITextInfoConverter _build(GrapeCity.DataVisualization.Options.IConfigPluginOption pluginOption);
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    ///#UNSEALED
    public interface ITextLegendSymbolStyleBuilder : ILegendSymbolStyleBuilder
    {
        ///
        /// @internal _buildLegendSymbolTextStyle
        ///
        IStyle _buildLegendSymbolTextStyle(ILegendSymbolView legendSymbolView, IRenderContext context);
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    ///#UNSEALED
    public interface ITextMetrics : IDisposable
    {
        /// <summary>
        /// Measures one string for the given font settings. Font size, family, weight and style are
        /// all strings, and the writing mode is nullable. The interface is IDisposable, so whoever
        /// creates an instance should dispose of it.
        /// </summary>
        ISize measureString(string s, string fontSize, string fontFamily, string fontWeight, string fontStyle, TextWritingMode? writingMode);
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    ///#UNSEALED
    public interface ITextOverlayItemModel : IOverlayItemModel
    {
        /// <summary>
        /// Read-only text of the overlay item.
        /// </summary>
        string text { get; }
        /// <summary>
        /// Read-only text style option; ITextGroupOverlayItemModel builds on this interface and
        /// adds a settable symbol.
        /// </summary>
        GrapeCity.DataVisualization.Options.ITextStyleOption textStyle { get; }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    ///#UNSEALED
    public interface ITextRenderEngineElement : IRenderEngineElement
    {
        /// <summary>
        /// The text s and the coordinates x and y are read-only, while every style member below has
        /// a setter. Styling can therefore change after creation, but content and coordinates
        /// cannot through this interface.
        /// </summary>
        string s { get; }
        double x { get; }
        double y { get; }
        /// <summary>
        /// Nullable like each style member here, so every style value can be left unset.
        /// </summary>
        double? textOpacity { get; set; }
        /// <summary>
        /// Fill for the text, given as a string rather than an IColor.
        /// </summary>
        string textFill { get; set; }
        string fontFamily { get; set; }
        /// <summary>
        /// Font size is a string, as in ITextMetrics.measureString, so the same value can be passed
        /// through unchanged.
        /// </summary>
        string fontSize { get; set; }
        string fontWeight { get; set; }
        /// <summary>
        /// Font style is a nullable enum, whereas the font weight above is a plain string.
        /// </summary>
        FontStyle? fontStyle { get; set; }
        /// <summary>
        /// Overline, line-through and underline are three separate nullable flags, so more than one
        /// can be set at the same time.
        /// </summary>
        bool? textOverline { get; set; }
        bool? textLineThrough { get; set; }
        bool? textUnderline { get; set; }
        /// <summary>
        /// Uses the same nullable TextWritingMode type that ITextMetrics.measureString takes.
        /// </summary>
        TextWritingMode? textWritingMode { get; set; }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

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
}

namespace GrapeCity.DataVisualization.Chart
{

    ///#UNSEALED
    public interface ITextView : IRectangleView, IHoverView, IRectangleViewMetrics, IRectangleLayoutView
    {
        /// <summary>
        /// Read-only text of the view.
        /// </summary>
        string text { get; }
        /// <summary>
        /// The one settable style on this view. Code that assigns it replaces whatever the view
        /// held before.
        /// </summary>
        IStyle _externalStyle { get; set; }

        ///
        /// @internal _getMeasureInfo
        ///
        IRectangleViewMetricsResult _getMeasureInfo();
    }
}

namespace GrapeCity.DataVisualization.Chart
{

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
}

namespace GrapeCity.DataVisualization.Chart
{

    ///#UNSEALED
    public interface ITickLabelLayoutPolicyBuilder : IQueryInterface
    {
        ///
        /// @internal _buildTickLabelLayoutPolicy
        ///
        ITickLabelLayoutPolicy _buildTickLabelLayoutPolicy(IAxisView axis, GrapeCity.DataVisualization.Options.IConfigPluginOption option);
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    ///#UNSEALED
    public interface ITickValueModel
    {
        /// <summary>
        /// Non-nullable tick value, built through ITickValueModelBuilder._buildTickValue from a
        /// double.
        /// </summary>
        double tick { get; }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    ///#UNSEALED
    public interface ITickValueModelBuilder
    {
        ///
        /// @internal _buildTickValue
        ///
        ITickValueModel _buildTickValue(double tick);

        /// <summary>
        /// Takes and returns nothing, so its effect can only land on the builder or on objects it
        /// reaches.
        /// </summary>
        void applyConditionalFormat();
    }
}

namespace GrapeCity.DataVisualization.Chart
{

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
}

namespace GrapeCity.DataVisualization.Chart
{

    ///#UNSEALED
    public interface IToken
    {
        /// <summary>
        /// Kind of the token, taken from _TokenKind.
        /// </summary>
        _TokenKind _kind { get; }
        /// <summary>
        /// Text of the token as a string.
        /// </summary>
        string _text { get; }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    ///#UNSEALED
    public interface ITokenProxy : IQueryInterface
    {
        /// <summary>
        /// Looks up a value by token name, path and optional index. The three parameters have the
        /// same types as ITokenSyntaxExpression's token, path and index. The returned IValue can be
        /// turned into text through _toString.
        /// </summary>
        IValue getTokenValue(string token, string path, double? index);
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    ///#UNSEALED
    public interface ITokenSyntaxExpression : ISyntaxExpression
    {
        /// <summary>
        /// Token name; ITokenProxy.getTokenValue takes a string in the same position.
        /// </summary>
        string token { get; }
        /// <summary>
        /// Path string that goes alongside the token.
        /// </summary>
        string path { get; }
        /// <summary>
        /// Nullable index, so a token expression can carry no index at all, matching the nullable
        /// index parameter of getTokenValue.
        /// </summary>
        double? index { get; }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    ///#UNSEALED
    public interface ITooltipContent
    {
        ///
        /// @internal _getTextContents
        ///
        List<ITextContent> _getTextContents();
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    ///#UNSEALED
    public interface ITooltipInfo : IQueryInterface
    {
        /// <summary>
        /// Returns the tooltip as a single HTML string.
        /// </summary>
        string html();
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    ///#UNSEALED
    public interface ITransformInfo : IEquatable<ITransformInfo>, ICloneable<ITransformInfo>
    {
        /// <summary>
        /// Takes another ITransformInfo and returns nothing, so its effect lands on the receiver.
        /// </summary>
        void assign(ITransformInfo info);
        /// <summary>
        /// Interpolates between two infos with factor t and returns nothing, so the result is
        /// stored in the receiver. For a linear form start + (end - start) * t, a value going from
        /// 10 to 20 at t = 0.25 gives 12.5.
        /// </summary>
        void lerp(ITransformInfo start, ITransformInfo end, double t);
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    ///#UNSEALED
    public delegate void ITraverseCallbackWithContextAndIndex<TItem, T>(TItem item, T context, int index);
}

namespace GrapeCity.DataVisualization.Chart
{

    ///#UNSEALED
    public delegate void ITraverseCallbackWithContext<TItem, T>(TItem item, T context);
}

namespace GrapeCity.DataVisualization.Chart
{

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
}

namespace GrapeCity.DataVisualization.Chart
{

    ///#UNSEALED
    public interface ITraverseContextForRectangle : ITraverseContext
    {
        /// <summary>
        /// Adds a settable rectangle to the traverse context, so a callback can read or replace it
        /// during a walk.
        /// </summary>
        IRectangle _rectangle { get; set; }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    ///#UNSEALED
    public delegate void ITraverseDefinitionCallBack<TDefinition>(TDefinition definition) where TDefinition : IDefinition;
}

namespace GrapeCity.DataVisualization.Chart
{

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
}

namespace GrapeCity.DataVisualization.Chart
{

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
        /// Takes and returns nothing. Any parent data it uses has to be reached from the view
        /// itself, for example through _getParentPointView.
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
}

namespace GrapeCity.DataVisualization.Chart
{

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
}

namespace GrapeCity.DataVisualization.Chart
{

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
}

namespace GrapeCity.DataVisualization.Chart
{

    ///#UNSEALED
    public interface ITrendlineExpressionTextStylePolicy
    {
        ///
        /// @internal _getTextStyle
        ///
        IStyle _getTextStyle(GrapeCity.DataVisualization.Options.ITextStyleOption textStyleOption, _CartesianFunctionalTrendlineOverlayItemView trendlineItem);
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    ///#UNSEALED
    public interface ITrendlineExpressionTextStylePolicyBuilder : IQueryInterface
    {
        ///
        /// @internal _buildTrendlineExpressionTextStylePolicy
        ///
        ITrendlineExpressionTextStylePolicy _buildTrendlineExpressionTextStylePolicy();
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    ///#UNSEALED
    public interface ITrendlineOverlayItemModel : IOverlayItemModel
    {
        /// <summary>
        /// Series name as a plain string.
        /// </summary>
        string seriesName { get; }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    ///#UNSEALED
    public interface ITriangleSymbol : ISymbol
    {
        /// <summary>
        /// The triangle is exposed as a polygon shape.
        /// </summary>
        IPolygonShape triangle { get; }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    ///#UNSEALED
    public interface IUnaryExpressionSyntaxTree : IExpressionSyntaxTree
    {
        /// <summary>
        /// The single operand, in contrast to a binary tree node, which has two.
        /// </summary>
        IExpressionSyntaxTree _operand { get; }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    ///#UNSEALED
    public interface IUnionRegion : IClippingRegion
    {
        /// <summary>
        /// Regions that make up the union. Since this interface is an IClippingRegion, the whole
        /// list can be used where a clipping region is expected.
        /// </summary>
        List<IRegion> regions { get; }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    ///#UNSEALED
    public interface IUpdateAnimationGraphicsShapeView : IAnimationGraphicsShapeView
    {
        ///
        /// @internal _runUpdateAnimation
        ///
        void _runUpdateAnimation(IAnimationViewCache from, IAnimationViewCache to, double scale);
    }
}

namespace GrapeCity.DataVisualization.Chart
{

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
}

namespace GrapeCity.DataVisualization.Chart
{

    ///#UNSEALED
    public interface IValue : IQueryInterface
    {
        ///
        /// @internal _toString
        ///
        string _toString(string format, string type);
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    ///#UNSEALED
    public interface IValueColorProvider
    {
        /// <summary>
        /// Palette item options that drive the value-to-color lookup.
        /// </summary>
        List<IPaletteItemOption> _colorWithValueOptions { get; }
        /// <summary>
        /// Maps one data value to a color; the result is an interface reference and may be null.
        /// </summary>
        IColor _colorWithValue(DataValueType value);
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    ///#UNSEALED
    public interface IValueEncodingDefinition : IIdentifierEncodingDefinition
    {
        /// <summary>
        /// These three members have the same names and types in IXFieldEncodingDefinition, so code
        /// handling both kinds of definition can read them in the same way.
        /// </summary>
        bool _excludeNulls { get; }
        /// <summary>
        /// Filter definition attached to this encoding.
        /// </summary>
        IFilterDefinition _filterDefinition { get; }
        /// <summary>
        /// Sort definition attached to this encoding.
        /// </summary>
        ISortDefinition _sortDefinition { get; }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    ///#UNSEALED
    public interface IValuesNameLegendEncodingDefinition : ILegendEncodingDefinition
    {
        /// <summary>
        /// Value encodings, held apart from the field definitions below.
        /// </summary>
        List<IValueEncodingDefinition> _valueEncodingDefinitions { get; }
        /// <summary>
        /// Data field definitions, a separate list from the value encodings above.
        /// </summary>
        List<IDataFieldDefinition> _dataFieldDefinitions { get; }

        ///
        /// @internal _getAggregate
        ///
        GrapeCity.DataVisualization.Options.Aggregate _getAggregate();
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    ///#UNSEALED
    public interface IVariability
    {
        /// <summary>
        /// The getter is non-nullable, but setPlus below takes a nullable value, so an
        /// implementation has to turn null into a number when it stores it.
        /// </summary>
        double plus { get; }
        /// <summary>
        /// Same pattern as plus: a non-nullable getter paired with setMinus, which takes null.
        /// </summary>
        double minus { get; }
        /// <summary>
        /// Unlike plus and minus, join is nullable both to read and to write.
        /// </summary>
        double? join { get; set; }
        /// <summary>
        /// Setter that accepts null, in contrast to the plus getter.
        /// </summary>
        void setPlus(double? value);
        /// <summary>
        /// Setter that accepts null, in contrast to the minus getter.
        /// </summary>
        void setMinus(double? value);
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    ///#UNSEALED
    public interface IVariabilityCalculator
    {
        /// <summary>
        /// Takes nullable inputs, so a list may contain gaps marked by null. It returns
        /// IVariability items, each exposing plus, minus and join.
        /// </summary>
        List<IVariability> _calculate(List<double?> values);

        ///
        /// @internal _replaceJoin
        ///
        bool _replaceJoin();
    }
}

namespace GrapeCity.DataVisualization.Chart
{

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
}

namespace GrapeCity.DataVisualization.Chart
{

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
}

namespace GrapeCity.DataVisualization.Chart
{

    ///#UNSEALED
    public interface IViewLayoutBuilder : IQueryInterface
    {
        /// <summary>
        /// Returns a bare IQueryInterface, so the caller has to probe it with queryInterface to
        /// reach a concrete layout.
        /// </summary>
        IQueryInterface buildViewLayout(IViewModel owner);
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    ///#UNSEALED
    public interface IViewRender : IQueryInterface
    {
        ///
        /// @internal _render
        ///
        void _render(IView view, IRender render, IRenderContext context);
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    ///#UNSEALED
    public interface IViewRenderBuilder : IQueryInterface
    {
        ///
        /// @internal _buildViewRender
        ///
        IViewRender _buildViewRender(string type, IView owner, GrapeCity.DataVisualization.Options.IConfigPluginOption option);
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    ///#UNSEALED
    public interface IViewSizePolicy
    {
        /// <summary>
        /// Takes a view size and an optional width and returns a non-nullable double, so an
        /// implementation must give a number even when width is null.
        /// </summary>
        double horizontalViewSize(double viewSize, ILayoutView layoutView, double? width);
        /// <summary>
        /// Vertical counterpart, taking an optional height in place of a width.
        /// </summary>
        double verticalViewSize(double viewSize, ILayoutView layoutView, double? height);
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    ///#UNSEALED
    public interface IViewSizePolicyBuilder : IQueryInterface
    {
        /// <summary>
        /// Builds one size policy for a given layout view.
        /// </summary>
        IViewSizePolicy build(ILayoutView layoutView);
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    ///#UNSEALED
    public interface IWaterfallOverlayDefinitionBuilder : IQueryInterface
    {
        /// <summary>
        /// Builds the overlay definition from a plot definition. IWaterfallPlotDefinition is one
        /// type of plot definition that can be passed in.
        /// </summary>
        IOverlayDefinition _buildWaterfallOverlayDefinition(IPlotDefinition plotDefinition);
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    ///#UNSEALED
    public interface IWaterfallPlotDefinition : IBarCartesianPlotDefinition, ICartesianPlotDefinition, IGenericPlotDefinition<ICartesianEncodingsDefinition>, GrapeCity.DataVisualization.Options.IWithDvConfigOption, GrapeCity.DataVisualization.Options.IWithPlotAreaOption, IWithLegendOptionPicker, IWithPaletteColorProvider
    {
        ///
        /// @internal _getWaterfallOption
        ///
        GrapeCity.DataVisualization.Options.IWaterfallOption _getWaterfallOption();
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    ///#UNSEALED
    public interface IWaterfallPointModel : IPointModel
    {
        /// <summary>
        /// Settable string on a point model, so the value can be changed after the point exists.
        /// </summary>
        string waterfallType { get; set; }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    ///#UNSEALED
    public interface IWithAxisViewTraversal : IQueryInterface
    {
        ///
        /// @internal _traverseAxisView
        ///
        void _traverseAxisView<TContext>(ITraverseCallbackWithContext<IAxisView, TContext> callback, TContext context) where TContext : ITraverseContext;
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    ///#UNSEALED
    public interface IWithJsonSchemaDescription
    {
        ///
        /// @internal _getJsonSchemaDescription
        ///
        IJsonSchemaDescription _getJsonSchemaDescription();
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    ///#UNSEALED
    public interface IWithLabelViewTraversal : IQueryInterface
    {
        ///
        /// @internal _traverseLabelView
        ///
        void _traverseLabelView<TContext>(ITraverseCallbackWithContext<ILabelView, TContext> callback, TContext context) where TContext : ITraverseContext;
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    ///#UNSEALED
    public interface IWithLegendOptionPicker
    {
        ///
        /// @internal _getLegendOptionPickPolicy
        ///
        ILegendOptionPickPolicy _getLegendOptionPickPolicy();
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    ///#UNSEALED
    public interface IWithPaletteColorProvider
    {
        ///
        /// @internal _getPaletteColorProvider
        ///
        IPaletteColorProvider _getPaletteColorProvider();
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    ///#UNSEALED
    public interface IWithStringWrapPolicy : IQueryInterface
    {
        /// <summary>
        /// Read-only wrap policy. The property is named wordWrapPolicy, unlike the interface name.
        /// </summary>
        IStringWrapPolicy wordWrapPolicy { get; }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    ///#UNSEALED
    public interface IWithStyle
    {
        ///
        /// @internal _getStyle
        ///
        IStyle _getStyle(IRenderContext context);
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    ///#UNSEALED
    public interface IWithSymbolDefinitionProvider
    {
        ///
        /// @internal _getSymbolDefinitionProvider
        ///
        ISymbolDefinitionProvider _getSymbolDefinitionProvider();
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    ///#UNSEALED
    public interface IWithValueColorProvider
    {
        ///
        /// @internal _getValueColorProvider
        ///
        IValueColorProvider _getValueColorProvider();
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    ///#UNSEALED
    public interface IXFieldEncodingDefinition : IIdentifierEncodingDefinition
    {
        /// <summary>
        /// Same as IValueEncodingDefinition._excludeNulls; both interfaces declare it with the same
        /// type.
        /// </summary>
        bool _excludeNulls { get; }
        /// <summary>
        /// Filter definition, declared as in IValueEncodingDefinition.
        /// </summary>
        IFilterDefinition _filterDefinition { get; }
        /// <summary>
        /// Sort definition, declared as in IValueEncodingDefinition.
        /// </summary>
        ISortDefinition _sortDefinition { get; }

        ///
        /// @internal _getXDataFieldDefinition
        ///
        IDataFieldDefinition _getXDataFieldDefinition();
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    ///#UNSEALED
    public interface IXSymbol : ISymbol
    {
        /// <summary>
        /// The first of two polyline shapes held by this symbol.
        /// </summary>
        IPolylineShape xLine1 { get; }
        /// <summary>
        /// The second polyline, read-only like xLine1.
        /// </summary>
        IPolylineShape xLine2 { get; }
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
}
