/*
 * Represents one chart data point as a view and as a model: it holds the point's data, its hover
 * and selection flags and the values a legend assigns to it. It builds and caches style options,
 * the data label text and the tooltip text by evaluating templates made from the plot's encodings.
 * `_layout` runs `_layoutContent` first and then lays out the optional point layout list inside
 * `_pointsRect`. Rendering children only draws that list. Style calculation chooses one of six
 * builder methods from the hover flag, the selected flag and whether the plot area has any
 * selection. Conditional formatting rule actions reach the point's models through dotted property
 * paths.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Nodes;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
/// <summary>
/// Shared base for concrete point views. Subclasses supply the shape, the style builder, the
/// adorner locations, the template proxies and the hit test. Most values are built on first request
/// and cached in the private fields below.
/// </summary>
public abstract class _BasePointView<TDefinition, TOwnerView, TData, TStyleBuilder> : _BaseView<TOwnerView>, IView, IQueryInterface, IPointView, IModelView, IViewWithHitTest, IViewModel, IModel, IHoverView, IAdornerSelectingView, ISelectingView, IIdentityView, ISupportConditionalFormattingRuleView, ISupportLegendColorView, ISupportLegendShapeView, ISupportLegendSizeView, ISupportLegendLightnessView, ISupportLegendBackgroundColorView, ISupportConditionalFormattingRuleActionPropertyAccessor, IAnimationView, IWithDataPointStyleOption, IWithSelectedStyleOption, IWithContains, IWithUnselectedStyleOption, IViewWithShowTooltip, IWithTooltipDefinition, IShowTooltipModel, ITooltipInfo, IPointModel, IShapeModel, IQueryShowTooltipModel
    where TDefinition : class, IPlotDefinition
    where TOwnerView : class, IView, IWithDefinition<TDefinition>
    where TData : class, IPointData
    where TStyleBuilder : class, IPointStyleBuilder
{
    /// <summary>
    /// Cache filled by `_getAdornerLocations`; `_afterShapeChanged` sets it back to null so the
    /// next query rebuilds it from the new shape.
    /// </summary>
    private List<IPoint>? _adornerLocations;
    /// <summary>
    /// Built lazily by `_id` from the plot view id plus `_createIdentityContent`. `cloneId` can set
    /// it first, so the point then reports the source point's id.
    /// </summary>
    private string? _identity;
    /// <summary>
    /// Members below check this for null and fall back (empty list, null, -1, the legend flag)
    /// instead of dereferencing it.
    /// </summary>
    protected readonly TData _data;
    /// <summary>
    /// Created on first use by `_getStyleBuilder` through the abstract factory.
    /// </summary>
    private TStyleBuilder? _styleBuilder;

    /// <summary>
    /// Result of `_buildDataPointStyleOption`, kept after the first call; nothing in this class
    /// resets it.
    /// </summary>
    private IDataPointStyleOption? _dataPointStyleOption;

    /// <summary>
    /// Selected and unselected options are cached the same way as the data point option.
    /// </summary>
    private ISelectionStyleOption? _selectedStyleOption;
    private ISelectionStyleOption? _unselectedStyleOption;
    /// <summary>
    /// Clone of the data label option with `style`, `format` and `textStyle` always filled in; see
    /// `_getTextOption`.
    /// </summary>
    private IDataLabelOption? _textOption;
    /// <summary>
    /// Protected so subclasses can read or replace the cached tooltip option that
    /// `_getTooltipOption` fills.
    /// </summary>
    protected IPlotConfigTooltipOption? ___tooltipOption;

    /// <summary>
    /// Exists only when the plot definition has a point layout list definition; `_layout` and
    /// `_renderChildren` skip it when null.
    /// </summary>
    private readonly _PointLayoutListView? _pointLayoutList;

    /// <summary>
    /// Changed only through `_updateSelected` and `_updateHover`, which call their hooks just when
    /// the value actually changes.
    /// </summary>
    private bool _selected;
    private bool _hover;
    /// <summary>
    /// Values pushed in by legends through the `_setLegend*` methods; they are stored as given and
    /// not derived here.
    /// </summary>
    private IColor? _legendColor;
    private string? _legendShape;
    private double? _legendSize;
    private IColor? _lengendBackgroundColor;
    /// <summary>
    /// Set through `_dataLabelView(instance)`; a null argument only reads it.
    /// </summary>
    private IDataLabelView? _dataLabelViewInstance;
    /// <summary>
    /// Created by the `style`, `selectedStyle` and `unselectedStyle` getters. The `_internal*`
    /// methods expose these models only after they report changes.
    /// </summary>
    private _DataPointStyleOptionModel? _dataPointStyleOptionModel;
    private _DataPointSelectionStyleOptionModel? _selectedStyleOptionModel;
    private _DataPointSelectionStyleOptionModel? _unselectedStyleOptionModel;
    /// <summary>
    /// A null result from `_createDataLabelContent` is not cached, so `_dataLabel` repeats the
    /// creation on each call until content exists.
    /// </summary>
    private IDataLabelContent? _dataLabelContent;
    /// <summary>
    /// Created by `queryInterface("modelProxy")`; `_modelProxy` expects that call to have happened
    /// first.
    /// </summary>
    private IModelProxy? _modelProxyInstance;
    private double? _legendLightness;
    /// <summary>
    /// Legend filter flag read by `_isFiltered` when the data itself is not filtered.
    /// </summary>
    private bool _filterShowInvalid;
    /// <summary>
    /// Both lists start empty but the base `_layoutContent` sets them to null.
    /// </summary>
    protected List<double>? _xs = new List<double>();
    protected List<double>? _ys = new List<double>();

    /// <summary>
    /// Last gate in `_isVisible`, checked after the filter and base visibility.
    /// </summary>
    public bool _animationVisible { get; set; } = true;
    public bool _animationPlaying { get; set; } = false;

    /// <summary>
    /// `_data` is assigned before the layout list is created. The creation calls the abstract
    /// `_getPlotView`, and in C# that override runs before the subclass constructor body, so it
    /// must not rely on fields the subclass constructor sets.
    /// </summary>
    public _BasePointView(TOwnerView ownerView, TData data) : base(ownerView)
    {
        _data = data;
        _legendLightness = null;
        _filterShowInvalid = false;

        _pointLayoutList = this.CreatePointLayoutListView();

        _styleBuilder = null;

    }
    /// <summary>
    /// Returns null when the plot definition has no point layout list definition, which disables
    /// the layout list paths.
    /// </summary>
    private _PointLayoutListView? CreatePointLayoutListView()
    {
        var pointLayoutListDefinition = this._getPlotDefinition()._pointLayoutListDefinition;
        if(pointLayoutListDefinition != null)
        {
            return new _PointLayoutListView(this, pointLayoutListDefinition);
        }
        return null;
    }

    public TDefinition _getDefinition()
    {
        return this._owner._getDefinition();
    }
    protected abstract TStyleBuilder _createStyleBuilder();

    protected TStyleBuilder _getStyleBuilder()
    {
        if (this._styleBuilder == null)
        {
            this._styleBuilder = this._createStyleBuilder();
        }
        return this._styleBuilder;
    }
    /// <summary>
    /// Asks the whole plot area, not this point, so one selected point changes the style branch of
    /// every point in the area.
    /// </summary>
    protected bool _hasSelectionInPlotArea()
    {
        return this._getPlotView()._getLayoutView()._getPlotAreaView()._hasSelection();
    }

    /// <summary>
    /// Returns null when the plot has no tooltip definition. Otherwise it passes the tooltip
    /// content, which itself may be null, to the definition's HTML conversion.
    /// </summary>
    public string? html()
    {
        var tooltipDefinition = this._getTooltipDefinition();
        return tooltipDefinition != null ? tooltipDefinition._toHtml(this._tooltipContent()) : null;
    }

    public ITooltipDefinition? _getTooltipDefinition()
    {
        return this._getPlotDefinition()._getTooltipDefinition();
    }

    public bool _getLegendFiltered()
    {
        return this._filterShowInvalid;

    }

    /// <summary>
    /// The hook runs only on a real change, so setting true twice calls `_onFilteredChanged` once.
    /// </summary>
    public void _setLegendFiltered(bool value)
    {
        if (this._filterShowInvalid != value)
        {
            this._filterShowInvalid = value;
            this._onFilteredChanged(value);
        }
    }

    protected virtual void _onFilteredChanged(bool filtered)
    {

    }

    /// <summary>
    /// Overrides should call this base version, or the cached adorner locations survive a shape
    /// change.
    /// </summary>
    protected virtual void _afterShapeChanged()
    {
        this._adornerLocations = null;
    }

    public abstract IViewModel parent { get; }

    public abstract IPlotView? _getPlotView();

    /// <summary>
    /// Assumes `_getPlotView` returns non-null, as do the other `!` uses of it in this class.
    /// </summary>
    public IPlotDefinition _getPlotDefinition()
    {
        return this._getPlotView()!._getPlotDefinition();
    }

    protected IDataLabelDefinition? _getDataLabelDefinition()
    {
        return this._getPlotView()!._getDataLabelDefinitionForPointView();
    }

    protected IDataLabelOption? _getDataLabelOptionFromDataLabelDefinition()
    {
        var dataLabelDefinition = this._getDataLabelDefinition();
        return dataLabelDefinition != null ? dataLabelDefinition._getDataLabelOption() : null;
    }

    abstract public IShape _shape();

    /// <summary>
    /// The base result is the same constant for every instance, so points that don't override it
    /// share one id suffix under the same plot.
    /// </summary>
    protected virtual string _createIdentityContent()
    {
        return _Utility._hashCode("");
    }

    /// <summary>
    /// The point serves as both the view and the model of the result, with element type
    /// `DataPoint`.
    /// </summary>
    protected IHitTestResult _createPointHitTestResult(IPoint location, object? addition = null)
    {
        return new HitTestResult(location, this, this, ElementType.DataPoint, addition);
    }

    public IStyle? _externalStyle { get; set; }

    public double _scale { get; set; } = 1;

    /// <summary>
    /// Scale defaults to 1 and is plain storage unless overridden.
    /// </summary>
    public virtual double _getScale()
    {
        return _scale;
    }

    public virtual void _setScale(double value)
    {
        _scale = value;
    }

    public virtual List<double>? _getXs()
    {
        return _xs;
    }

    public void _setXs(List<double> xs)
    {
        _xs = xs;
    }

    public virtual List<double>? _getYs()
    {
        return _ys;
    }
    public void _setYs(List<double> ys)
    {
        _ys = ys;
    }

    public bool _floated { get; set; } = false;

    protected void _onHoverChanged()
    {
    }

    protected void _onSelectedChanged()
    {
    }

    /// <summary>
    /// Copies the source id into the cache, so `_id` returns it without recomputing.
    /// </summary>
    public void cloneId(IPointView source)
    {
        this._identity = source._id();
    }
    /// <summary>
    /// Uses `!`, so calling it before `queryInterface("modelProxy")` returns a null reference.
    /// </summary>
    public IModelProxy _modelProxy()
    {
        return this._modelProxyInstance!;
    }
    public virtual _AttachmentAgentManager? _getAttachmentAgentManager()
    {
        return null;
    }

    public IDataLabelContent? _dataLabel()
    {
        if (this._dataLabelContent == null)
        {
            this._dataLabelContent = this._createDataLabelContent();
        }
        return this._dataLabelContent;
    }
    /// <summary>
    /// Path taken: text encodings, then a template (custom text option template or the default from
    /// encodings). Empty or missing template stops the path, and so does a null subclass proxy.
    /// Otherwise the template is parsed and evaluated with the plot's plugins, and the result is
    /// split into lines; no lines means no label.
    /// </summary>
    protected IDataLabelContent? _createDataLabelContent()
    {
        string? content;
        List<string>? lines;
        var contentEncodingDefinitions = this._getPlotDefinition()._getEncodingsDefinition()._textEncodingDefinitions;
        var template = this._getDataLabelTemplate(contentEncodingDefinitions);
        // Empty and null templates both mean no data label.
        if (template == null || template == "") return null;

        // The base proxy is null, so without a subclass override no data label is ever produced.
        var templateProxy = this._getDataLabelTemplateProxy(contentEncodingDefinitions);
        if (templateProxy != null)
        {
            var templateSyntaxEngine = _TemplateSyntaxEngine._defaultSyntaxEngine();
            var templateSyntaxExpression = templateSyntaxEngine.parse(template);
            var plugins = this._getPlotDefinition()._plotConfigOption.plugins;
            var pluginCollection = this._getPlotDefinition()._pluginCollection;
            content = templateSyntaxEngine.evaluate(templateSyntaxExpression, templateProxy, plugins, pluginCollection);
            lines = this._toLines(content);
            // `_toLines` never returns null, but an empty list still yields no content.
            if (lines != null && lines.Count > 0)
            {
                return new _DataLabelContent(lines, this);
            }
        }

        return (IDataLabelContent?)null;
    }

    /// @override
    protected virtual ITemplateProxy? _getDataLabelTemplateProxy(List<IAggregateContentEncodingDefinition>? contentEncodingDefinitions){
        return null;
    }

    /// <summary>
    /// A template exists only when there is at least one text encoding. A custom template wins over
    /// the default even when it is empty, e.g. template "" with two encodings returns "", which
    /// `_createDataLabelContent` then treats as no label.
    /// </summary>
    protected string? _getDataLabelTemplate(List<IAggregateContentEncodingDefinition>? contentEncodingDefinitions)
    {
        if (contentEncodingDefinitions != null && contentEncodingDefinitions.Count > 0)
        {
            var customDataLabelTemplate = _getCustomDataLabelTemplate();
            if (customDataLabelTemplate != null)
            {
                return customDataLabelTemplate;
            }
            else
            {
                var defaultDataLabelTemplate = _getDefaultDataLabelTemplate(contentEncodingDefinitions);
                return defaultDataLabelTemplate;
            }

        }
        return null;
    }
    /// @final
    protected string? _getCustomDataLabelTemplate()
    {
        // `_getTextOption` asserts that the data label definition exists, so this throws when it
        // is missing.
        var dataLabelOption = this._getTextOption();
        if (dataLabelOption != null && dataLabelOption.template != null)
        {
            return dataLabelOption.template;
        }
        return null;
    }
    /// @override
    protected virtual string? _getDefaultDataLabelTemplate(List<IAggregateContentEncodingDefinition>? contentEncodingDefinitions)
    {
        // Sections are joined with one space, e.g. encodings "a" and "b" give "sectionA sectionB".
        var result = this._getTemplatesFromContentEncodingDefinitions(contentEncodingDefinitions).join(" ");
        return result;
    }

    /// <summary>
    /// 统一封装从content encoding中创建模板
    /// </summary>
    protected List<string>? _getTemplatesFromContentEncodingDefinitions(List<IAggregateContentEncodingDefinition>? contentEncodingDefinitions, List<string>? existFieldEncodingNames = null, bool withName = false)
    {
        // Each encoding is keyed by its alias, or by its field's encoding name when the alias is
        // null. A key already in `existFieldEncodingNames` is skipped, and that list is appended
        // to, so a caller-supplied list grows. The shown callers pass only non-empty lists; a null
        // list throws at the loop.
        List<string> result = new List<string>();
        if (existFieldEncodingNames == null)
        {
            existFieldEncodingNames = new List<string>();
        }
        foreach (var item in contentEncodingDefinitions!)
        {
            var alias = item._getAlias();
            var encodingName = item._getFieldDefinition()._getDataField()._getEncodingName();
            // Two encodings named "value" without aliases produce only one section.
            var fieldEncodingName = alias ?? encodingName;
            if (!existFieldEncodingNames.some(a => a == fieldEncodingName))
            {
                var format = item._getFieldDefinition()._format;
                // `withName` is passed through; the tooltip path passes true, the data label path
                // false.
                result.push(_EscapedCharacterStringUtility.getTemplateValueSection(fieldEncodingName, format, withName));
                existFieldEncodingNames.push(fieldEncodingName);
            }
        }
        return result;

    }
    /// <summary>
    /// A null argument cannot clear the stored instance; it only returns it.
    /// </summary>
    public IDataLabelView? _dataLabelView(IDataLabelView? instance = null)
    {
        if (instance != null)
        {
            this._dataLabelViewInstance = instance;
        }
        return this._dataLabelViewInstance;
    }

    /// <summary>
    /// Returns the model only once it has changes. Otherwise null, so style building falls back to
    /// plot-level options alone.
    /// </summary>
    public IDataPointStyleOption? _internalStyle()
    {
        var dataPointStyleOptionModel = this._dataPointStyleOptionModel;
        if (dataPointStyleOptionModel != null && dataPointStyleOptionModel._isChanged())
        {
            return this._dataPointStyleOptionModel;
        }
        return null;
    }

    public ISelectionStyleOption? _internalSelectedStyle()
    {
        var selectedStyleOptionModel = this._selectedStyleOptionModel;
        if (selectedStyleOptionModel != null && selectedStyleOptionModel._isChanged())
        {
            return this._selectedStyleOptionModel;
        }
        return null;
    }

    public ISelectionStyleOption? _internalUnselectedStyle()
    {
        var unselectedStyleOptionModel = this._unselectedStyleOptionModel;
        if (unselectedStyleOptionModel != null && unselectedStyleOptionModel._isChanged())
        {
            return this._unselectedStyleOptionModel;
        }
        return null;
    }

    protected virtual void _applyDataPointExternalStyle(IStyle style)
    {
        // Applies `_externalStyle` onto the given style object, which the caller owns.
        _StyleUtility._applyAllStyle(style, this._externalStyle);
    }
    /// <summary>
    /// Six outcomes from three flags. Example: the point is hovered, another point is selected and
    /// this one isn't, which yields `_buildUnselectedHoverPointStyle`. Only the two selected
    /// branches pass `context.apiSelectedStyle`.
    /// </summary>
    public virtual IStyle? _calculateStyle(IRenderContext context)
    {
        var styleBuilder = _getStyleBuilder();
        if (this._isHover())
        {
            if (this._hasSelectionInPlotArea())
            {
                if (this._isSelected())
                {
                    return styleBuilder._buildSelectedHoverPointStyle(this, context.apiSelectedStyle);
                }
                else
                {
                    return styleBuilder._buildUnselectedHoverPointStyle(this);
                }
            }
            else
            {
                return styleBuilder._buildHoverPointStyle(this);
            }
        }
        else
        {
            if (this._hasSelectionInPlotArea())
            {
                if (this._isSelected())
                {
                    return styleBuilder._buildSelectedPointStyle(this, context.apiSelectedStyle);
                }
                else
                {
                    return styleBuilder._buildUnselectedPointStyle(this);
                }
            }
            else
            {
                return styleBuilder._buildPointStyle(this);
            }
        }
    }
    /// <summary>
    /// The style is computed even when the text turns out empty and the result is null.
    /// </summary>
    public ITooltipContent? _tooltipContent()
    {
        var text = this._createTooltipTextContent();
        var style = this._tooltipStyle();

        if (text != null && text.Length > 0)
        {
            return new _TextTooltipContent(text, style);
        }
        return (ITooltipContent?)null;
    }
    /// <summary>
    /// Same path as the data label but with tooltip encodings. It returns the evaluated string
    /// unsplit, and null when the template is empty or the subclass proxy is null.
    /// </summary>
    protected string? _createTooltipTextContent()
    {

        var contentEncodingDefinitions = this._getPlotDefinition()._getEncodingsDefinition()._tooltipEncodingDefinitions;

        var template = this._getTooltipTemplate(contentEncodingDefinitions);
        if (template == null || template == "") return null;

        var templateProxy = this._getTooltipTemplateProxy(contentEncodingDefinitions);
        if (templateProxy != null)
        {
            var templateSyntaxEngine = _TemplateSyntaxEngine._defaultSyntaxEngine();
            var templateSyntaxExpression = templateSyntaxEngine.parse(template);
            var plugins = this._getPlotDefinition()._plotConfigOption.plugins;
            var pluginCollection = this._getPlotDefinition()._pluginCollection;
            var result = templateSyntaxEngine.evaluate(templateSyntaxExpression, templateProxy, plugins, pluginCollection);
            return result;
        }
        return null;

    }

    /// @override
    protected virtual ITemplateProxy? _getTooltipTemplateProxy(List<IAggregateContentEncodingDefinition>? contentEncodingDefinitions){
        return null;
    }

    protected string? _getTooltipTemplate(List<IAggregateContentEncodingDefinition>? contentEncodingDefinitions)
    {
        // As with data labels, a tooltip needs at least one tooltip encoding before any template,
        // custom or default, is used.
        if (contentEncodingDefinitions != null && contentEncodingDefinitions.Count > 0)
        {
            var template = _getCustomTooltipTemplate();
            if (template != null)
            {
                return template;
            }
            var defaultTemplate = this._getDefaultTooltipTemplate(contentEncodingDefinitions);
            return defaultTemplate;
        }
        return null;
    }
    /// @override
    protected virtual string? _getCustomTooltipTemplate()
    {
        var pointTooltipOption = this._getTooltipOption();
        if (pointTooltipOption != null)
        {
            if (pointTooltipOption.scope != null && pointTooltipOption.scope != "data-point" && pointTooltipOption.scope != "point")
            {
                return null;
            }
            if (pointTooltipOption.template != null)
            {
                return pointTooltipOption.template;
            }
        }
        return null;
    }

    /// @override
    protected virtual string? _getDefaultTooltipTemplate(List<IAggregateContentEncodingDefinition>? contentEncodingDefinitions)
    {
        // Passes `withName` true, unlike the data label default.
        var result = this._getTemplatesFromContentEncodingDefinitions(contentEncodingDefinitions, null, true).join(" ");
        return result;
    }

    protected IStyle _tooltipStyle()
    {
        // Starts from the default text style and applies, in order: config fill, line and text;
        // tooltip fill and line; plot text style; tooltip text style. Reordering changes which
        // settings take effect last.
        var style = (IStyle)_StyleCloneMaker._styleCloneMaker._cloneOf(_ViewUtility._defaultTextStyle());
        var config = this._getPlotDefinition()._getDvConfigOption();
        _OptionUtility._applyFillStyleFromStyleOption(style, config.style);
        _OptionUtility._applyLineStyleFromStyleOption(style, config.style);
        _OptionUtility._applyTextStyleOption(style, config.textStyle);
        _OptionUtility._applyFillStyleFromStyleOption(style, this._getTooltipOption().style);
        _OptionUtility._applyLineStyleFromStyleOption(style, this._getTooltipOption().style);
        _OptionUtility._applyTextStyleOption(style, this._getPlotDefinition()._plotConfigOption.textStyle);
        _OptionUtility._applyTextStyleOption(style, this._getTooltipOption().textStyle);
        return style;
    }

    /// <summary>
    /// Delegates to `_contains`, which the base answers true for every coordinate.
    /// </summary>
    public bool contains(IPoint point)
    {
        return this._contains(point.x, point.y);
    }

    /// @override
    protected virtual IRectangle? _pointsRect()
    {
        return (IRectangle?)null;
    }

    public IPointLayoutListView? _pointLayoutListView()
    {
        return this._pointLayoutList;
    }

    /// @override
    protected virtual void _layoutContent(IRender render, IRenderContext context)
    {
        this._xs = null;
        this._ys = null;
    }

    /// @override
    protected override void _renderChildren(IRender render, IRenderContext context)
    {
        if (this._pointLayoutList != null)
        {
            this._pointLayoutList._render(render, context);
        }
    }

    public virtual IDataLabelView? _createDataLabelView(IPlotConfigTextOption option)
    {
        return (IDataLabelView?)null;
    }

    /// <summary>
    /// Precedence: changed point style, then plot config style, then 5. Example: neither sets
    /// `symbolSize`, so 5 is returned.
    /// </summary>
    public virtual double _getStyleSymbolSize()
    {
        var style=this._internalStyle();
        if(style!=null && style.symbolSize.HasValue)
        {
            return style.symbolSize.Value;
        }
        style = this._getPlotDefinition()._plotConfigOption.style;
        if(style!=null && style.symbolSize.HasValue)
        {
            return style.symbolSize.Value;
        }
        return 5;
    }
    /// <summary>
    /// Same precedence as the symbol size, with empty strings treated as unset and null when
    /// nothing sets a shape.
    /// </summary>
    public virtual string? _getStyleSymbolShape()
    {

        var style=this._internalStyle();
        if(style!=null && style.symbolShape!=null &&style.symbolShape!=""){
            return style.symbolShape;
        }
        style = this._getPlotDefinition()._plotConfigOption.style;
        if(style!=null && style.symbolShape!=null &&style.symbolShape!=""){
            return style.symbolShape;
        }
        return null;
    }
    public IDataPointStyleOption? _getDataPointStyleOption()
    {
        if (this._dataPointStyleOption == null)
        {
            this._dataPointStyleOption = this._buildDataPointStyleOption();
        }
        return this._dataPointStyleOption;
    }
    /// <summary>
    /// With both a plot-level and a changed point-level option, a new option merges the plot one
    /// first and the point one second. With only one, that object itself is returned.
    /// </summary>
    protected virtual IDataPointStyleOption? _buildDataPointStyleOption()
    {
        var pointStyle = this._getPlotView()!._getDataPointStyleOption();
        var internalStyle = this._internalStyle();
        if (pointStyle != null && internalStyle != null)
        {
            // Point-level values are merged after plot-level ones, so merge order matters here.
            var mergeStyle = new _DataPointStyleOption(null);
            _DataPointStyleOptionExtension._mergeDataPointStyleOption(mergeStyle, pointStyle);
            _DataPointStyleOptionExtension._mergeDataPointStyleOption(mergeStyle, internalStyle);
            return mergeStyle;
        }
        else
        {
            if (pointStyle != null)
            {
                return pointStyle;
            }

            if (internalStyle != null)
            {
                return internalStyle;
            }
            return null;

        }
    }
    /// <summary>
    /// Built once; changes made through `selectedStyle` after the first call are not merged into
    /// the cached value by code here.
    /// </summary>
    public ISelectionStyleOption? _getSelectedStyleOption()
    {
        if (this._selectedStyleOption == null)
        {
            this._selectedStyleOption = this._buildSelectedStyleOption();
        }
        return this._selectedStyleOption;
    }
    /// <summary>
    /// Same merge rule as the data point style, using the plot view's selected option and the
    /// changed point-level selected model.
    /// </summary>
    protected ISelectionStyleOption? _buildSelectedStyleOption()
    {
        var pointStyle = this._getPlotView()!._getSelectedStyleOption();
        var internalStyle = this._internalSelectedStyle();
        if (pointStyle != null && internalStyle != null)
        {
            var mergeStyle = new _SelectionStyleOption(null!);
            _DataPointStyleOptionExtension._mergeSelectionStyleOption(mergeStyle, pointStyle);
            _DataPointStyleOptionExtension._mergeSelectionStyleOption(mergeStyle, internalStyle);
            return mergeStyle;
        }
        else
        {
            if (pointStyle != null)
            {
                return pointStyle;
            }

            if (internalStyle != null)
            {
                return internalStyle;
            }
            return null;
        }
    }
    /// <summary>
    /// Cached after the first build like the other two options.
    /// </summary>
    public ISelectionStyleOption? _getUnselectedStyleOption()
    {
        if (this._unselectedStyleOption == null)
        {
            this._unselectedStyleOption = this._buildUnselectedStyleOption();
        }
        return this._unselectedStyleOption;
    }
    /// <summary>
    /// Same merge rule, using unselected options.
    /// </summary>
    protected ISelectionStyleOption? _buildUnselectedStyleOption()
    {
        var pointStyle = this._getPlotView()!._getUnselectedStyleOption();
        var internalStyle = this._internalUnselectedStyle();
        if (pointStyle != null && internalStyle != null)
        {
            var mergeStyle = new _SelectionStyleOption(null!);
            _DataPointStyleOptionExtension._mergeSelectionStyleOption(mergeStyle, pointStyle);
            _DataPointStyleOptionExtension._mergeSelectionStyleOption(mergeStyle, internalStyle);
            return mergeStyle;
        }
        else
        {
            if (pointStyle != null)
            {
                return pointStyle;
            }

            if (internalStyle != null)
            {
                return internalStyle;
            }
            return null;
        }
    }

    /// <summary>
    /// Color comes from the style builder with this point as input, not from the legend color
    /// field.
    /// </summary>
    public IColor _getPointColor()
    {
        return this._getStyleBuilder()._buildColor(this);
    }

    /// <summary>
    /// Splits on "\n" and rebuilds each line by concatenating the values `_StringObject._parse`
    /// returns for it. A null input gives an empty list, and "a\nb" gives two entries.
    /// </summary>
    public List<string> _toLines(string? str)
    {
        int i;
        List<string> array = new List<string>();
        if (str != null)
        {
            array = str.split("\n");
            for (i = 0; i < array.Count; i++)
            {
                string str2 = "";
                List<IStringObject> _parse = _StringObject._parse(array.get(i));
                foreach (IStringObject next in _parse)
                {
                    str2 += next.value;
                }
                array.set(i, str2);
            }
        }
        return array;
    }

    /// <summary>
    /// Returns this point only when it contains the coordinate and yields tooltip content. With the
    /// base `_contains`, only the tooltip check decides.
    /// </summary>
    public IShowTooltipModel? queryRelatedTooltipViewModel(double x, double y)
    {
        if (this._contains(x, y) && this._tooltipContent() != null)
        {
            return this;
        }
        return (IShowTooltipModel?)null;
    }

    public virtual ElementType type
    {
        get
        {
            return ElementType.DataPoint;
        }
    }

    public IPointDataModel? data
    {
        // Converts the raw point data into its public model form on every read.
        get => _DataModelUtility._toPointDataModel(this._data!);
    }

    /// <summary>
    /// Returns an empty list instead of null when there is no data.
    /// </summary>
    [Obsolete("The \"items\" has been deprecated.",false)]
    public List<object> items
    {
        get
        {
            if (this._data == null)
            {
                return new List<object>();
            }
            return this._data!._dataSlices._getItems();
        }
    }

    [Obsolete("The \"item\" has been deprecated.", false)]
    public Dictionary<string, DataValueType>? item
    {
        get
        {
            if (this._data == null)
            {
                return (Dictionary<string, DataValueType>?)null;
            }
            return _data!._item();
        }
    }

    /// <summary>
    /// Same result as the obsolete `item` property.
    /// </summary>
    public Dictionary<string, DataValueType>? getItem1()
    {
        if (this._data == null)
        {
            return (Dictionary<string, DataValueType>?)null;
        }
        return _data!._item();
    }

    public IPlotModel? plot
    {
        get
        {
            return _ViewModelUtility._toPlotModel(this._getPlotView()!);
        }
    }

    /// <summary>
    /// Walks every plot area of the top view, every layout view in it and every plot view found
    /// there, skipping plot views whose model conversion returns null. A fresh list is built on
    /// each read.
    /// </summary>
    public List<IPlotModel> plots
    {
        get
        {
            List<IPlotModel> result = new List<IPlotModel>();
            foreach (var plotAreaView in this._getPlotView()!._getLayoutView()._getPlotAreaView()._getDvView()._getPlotAreaViews())
            {
                foreach (var layoutView in plotAreaView._getLayoutViews())
                {
                    foreach (var plotView in layoutView._findAllPlotViews())
                    {
                        var plotModel = _ViewModelUtility._toPlotModel(plotView);
                        if (plotModel != null)
                        {
                            result.push(plotModel);
                        }
                    }
                }
            }
            return result;
        }
    }

    public IPlotAreaModel? plotArea
    {
        get
        {
            return _ViewModelUtility._toPlotAreaModel(this._getPlotView()!._getLayoutView()._getPlotAreaView());
        }
    }

    /// <summary>
    /// Exposes the data label view only when it also implements the model interface.
    /// </summary>
    public virtual IDataLabelModel? dataLabel
    {
        get
        {
            var view = this._dataLabelView();
            if (view != null && view is IDataLabelModel)
            {
                return (IDataLabelModel?)view;
            }
            return null;
        }
    }
    /// <summary>
    /// Created once, seeded from the plot config style. Rule actions write into this model, and
    /// `_internalStyle` returns it once changed.
    /// </summary>
    public IDataPointStyleOption style
    {
        get
        {
            if (this._dataPointStyleOptionModel == null)
            {
                this._dataPointStyleOptionModel = this._createStyleModel();
            }
            return this._dataPointStyleOptionModel;
        }
    }

    /// <summary>
    /// Subclasses can seed the model from a different option.
    /// </summary>
    protected virtual _DataPointStyleOptionModel _createStyleModel()
    {
        return new _DataPointStyleOptionModel(this._getPlotDefinition()._plotConfigOption.style);
    }

    /// <summary>
    /// Seeded from the top-level config selected style, then the plot config selected style is
    /// merged in. That plot option is asserted non-null.
    /// </summary>
    public ISelectionStyleOption selectedStyle
    {
        get
        {
            if (this._selectedStyleOptionModel == null)
            {
                this._selectedStyleOptionModel = new _DataPointSelectionStyleOptionModel(this._getPlotDefinition()._getDvConfigOption().selectedStyle);
                _DataPointStyleOptionExtension._mergeToInternalSelectionStyleOption(this._selectedStyleOptionModel, this._getPlotDefinition()._plotConfigOption.selectedStyle!);
            }
            return this._selectedStyleOptionModel;
        }
    }
    /// <summary>
    /// Built the same way as `selectedStyle`, from the unselected options.
    /// </summary>
    public ISelectionStyleOption unselectedStyle
    {
        get
        {
            if (this._unselectedStyleOptionModel == null)
            {
                this._unselectedStyleOptionModel = new _DataPointSelectionStyleOptionModel(this._getPlotDefinition()._getDvConfigOption().unselectedStyle);
                _DataPointStyleOptionExtension._mergeToInternalSelectionStyleOption(this._unselectedStyleOptionModel, this._getPlotDefinition()._plotConfigOption.unselectedStyle!);
            }
            return this._unselectedStyleOptionModel!;
        }
    }

    public IDataLabelOption? text
    {
        get
        {
            return this._getTextOption();
        }
    }

    public IPlotConfigTooltipOption? tooltip
    {
        get
        {
            return this._getTooltipOption();
        }
    }
    /// <summary>
    /// Returns a new one-element list on each read.
    /// </summary>
    public List<IShape>? shapes
    {
        get
        {
            return new List<IShape>() { this._shape() };
        }
    }
    // internal query key for the data point interface; only its distinctness matters here
    private const string _dataPointInterface = nameof(_dataPointInterface);
    /// <summary>
    /// The point and model interface names return this, or null when the point has no data.
    /// "modelProxy" creates and caches the proxy. Any other name goes to the base.
    /// </summary>
    public override IQueryInterface queryInterface(string name)
    {
        if (name == nameof(IPointView) ||
            name == nameof(IPointModel) ||
            name == (_dataPointInterface) ||
            name == nameof(IView) ||
            name == nameof(IModelView) ||
            name == nameof(IModel)
        )
        {
            if (this._data == null)
            {
                return null!;
            }
            return this;
        }
        else if (name == "modelProxy")
        {
            if (this._modelProxyInstance == null)
            {
                this._modelProxyInstance = new _ModelProxy(this);
            }
            return this._modelProxyInstance;
        }
        return base.queryInterface(name);
    }
    /// <summary>
    /// Clones the data label definition's option, which is asserted non-null. Missing `style`,
    /// `format` and `textStyle` are filled with empty options so rule actions and readers can use
    /// them without null checks.
    /// </summary>
    public virtual IDataLabelOption? _getTextOption()
    {
        if (this._textOption == null)
        {
            var textOption = this._getDataLabelDefinition()!._cloneOfDataLabelOption();
            if (textOption.style == null)
            {
                textOption.style = new _StyleOption(null!);
            }
            if (textOption.format == null)
            {
                textOption.format = new _FormatOption(null!);
            }
            if (textOption.textStyle == null)
            {
                textOption.textStyle = new _TextStyleOption(null!);
            }
            this._textOption = textOption;
        }
        return this._textOption;
    }

    /// <summary>
    /// Clones the plot view's data point tooltip option, or starts from a new empty one when there
    /// is none, then fills a missing `style` and `textStyle`.
    /// </summary>
    public virtual IPlotConfigTooltipOption? _getTooltipOption()
    {
        if (this.___tooltipOption == null)
        {
            var tooltipOption = this._getPlotView()!._dataPointTooltipOption();
            this.___tooltipOption = tooltipOption != null ? (IPlotConfigTooltipOption?)_PlotConfigTooltipOptionCloneMarker._plotConfigTooltipOptionCloneMarker._cloneOf(tooltipOption) : new _PlotConfigTooltipOption(null);
            if (this.___tooltipOption!.style == null)
            {
                this.___tooltipOption!.style = new _StyleOption(null!);
            }
            if (this.___tooltipOption!.textStyle == null)
            {
                this.___tooltipOption!.textStyle = new _TextStyleOption(null!);
            }
        }
        return this.___tooltipOption;
    }
    /// <summary>
    /// Order matters: `_layoutContent` runs first, and `_pointsRect` is read only afterwards. The
    /// layout list is laid out only when both the list and the rectangle exist.
    /// </summary>
    public void _layout(IRender render, IRenderContext context)
    {

        this._layoutContent(render, context);

        var rect = this._pointsRect();
        if (this._pointLayoutList != null && rect != null)
        {
            this._pointLayoutList._layout(render, rect!, context);
        }

    }

    /// <summary>
    /// Data marked filtered always wins. Otherwise, or with no data, the legend filter flag
    /// decides.
    /// </summary>
    public virtual bool _isFiltered()
    {
        if (this._data == null)
        {
            return this._getLegendFiltered();
        }
        else if (!this._data!._filtered)
        {
            return this._getLegendFiltered();
        }
        return true;

    }

    public bool _isEmptyModel()
    {
        return this._data == null;
    }

    /// <summary>
    /// Null when there is no data or no aggregate given.
    /// </summary>
    public DataValueType? _getAggregateValue(IDataFieldDefinition dataFieldDefinition, Aggregate? aggregate)
    {
        if (this._data != null && aggregate != null)
        {
            return _data._getAggregateValue(dataFieldDefinition, (Aggregate)aggregate!);
        }
        return null;
    }

    public IDataSlices? _getDataSlices()
    {
        if (this._data == null)
        {
            return (IDataSlices?)null;
        }
        return this._data!._dataSlices;
    }

    /// <summary>
    /// Returns -1 when there is no data, otherwise the data's index as a double.
    /// </summary>
    public double _getDataIndex()
    {
        if (this._data == null)
        {
            return -1d;
        }
        return this._data!._dataIndex;
    }

    /// @override
    protected abstract List<IPoint>? _createAdornerLocations();

    public bool _isHover()
    {
        return this._hover;
    }
    /// <summary>
    /// Calls the hook only when the value changes.
    /// </summary>
    public void _updateHover(bool value)
    {
        if (this._hover != value)
        {
            this._hover = value;
            this._onHoverChanged();
        }
    }
    /// <summary>
    /// A null result from `_createAdornerLocations` is not cached, so it is recreated on each call.
    /// </summary>
    public virtual List<IPoint>? _getAdornerLocations()
    {
        if (this._adornerLocations == null)
        {
            this._adornerLocations = this._createAdornerLocations();
        }
        return this._adornerLocations;
    }

    public bool _isSelected()
    {
        return this._selected;
    }
    public void _updateSelected(bool value)
    {
        if (this._selected != value)
        {
            this._selected = value;
            this._onSelectedChanged();
        }
    }
    /// <summary>
    /// Built once as the plot view id followed by the identity content, unless `cloneId` already
    /// set it.
    /// </summary>
    public string _id()
    {
        if (this._identity == null)
        {
            this._identity = this._getPlotView()!._id() + this._createIdentityContent();
        }
        return this._identity;
    }
    public void _applyConditionFormattingRule(IConditionalFormattingRule rule)
    {
        // The rule evaluates itself against this point and may call back into
        // `_setRuleActionPropertyValue`.
        rule._evaluate(this);
    }

    /// @override
    public virtual void _afterApplyConditionFormattingRules()
    {

    }

    /// <summary>
    /// The path is sliced into segments. One segment goes to `_setRuleActionValue`. Otherwise the
    /// first segment picks a root model and the last one is set on it. Example: "style.fill" gives
    /// root `this.style`, the loop does not run, and "fill" is set on the style model. An unknown
    /// root makes the path stop silently.
    /// </summary>
    public void _setRuleActionPropertyValue(string? ruleActionPropertyName, object? ruleActionPropertyValue)
    {
        if (_Utility._isNullOrEmptyString(ruleActionPropertyName))
        {
            return;
        }

        var arr = _EscapedCharacterStringUtility.slicePathArray(ruleActionPropertyName);
        if (arr.Count == 1)
        {
            this._setRuleActionValue(arr.get(0), ruleActionPropertyValue);
            return;
        }

        var rootModel = this._getRuleActionObject(arr.get(0));

        var rest = arr.slice(1);
        var objStack = rootModel;
        // The loop visits the middle segments only, so an accessor root is delegated to just for
        // paths of three or more segments, e.g. "text.style.fill". With "text.fill" the property
        // is set directly even on an accessor.
        for (int i = 0; i < rest.Count - 1; i++)
        {
            var subPropertyName = rest.get(i);
            if (objStack is ISupportConditionalFormattingRuleActionPropertyAccessor accessorStack)
            {
                // Hands the accessor the remaining path joined with "." and stops, so it resolves
                // the rest itself.
                accessorStack._setRuleActionPropertyValue(rest.join("."), ruleActionPropertyValue);
                return;
            }
            objStack = _RuleActionUtility._getValueFromPath(objStack, subPropertyName);
            if (objStack == null)
            {
                return;
            }
        }
        if(objStack != null){
            _Utility._setPropertyValue(objStack, rest.get(rest.Count - 1), ruleActionPropertyValue);
        }

    }


    /// @override
    protected virtual void _setRuleActionValue(string pointPropertyName, object? value)
    {
        if (pointPropertyName == ("additionalKind"))
        {
            // Rule actions go through the `selected` and `hover` setters, so the change hooks run
            // only on actual changes.
            this.additionalKind = value == null ? null : _Utility._anyObjectToString(value);
        }
        else if (pointPropertyName == ("selected"))
        {
            this.selected = _Utility._anyObjectToBoolean(value);
        }
        else if (pointPropertyName == ("hover"))
        {
            this.hover = _Utility._anyObjectToBoolean(value);
        }
    }

    /// <summary>
    /// Getters used here create their models on demand, so a rule action can be the first thing
    /// that creates a style model.
    /// </summary>
    protected object? _getRuleActionObject(string pointPropertyName)
    {
        if (pointPropertyName == ("style"))
        {
            return this.style;
        }
        if (pointPropertyName == ("selectedStyle"))
        {
            return this.selectedStyle;
        }
        if (pointPropertyName == ("unselectedStyle"))
        {
            return this.unselectedStyle;
        }
        if (pointPropertyName == ("text"))
        {
            return this.text;
        }
        if (pointPropertyName == ("tooltip"))
        {
            return this.tooltip;
        }
        if (pointPropertyName == ("dataLabel"))
        {
            return this.dataLabel;
        }
        return null;

    }
    /// <summary>
    /// Returns the legend-assigned color, not the color the style builder produces.
    /// </summary>
    public IColor? color
    {
        get
        {
            return this._legendColor;
        }
    }

    public IColor? _getLegendColor()
    {
        return this._legendColor;
    }

    public void _setLegendColor(IColor? color)
    {
        this._legendColor = color;
    }

    public string? _getLegendShape()
    {
        return this._legendShape;
    }

    public void _setLegendShape(string? shape)
    {
        this._legendShape = shape;
    }

    public double? _getLegendSize()
    {
        return this._legendSize;
    }
    public void _setLegendSize(double? size)
    {
        this._legendSize = size;
    }

    public IColor? _getLegendBackgroundColor()
    {
        return this._lengendBackgroundColor;
    }
    public void _setLegendBackgroundColor(IColor? color)
    {
        this._lengendBackgroundColor = color;
    }

    public double? _getLegendLightness()
    {
        return this._legendLightness;
    }
    public void _setLegendLightness(double? lightness)
    {
        this._legendLightness = lightness;
    }

    /// @override
    public virtual IHitTestResult? _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
    {
        return (IHitTestResult?)null;
    }

    /// <summary>
    /// Filtered points are hidden first, then base visibility is checked, then the animation flag.
    /// </summary>
    public override bool _isVisible()
    {
        if (this._isFiltered())
        {
            return false;
        }
        else if (!base._isVisible())
        {
            return false;
        }

        return this._animationVisible;
    }

    public string? additionalKind
    {
        get
        {
            if (this._data == null)
            {
                return null;
            }
            return this._data!.additionalKind;
        }
        // Writes go to the data object, and a write is dropped silently when there is no data.
        set
        {
            if (this._data == null)
            {
                return;
            }
            this._data.additionalKind = (string?)value;
        }
    }
    public bool selected
    {
        get
        {
            return this._isSelected();
        }
        set
        {
            this._updateSelected(value);
        }
    }
    public bool hover
    {
        get
        {
            return this._isHover();
        }
        set
        {
            this._updateHover(value);
        }
    }
    public bool isVisible()
    {
        return this._isVisible();
    }

    /// @override
    public virtual bool _contains(double x, double y)
    {
        return true;
    }
}
}
