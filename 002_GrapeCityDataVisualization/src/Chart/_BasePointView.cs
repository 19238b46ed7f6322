/*
 * Provides the shared base for one data point's view in a plot. It holds the point's data and its
 * selection, hover, legend and animation state, and derives the point's style, data label and
 * tooltip from the owning plot's definitions. Style options come from two layers: the plot view's
 * options, and per-point models that conditional formatting rules edit through
 * _setRuleActionPropertyValue. Many derived objects are built on first use and cached in fields.
 * Data label and tooltip text come from templates that the template syntax engine evaluates
 * against a proxy supplied by subclasses, and layout runs _layoutContent before placing the
 * optional point layout list inside _pointsRect.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Generic over the plot definition, the owning view, the point data and the style builder.
    /// Subclasses supply the shape, the style builder, the adorner locations, the plot view and the
    /// parent model. Data labels and tooltips produce content only when a subclass overrides the
    /// matching template proxy method.
    /// </summary>
    public abstract class _BasePointView<TDefinition, TOwnerView, TData, TStyleBuilder>
        : _BaseView<TOwnerView>,
        IView,
        IQueryInterface,
        IPointView,
        IModelView,
        IViewWithHitTest,
        IViewModel,
        IModel,
        IScalableView,
        IHoverView,
        IAdornerSelectingView,
        ISelectingView,
        IIdentityView,
        ISupportConditionalFormattingRuleView,
        ISupportLegendColorView,
        ISupportLegendShapeView,
        ISupportLegendSizeView,
        ISupportLegendLightnessView,
        ISupportLegendBackgroundColorView,
        ISupportConditionalFormattingRuleActionPropertyAccessor,
        IAnimationView,
        IWithDataPointStyleOption,
        IWithSelectedStyleOption,
        IWithContains,
        IWithUnselectedStyleOption,
        IViewWithShowTooltip,
        IWithTooltipDefinition,
        IShowTooltipModel,
        ITooltipInfo,
        IPointModel,
        IShapeModel,
        IQueryShowTooltipModel
        where TDefinition : class, IPlotDefinition
        where TOwnerView : class, IView, IWithDefinition<TDefinition>
        where TData : class, IPointData
        where TStyleBuilder : class, IPointStyleBuilder
    {
        /// <summary>
        /// The point's data record. Many members treat null as a point without data and return
        /// null, -1, an empty list or the legend flag instead of reading it.
        /// </summary>
        protected readonly TData _data;

        /// <summary>
        /// Cache filled by _getAdornerLocations and set back to null by _afterShapeChanged, so the
        /// next request rebuilds it.
        /// </summary>
        private List<IPoint> _adornerLocations;
        /// <summary>
        /// Set either by _id on its first call or by cloneId. Once set, _id returns it unchanged.
        /// </summary>
        private string _cachedId;
        private TStyleBuilder _styleBuilder;

        /// <summary>
        /// Starts at 1 and changes only through _setScale, which subclasses may override.
        /// </summary>
        private double _scale = 1;

        /// <summary>
        /// The three merged option caches below are built on first request. No member of this class
        /// resets them, so they keep the first merge result.
        /// </summary>
        private IDataPointStyleOption _mergedDataPointStyleOption;
        private ISelectionStyleOption _mergedSelectedStyleOption;
        private ISelectionStyleOption _mergedUnselectedStyleOption;
        /// <summary>
        /// Holds the completed data label option built once by _getTextOption.
        /// </summary>
        private IDataLabelOption _mergedDataLabelOption;
        /// <summary>
        /// Null when the plot definition has no point layout list. Layout and rendering then skip
        /// it.
        /// </summary>
        private readonly _PointLayoutListView _layoutListView;

        /// <summary>
        /// Cache for _getTooltipOption. It is protected, so a subclass can assign it before the
        /// first request.
        /// </summary>
        protected IPlotConfigTooltipOption ___tooltipOption;

        /// <summary>
        /// Both lists start empty, are replaced through _setXs and _setYs, and are set to null by
        /// the base _layoutContent.
        /// </summary>
        protected List<double> _xs;
        protected List<double> _ys;

        private bool _selected;
        private bool _hover;

        private IColor _legendColor;
        private string _legendShape;
        private double? _legendSize;
        private IColor _legendBackgroundColor;
        private IDataLabelView _labelView;
        /// <summary>
        /// Per-point style models created on demand by the style, selectedStyle and unselectedStyle
        /// getters. _internalStyle and its two siblings report them only once _isChanged returns
        /// true.
        /// </summary>
        private _DataPointStyleOptionModel _dataPointStyleOption;
        private _DataPointSelectionStyleOptionModel _dataPointSelectionStyleOption;
        private _DataPointSelectionStyleOptionModel _dataPointUnselectedStyleOption;
        private IDataLabelContent _dataLabelContent;
        /// <summary>
        /// Null until queryInterface is asked for "modelProxy".
        /// </summary>
        private IModelProxy _pointModelProxy;
        private double? _legendLightness;
        /// <summary>
        /// Legend filter flag read by _isFiltered.
        /// </summary>
        private bool _filteredInLegend;

        /// <summary>
        /// The layout list view is built here through _getPlotDefinition, which calls the abstract
        /// _getPlotView. That override therefore runs before the derived constructor body and
        /// cannot rely on state the derived constructor sets.
        /// </summary>
        public _BasePointView(TOwnerView ownerView, TData data) : base(ownerView)
        {
            _xs = new List<double>();
            _ys = new List<double>();
            _data = data;
            _layoutListView = _createPointLayoutListView();
        }

        #region animation

        /// <summary>
        /// _isVisible checks this flag last, so an animation can hide a point that passes the
        /// filter and base visibility checks.
        /// </summary>
        public bool _animationVisible { get; set; } = true;
        public bool _animationPlaying { get; set; } = false;

        #endregion

        public double _getScale()
        {
            return _scale;
        }

        /// <summary>
        /// Virtual so a subclass can react to a new scale beyond storing it.
        /// </summary>
        public virtual void _setScale(double value)
        {
            _scale = value;
        }

        public TDefinition _getDefinition()
        {
            return this._owner._getDefinition();
        }

        /// <summary>
        /// Creates the builder through the abstract factory on the first call and reuses that
        /// instance afterwards.
        /// </summary>
        protected TStyleBuilder _getStyleBuilder()
        {
            return _styleBuilder ??= _createStyleBuilder();
        }

        /// <summary>
        /// Used by _calculateStyle to choose between the plain styles and the selected or
        /// unselected styles.
        /// </summary>
        protected bool _hasSelectionInPlotArea()
        {
            return this._getPlotView()._getLayoutView()._getPlotAreaView()._hasSelection();
        }

        /// <summary>
        /// Null when the plot has no tooltip definition. Otherwise the definition renders the
        /// current tooltip content, which may itself be null.
        /// </summary>
        public string html()
        {
            return this._getTooltipDefinition()?._toHtml(this._tooltipContent());
        }

        public ITooltipDefinition _getTooltipDefinition()
        {
            return _getPlotDefinition()._getTooltipDefinition();
        }

        public bool _getLegendFiltered()
        {
            return _filteredInLegend;
        }

        /// <summary>
        /// The hook runs only when the flag actually changes, so setting the same value twice calls
        /// _onFilteredChanged once.
        /// </summary>
        public void _setLegendFiltered(bool value)
        {
            if (_filteredInLegend != value)
            {
                _filteredInLegend = value;
                _onFilteredChanged(value);
            }
        }

        protected virtual void _onFilteredChanged(bool filtered)
        {
        }

        /// <summary>
        /// Clearing the cache makes _getAdornerLocations rebuild the locations from the current
        /// shape on its next call.
        /// </summary>
        protected virtual void _afterShapeChanged()
        {
            _adornerLocations = null;
        }

        public IPlotDefinition _getPlotDefinition()
        {
            return _getPlotView()._getPlotDefinition();
        }

        protected IDataLabelDefinition _getDataLabelDefinition()
        {
            return this._getPlotView()._getDataLabelDefinitionForPointView();
        }

        /// <summary>
        /// Null when the plot view gives no data label definition.
        /// </summary>
        protected IDataLabelOption _getDataLabelOptionFromDataLabelDefinition()
        {
            return this._getDataLabelDefinition()?._getDataLabelOption();
        }

        #region _id _createIdentityContent

        protected virtual string _createIdentityContent()
        {
            return _Utility._hashCode("");
        }

        /// <summary>
        /// The result names this view as both the hit element and its model, tags the hit as a
        /// series point, and carries the optional extra object.
        /// </summary>
        protected IHitTestResult _createPointHitTestResult(IPoint location, object addition = null)
        {
            return new HitTestResult(location, this, this, ElementType.SeriesPoint, addition);
        }

        #endregion

        public IStyle _externalStyle { get; set; }

        /// <summary>
        /// Virtual so a subclass can return other values than the stored list. After the base
        /// _layoutContent runs, the stored list is null.
        /// </summary>
        public virtual List<double> _getXs()
        {
            return _xs;
        }

        public void _setXs(List<double> xs)
        {
            _xs = xs;
        }

        public virtual List<double> _getYs()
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
        /// Overwrites any id already cached here, so from then on this point reports the same _id
        /// as the source.
        /// </summary>
        public void cloneId(IPointView source)
        {
            this._cachedId = source._id();
        }
        #region queryInterface
        /// <summary>
        /// Returns null until queryInterface("modelProxy") has created the proxy.
        /// </summary>
        public IModelProxy _modelProxy()
        {
            return _pointModelProxy;
        }

        #endregion

        #region _getAttachmentAgentManager
        public virtual _AttachmentAgentManager _getAttachmentAgentManager()
        {
            return null;
        }
        #endregion

        #region _dataLabel

        /// <summary>
        /// A null result is not kept, so each call tries again while no content can be built.
        /// </summary>
        public IDataLabelContent _dataLabel()
        {
            return _dataLabelContent ??= _createDataLabelContent();
        }

        /// <summary>
        /// The text comes from a custom text template or from the plot's text encodings. Content is
        /// produced only when a subclass returns a template proxy, because the base
        /// _getDataLabelTemplateProxy returns null. The evaluated string is split by _toLines, and
        /// a result with no lines gives null.
        /// </summary>
        protected IDataLabelContent _createDataLabelContent()
        {
            List<IAggregateContentEncodingDefinition> contentEncodingDefinitions = this._getPlotDefinition()._getEncodingsDefinition()._textEncodingDefinitions;
            var template = _getDataLabelTemplate(contentEncodingDefinitions);
            if (template == null || template == "")
            {
                return null;
            }

            // The proxy supplies the values that the template refers to during evaluation.
            ITemplateProxy templateProxy = this._getDataLabelTemplateProxy(contentEncodingDefinitions);
            if (templateProxy != null)
            {
                string valueString;
                List<string> lines = null;

                if (lines == null)
                {
                    // Parses the template, then evaluates it with the plot's configured plugin
                    // list and its plugin collection.
                    _TemplateSyntaxEngine templateSyntaxEngine = _TemplateSyntaxEngine._defaultSyntaxEngine();
                    ITemplateSyntaxExpression templateSyntaxExpression = templateSyntaxEngine.parse(template);
                    List<IConfigPluginOption> plugins = this._getPlotDefinition()._plotConfigOption.plugins;

                    PluginCollection pluginCollection = this._getPlotDefinition()._pluginCollection;

                    valueString = templateSyntaxEngine.evaluate(templateSyntaxExpression, templateProxy, plugins, pluginCollection);
                    lines = _toLines(valueString);
                }
                if (lines != null && lines.Count > 0)
                {
                    return new _DataLabelContent(lines, this);
                }
            }

            return null;
        }

        protected virtual ITemplateProxy _getDataLabelTemplateProxy(List<IAggregateContentEncodingDefinition> contentEncodingDefinitions)
        {
            return null;
        }

        /// <summary>
        /// A custom template from the text option takes precedence over the generated one, but both
        /// need a non-null encoding list. With a null list the result is null even when a custom
        /// template exists. With an empty list and no custom template the result is also null.
        /// </summary>
        protected string _getDataLabelTemplate(List<IAggregateContentEncodingDefinition> contentEncodingDefinitions)
        {
            if (contentEncodingDefinitions != null)
            {
                if (this._getCustomDataLabelTemplate() != null)
                {
                    return this._getCustomDataLabelTemplate();
                }
                else if (contentEncodingDefinitions.Count > 0)
                {
                    return this._getDefaultDataLabelTemplate(contentEncodingDefinitions);
                }
            }

            return null;
        }

        protected string _getCustomDataLabelTemplate()
        {
            var textOption = _getTextOption();
            if (textOption != null
                && textOption.template != null)
            {
                return textOption.template;
            }
            return null;
        }

        protected virtual string _getDefaultDataLabelTemplate(List<IAggregateContentEncodingDefinition> contentEncodingDefinitions)
        {
            // Joins one value section per distinct field, with no separator and without field
            // names. The tooltip variant adds the names.
            return _getTemplatesFromContentEncodingDefinitions(contentEncodingDefinitions).join("");
        }

        /// <remarks>
        /// If exist field encoding name, don't get template end of name and format expression('|x').
        /// </remarks>
        protected List<string> _getTemplatesFromContentEncodingDefinitions(
            List<IAggregateContentEncodingDefinition> contentEncodingDefinitions,
            List<string> existFieldEncodingNames = null,
            bool withName = false)
        {
            List<string> templates = new();

            if (existFieldEncodingNames == null)
            {
                existFieldEncodingNames = new List<string>();
            }

            // Each field is keyed by its alias when one is set, otherwise by its encoding name.
            // Only the first encoding for a key adds a section, and later ones with the same key
            // are skipped. For example, two encodings both keyed Sales produce one section that
            // uses the first encoding's format.
            foreach (IAggregateContentEncodingDefinition contentEncoding in contentEncodingDefinitions)
            {
                string alias = contentEncoding._getAlias();
                string encodingName = contentEncoding._getFieldDefinition()._getDataField()._getEncodingName();
                string field = alias != null ? alias : encodingName;
                if (!existFieldEncodingNames.some(name => name == field))
                {
                    string format = contentEncoding._getFieldDefinition()._format;
                    templates.push(_EscapedCharacterStringUtility.getTemplateValueSection(field, format, withName));
                    // The key is pushed onto the list the caller passed in. A caller that supplies
                    // existFieldEncodingNames therefore sees the list grow and can reuse it to
                    // skip those fields in a later call.
                    existFieldEncodingNames.push(field);
                }
            }
            return templates;
        }

        /// <summary>
        /// Acts as both getter and setter. A non-null instance replaces the stored view, and null
        /// only reads it, so this method cannot clear the stored view.
        /// </summary>
        public IDataLabelView _dataLabelView(IDataLabelView instance = null)
        {
            if (instance != null)
            {
                _labelView = instance;
            }
            return _labelView;
        }

        #endregion

        #region _dataPointStyleOption

        /// <summary>
        /// Returns the per-point model only after it has changed. An untouched model created by the
        /// style getter therefore takes no part in merging.
        /// </summary>
        public IDataPointStyleOption _internalStyle()
        {
            if (_dataPointStyleOption != null && _dataPointStyleOption._isChanged())
            {
                return _dataPointStyleOption;
            }
            return null;
        }

        public ISelectionStyleOption _internalSelectedStyle()
        {
            if (_dataPointSelectionStyleOption != null && _dataPointSelectionStyleOption._isChanged())
            {
                return _dataPointSelectionStyleOption;
            }
            return null;
        }

        public ISelectionStyleOption _internalUnselectedStyle()
        {
            if (_dataPointUnselectedStyleOption != null && _dataPointUnselectedStyleOption._isChanged())
            {
                return _dataPointUnselectedStyleOption;
            }
            return null;
        }

        /// <summary>
        /// Copies the external style onto the given style with _StyleUtility._applyAllStyle.
        /// </summary>
        protected virtual void _applyDataPointExternalStyle(IStyle style)
        {
            _StyleUtility._applyAllStyle(style, this._externalStyle);
        }

        #endregion

        #region calculate style

        /// <summary>
        /// Chooses one of six builder methods from three inputs: hover, whether the plot area has
        /// any selection, and this point's own selection. For example, a hovered point that is not
        /// selected while another point is selected gets _buildUnselectedHoverPointStyle. When
        /// nothing is selected anywhere, only hover matters. The context's API selected style is
        /// passed only on the two selected paths.
        /// </summary>
        public virtual IStyle _calculateStyle(IRenderContext context)
        {
            var styleBuilder = this._getStyleBuilder();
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

        #endregion

        #region tooltipContent

        /// <summary>
        /// Null when the template yields no text or an empty string. The style is built in either
        /// case.
        /// </summary>
        public ITooltipContent _tooltipContent()
        {
            var textContent = _createTooltipTextContent();
            var style = _tooltipStyle();
            if (textContent != null && textContent.Length > 0)
            {
                return new _TextTooltipContent(textContent, style);
            }
            return null;
        }

        /// <summary>
        /// Works like the data label content, but it uses the tooltip encodings and returns the
        /// evaluated text as one string. With a null template proxy, which is the base default, the
        /// result is null.
        /// </summary>
        protected string _createTooltipTextContent()
        {
            var contentEncodingDefinitions = this._getPlotDefinition()!._getEncodingsDefinition()._tooltipEncodingDefinitions;
            var template = this._getTooltipTemplate(contentEncodingDefinitions);
            if (template == null || template == "")
            {
                return null;
            }

            var templateProxy = this._getTooltipTemplateProxy(contentEncodingDefinitions);
            if (templateProxy != null)
            {
                var templateSyntaxEngine = _TemplateSyntaxEngine._defaultSyntaxEngine();
                var templateSyntaxExpression = templateSyntaxEngine.parse(template);
                List<IConfigPluginOption> plugins = this._getPlotDefinition()!._plotConfigOption.plugins;

                PluginCollection pluginCollection = this._getPlotDefinition()!._pluginCollection;

                return templateSyntaxEngine.evaluate(templateSyntaxExpression, templateProxy, plugins, pluginCollection);
            }
            return null;
        }

        protected virtual ITemplateProxy _getTooltipTemplateProxy(List<IAggregateContentEncodingDefinition> contentEncodingDefinitions)
        {
            return null;
        }

        /// <summary>
        /// If user custom presenter content 'template' to plotConfigOption.tooltip optional,
        /// use it.
        /// Else get tooltip template from contentEncodingDefinitions.
        /// </summary>
        /// <returns>The tooltip template.</returns>
        protected string _getTooltipTemplate(List<IAggregateContentEncodingDefinition> contentEncodingDefinitions)
        {
            if (contentEncodingDefinitions != null)
            {
                if (this._getCustomTooltipTemplate() != null)
                {
                    return this._getCustomTooltipTemplate();
                }
                else if (contentEncodingDefinitions.Count > 0)
                {
                    return this._getDefaultTooltipTemplate(contentEncodingDefinitions);
                }
            }
            return null;
        }

        /// <summary>
        /// A tooltip template applies only when the option has no scope or has the point or shape
        /// scope. With any other scope, the generated template is used instead.
        /// </summary>
        protected virtual string _getCustomTooltipTemplate()
        {
            var plotConfigTooltipOption = _getTooltipOption();
            if (plotConfigTooltipOption != null
                && (plotConfigTooltipOption.scope == null
                || plotConfigTooltipOption.scope == InteractiveScope.point
                || plotConfigTooltipOption.scope == InteractiveScope.shape)
                && plotConfigTooltipOption.template != null)
            {
                return plotConfigTooltipOption.template;
            }
            return null;
        }

        /// <summary>
        /// Works like the data label default, but each section carries its field name.
        /// </summary>
        protected virtual string _getDefaultTooltipTemplate(List<IAggregateContentEncodingDefinition> contentEncodingDefinitions)
        {
            return _getTemplatesFromContentEncodingDefinitions(contentEncodingDefinitions,
            withName: true).join("");
        }

        #endregion

        #region _tooltipStyle

        /// <summary>
        /// Starts from _cloneOf applied to the default text style, then layers settings in this
        /// order: the config option's fill and line, its text style, the tooltip's fill and line,
        /// the plot config text style and, last, the tooltip text style.
        /// </summary>
        protected IStyle _tooltipStyle()
        {
            var textStyle = _StyleCloneMaker._styleCloneMaker._cloneOf(_ViewUtility._defaultTextStyle());
            var plotDefinition = this._getPlotDefinition();
            var configOption = plotDefinition!._getDvConfigOption()!;
            _OptionUtility._applyFillStyleFromStyleOption(textStyle, configOption.style);
            _OptionUtility._applyLineStyleFromStyleOption(textStyle, configOption.style);
            _OptionUtility._applyTextStyleOption(textStyle, configOption.textStyle);

            // The base _getTooltipOption ensures style and textStyle are set, so the reads below
            // have objects to apply.
            var tooltipOption = _getTooltipOption();
            _OptionUtility._applyFillStyleFromStyleOption(textStyle, tooltipOption.style);
            _OptionUtility._applyLineStyleFromStyleOption(textStyle, tooltipOption.style);

            _OptionUtility._applyTextStyleOption(textStyle, this._getPlotDefinition()!._plotConfigOption.textStyle);

            _OptionUtility._applyTextStyleOption(textStyle, tooltipOption.textStyle);

            return textStyle;
        }

        #endregion

        /// <summary>
        /// Delegates to _contains, which in the base class accepts every position.
        /// </summary>
        public bool contains(IPoint point)
        {
            return _contains(point.x, point.y);
        }

        /// <summary>
        /// Returns null when the plot definition has no point layout list definition.
        /// </summary>
        private _PointLayoutListView _createPointLayoutListView()
        {
            var layoutList = this._getPlotDefinition()!._pointLayoutListDefinition;
            if (layoutList != null)
            {
                return new _PointLayoutListView(this, layoutList);
            }
            return null;
        }

        /// <summary>
        /// The base returns null, which makes _layout skip the point layout list.
        /// </summary>
        protected virtual IRectangle _pointsRect()
        {
            return null;
        }

        public IPointLayoutListView _pointLayoutListView()
        {
            return this._layoutListView;
        }

        /// <summary>
        /// The base sets both coordinate lists to null. After layout, _getXs and _getYs therefore
        /// return null unless an override assigns new lists.
        /// </summary>
        protected virtual void _layoutContent(IRender render, IRenderContext context)
        {
            _xs = null!;
            _ys = null!;
        }

        protected override void _renderChildren(IRender render, IRenderContext context)
        {
            if (this._layoutListView != null)
            {
                this._layoutListView._render(render, context);
            }
        }

        public virtual IDataLabelView _createDataLabelView(IPlotConfigTextOption option)
        {
            return null;
        }

        /// <summary>
        /// Looks first at the changed per-point style, then at the plot config style, and finally
        /// falls back to 5. For example, a rule that sets symbolSize to 8 on this point gives 8
        /// even when the plot style has 10.
        /// </summary>
        public virtual double _getStyleSymbolSize()
        {
            var dataPointStyleOption = this._internalStyle();
            if (dataPointStyleOption != null && dataPointStyleOption.symbolSize != null)
            {
                return dataPointStyleOption.symbolSize!.Value;
            }

            dataPointStyleOption = this._getPlotDefinition()!._plotConfigOption!.style;
            if (dataPointStyleOption != null && dataPointStyleOption.symbolSize != null)
            {
                return dataPointStyleOption.symbolSize.Value;
            }

            return 5;
        }

        /// <summary>
        /// Uses the same lookup order as the size, but treats an empty shape as missing and falls
        /// back to null.
        /// </summary>
        public virtual string _getStyleSymbolShape()
        {
            var dataPointStyleOption = this._internalStyle();
            if (dataPointStyleOption != null
                && dataPointStyleOption.symbolShape != null
                && dataPointStyleOption.symbolShape != "")
            {
                return dataPointStyleOption.symbolShape;
            }

            dataPointStyleOption = this._getPlotDefinition()!._plotConfigOption!.style;
            if (dataPointStyleOption != null
                && dataPointStyleOption.symbolShape != null
                && dataPointStyleOption.symbolShape != "")
            {
                return dataPointStyleOption.symbolShape;
            }

            return null;
        }

        /// <summary>
        /// Built once by _buildDataPointStyleOption and reused afterwards.
        /// </summary>
        public IDataPointStyleOption _getDataPointStyleOption()
        {
            return _mergedDataPointStyleOption ??= _buildDataPointStyleOption();
        }

        public ISelectionStyleOption _getSelectedStyleOption()
        {
            return _mergedSelectedStyleOption ??= _buildSelectedStyleOption();
        }

        public ISelectionStyleOption _getUnselectedStyleOption()
        {
            return _mergedUnselectedStyleOption ??= _buildUnselectedStyleOption();
        }

        /// <summary>
        /// When both the plot view option and the changed per-point option exist, both are merged
        /// into a new object, the per-point one second. When only one exists, that object is
        /// returned directly. When neither exists, the result is null.
        /// </summary>
        protected virtual IDataPointStyleOption _buildDataPointStyleOption()
        {
            var dataPointOption = this._getPlotView()._getDataPointStyleOption();
            var pointOption = this._internalStyle();
            if (dataPointOption != null && pointOption != null)
            {
                var option = new _DataPointStyleOption();
                _DataPointStyleOptionExtension._mergeDataPointStyleOption(option, dataPointOption);
                _DataPointStyleOptionExtension._mergeDataPointStyleOption(option, pointOption);
                return option;
            }
            if (dataPointOption != null)
            {
                return dataPointOption;
            }
            if (pointOption != null)
            {
                return pointOption;
            }
            return null;
        }

        /// <summary>
        /// Follows the same two-source rule as _buildDataPointStyleOption, applied to the selected
        /// style.
        /// </summary>
        protected ISelectionStyleOption _buildSelectedStyleOption()
        {
            var dataPointOption = this._getPlotView()._getSelectedStyleOption();
            var pointOption = this._internalSelectedStyle();
            if (dataPointOption != null && pointOption != null)
            {
                var option = new _SelectionStyleOption();
                _DataPointStyleOptionExtension._mergeSelectionStyleOption(option, dataPointOption);
                _DataPointStyleOptionExtension._mergeSelectionStyleOption(option, pointOption);
                return option;
            }
            if (dataPointOption != null)
            {
                return dataPointOption;
            }
            if (pointOption != null)
            {
                return pointOption;
            }
            return null;
        }

        protected ISelectionStyleOption _buildUnselectedStyleOption()
        {
            var dataPointOption = this._getPlotView()._getUnselectedStyleOption();
            var pointOption = this._internalUnselectedStyle();
            if (dataPointOption != null && pointOption != null)
            {
                var option = new _SelectionStyleOption();
                _DataPointStyleOptionExtension._mergeSelectionStyleOption(option, dataPointOption);
                _DataPointStyleOptionExtension._mergeSelectionStyleOption(option, pointOption);
                return option;
            }
            if (dataPointOption != null)
            {
                return dataPointOption;
            }
            if (pointOption != null)
            {
                return pointOption;
            }
            return null;
        }

        /// <summary>
        /// Delegates to the style builder, which is created on first use.
        /// </summary>
        public IColor _getPointColor()
        {
            return _getStyleBuilder()._buildColor(this);
        }

        /// <summary>
        /// Splits the text on the newline character and rebuilds each line from the values that
        /// _StringObject._parse returns for it, so "a\nb" gives two entries. Null input gives null.
        /// </summary>
        public List<string> _toLines(string str)
        {
            if (str != null)
            {
                int j = 0;
                List<string> lines = new();
                const string lineBreak = "\n";
                lines = str.split(lineBreak);

                for (; j < lines.Count; j += 1)
                {
                    List<IStringObject> stringObjects = _StringObject._parse(lines[j]);

                    var tempStr = "";
                    foreach (var stringObj in stringObjects)
                    {
                        tempStr += stringObj.value;
                    }
                    lines[j] = tempStr;
                }

                return lines;
            }
            return null;
        }

        /// <summary>
        /// Returns this point when the position lies inside it and tooltip content exists,
        /// otherwise null. The tooltip content is rebuilt on each call.
        /// </summary>
        public IShowTooltipModel queryRelatedTooltipViewModel(double x, double y)
        {
            if (this._contains(x, y))
            {
                if (this._tooltipContent() != null)
                {
                    return this;
                }
            }
            return null;
        }

        #region IPointModel Members

        public virtual ElementType type
        {
            get
            {
                return ElementType.SeriesPoint;
            }
        }

        /// <summary>
        /// Converted from the raw data record on every read.
        /// </summary>
        public IPointDataModel data
        {
            get
            {
                return _DataModelUtility._toPointDataModel(this._data);
            }
        }

        /// <summary>
        /// An empty list when there is no data, otherwise the items of the data slices.
        /// </summary>
        [Obsolete("The \"items\" has been deprecated.")]
        public List<object> items
        {
            get
            {
                if (this._data == null)
                {
                    return new List<object>();
                }
                return _data._dataSlices._getItems();
            }
        }

        [Obsolete("The \"item\" has been deprecated.")]
        public Dictionary<string, DataValueType> item
        {
            get
            {
                return (_data == null) ? null : _data._item();
            }
        }

        public Dictionary<string, DataValueType> getItem1()
        {
            return (_data == null) ? null : _data._item();
        }

        public IPlotModel plot
        {
            get
            {
                return _ViewModelUtility._toPlotModel(this._getPlotView());
            }
        }

        /// <summary>
        /// Walks every plot area view of the visualization view, every layout view in each, and
        /// every plot view found there. Plot views whose model conversion gives null are skipped,
        /// and the list is rebuilt on each read.
        /// </summary>
        public List<IPlotModel> plots
        {
            get
            {
                var models = new List<IPlotModel>();
                foreach (var plotAreaView in this._getPlotView()._getLayoutView()._getPlotAreaView()._getDvView()._getPlotAreaViews())
                {
                    foreach (var layoutView in plotAreaView._getLayoutViews())
                    {
                        var plotViews = layoutView._findAllPlotViews();
                        foreach (var plotView in plotViews)
                        {
                            var model = _ViewModelUtility._toPlotModel(plotView);
                            if (model != null)
                            {
                                models.push(model);
                            }
                        }
                    }
                }
                return models;
            }
        }

        public IPlotAreaModel plotArea
        {
            get
            {
                return _ViewModelUtility._toPlotAreaModel(this._getPlotView()._getLayoutView()._getPlotAreaView());
            }
        }

        /// <summary>
        /// Null unless the stored label view also implements IDataLabelModel.
        /// </summary>
        public virtual IDataLabelModel dataLabel
        {
            get
            {
                var v = this._dataLabelView(null);
                if (v != null && v is IDataLabelModel)
                {
                    return v as IDataLabelModel;
                }
                return null;
            }
        }

        /// <summary>
        /// Creates the per-point style model on first read, seeded from the plot config style.
        /// Conditional formatting writes into this object through _getRuleActionObject.
        /// </summary>
        public IDataPointStyleOption style
        {
            get
            {
                if (this._dataPointStyleOption == null)
                {
                    this._dataPointStyleOption = this._createStyleModel();
                }
                return this._dataPointStyleOption;
            }
        }

        protected virtual _DataPointStyleOptionModel _createStyleModel()
        {
            return new _DataPointStyleOptionModel(this._getPlotDefinition()._plotConfigOption.style);
        }

        /// <summary>
        /// On first read, seeded from the visualization config's selected style and then merged
        /// with the plot config's selected style. It is built once.
        /// </summary>
        public ISelectionStyleOption selectedStyle
        {
            get
            {
                if (this._dataPointSelectionStyleOption == null)
                {
                    var result = new _DataPointSelectionStyleOptionModel(this._getPlotDefinition()._getDvConfigOption().selectedStyle);
                    _DataPointStyleOptionExtension._mergeToInternalSelectionStyleOption(result, this._getPlotDefinition()._plotConfigOption.selectedStyle);
                    this._dataPointSelectionStyleOption = result;
                }
                return this._dataPointSelectionStyleOption;
            }
        }

        /// <summary>
        /// Follows the same construction as selectedStyle, using the unselected styles.
        /// </summary>
        public ISelectionStyleOption unselectedStyle
        {
            get
            {
                if (this._dataPointUnselectedStyleOption == null)
                {
                    var result = new _DataPointSelectionStyleOptionModel(this._getPlotDefinition()._getDvConfigOption().unselectedStyle);
                    _DataPointStyleOptionExtension._mergeToInternalSelectionStyleOption(result, this._getPlotDefinition()._plotConfigOption.unselectedStyle);
                    this._dataPointUnselectedStyleOption = result;
                }
                return this._dataPointUnselectedStyleOption;
            }
        }

        public IDataLabelOption text
        {
            get
            {
                return this._getTextOption();
            }
        }

        public IPlotConfigTooltipOption tooltip
        {
            get
            {
                return this._getTooltipOption();
            }
        }

        /// <summary>
        /// A list holding exactly one element, the current _shape().
        /// </summary>
        public List<IShape> shapes
        {
            get
            {
                return new List<IShape> { this._shape() };
            }
        }

        #endregion

        /// <summary>
        /// "modelProxy" returns the proxy, which is created on first request and stored for
        /// _modelProxy. Any other name returns this view itself.
        /// </summary>
        public override IQueryInterface queryInterface(string name)
        {
            switch (name)
            {
                case "modelProxy":
                    if (this._pointModelProxy == null)
                    {
                        this._pointModelProxy = new _ModelProxy(this);
                    }
                    return this._pointModelProxy;
                default:
                    return this;
            }
        }

        /// <summary>
        /// Built once from the definition's _cloneOfDataLabelOption. Missing style, format and text
        /// style are filled with empty objects, so rule action paths under text reach an object
        /// instead of null.
        /// </summary>
        public virtual IDataLabelOption _getTextOption()
        {
            if (this._mergedDataLabelOption == null)
            {
                var option = _getDataLabelDefinition()._cloneOfDataLabelOption();
                if (option.style == null)
                {
                    option.style = new _StyleOption();
                }
                if (option.format == null)
                {
                    option.format = new _FormatOption();
                }
                if (option.textStyle == null)
                {
                    option.textStyle = new _TextStyleOption();
                }
                this._mergedDataLabelOption = option;
            }
            return this._mergedDataLabelOption;
        }

        /// <summary>
        /// Built once from _cloneOf of the plot view's tooltip option, or from a new empty option
        /// when the plot view has none. Style and textStyle are then ensured to exist before the
        /// result is cached in ___tooltipOption.
        /// </summary>
        public virtual IPlotConfigTooltipOption _getTooltipOption()
        {
            if (___tooltipOption == null)
            {
                var option = this._getPlotView()._dataPointTooltipOption();
                this.___tooltipOption = option != null ? _PlotConfigTooltipOptionCloneMarker._plotConfigTooltipOptionCloneMarker._cloneOf(option) : new _PlotConfigTooltipOption();
                if (___tooltipOption.style == null)
                {
                    ___tooltipOption.style = new _StyleOption();
                }
                if (___tooltipOption.textStyle == null)
                {
                    ___tooltipOption.textStyle = new _TextStyleOption();
                }
            }
            return ___tooltipOption;
        }

        /// <summary>
        /// Runs _layoutContent, then _pointsRect, then lays out the point layout list inside that
        /// rectangle. The list is skipped when either the list or the rectangle is null.
        /// </summary>
        public void _layout(IRender render, IRenderContext context)
        {
            this._layoutContent(render, context);
            IRectangle pointsRect = this._pointsRect();
            if (this._layoutListView != null)
            {
                if (pointsRect != null)
                {
                    this._layoutListView._layout(render, pointsRect, context);
                }
            }
        }

        /// <summary>
        /// With no data, or with data whose _filtered flag is true, the legend flag decides. With
        /// data whose _filtered flag is false, the result is true. _isVisible hides the point when
        /// this returns false.
        /// </summary>
        public virtual bool _isFiltered()
        {
            return _data == null
            ? _getLegendFiltered()
            : _data._filtered
            ? _getLegendFiltered()
            : true;
        }

        public bool _isEmptyModel()
        {
            return this._data == null;
        }

        /// <summary>
        /// Null when there is no data or no aggregate is given.
        /// </summary>
        public DataValueType _getAggregateValue(IDataFieldDefinition dataFieldDefinition, Aggregate? aggregate)
        {
            return (_data != null && aggregate != null)
              ? _data._getAggregateValue(dataFieldDefinition, aggregate!.Value)
              : null;
        }


        /// <summary>
        /// Null when there is no data.
        /// </summary>
        public IDataSlices _getDataSlices()
        {
            return _data == null ? null : _data._dataSlices;
        }

        /// <summary>
        /// Returns -1 when there is no data.
        /// </summary>
        public double _getDataIndex()
        {
            return _data == null ? -1 : _data._dataIndex;
        }

        public bool _isHover()
        {
            return _hover;
        }

        /// <summary>
        /// The hook runs only on an actual change, and the base hook does nothing.
        /// </summary>
        public void _updateHover(bool value)
        {
            if (_hover != value)
            {
                _hover = value;
                _onHoverChanged();
            }
        }

        /// <summary>
        /// Built by the subclass on first request and kept until _afterShapeChanged clears it.
        /// </summary>
        public virtual List<IPoint> _getAdornerLocations()
        {
            return _adornerLocations ??= _createAdornerLocations();
        }

        /// <summary>
        /// The subclass supplies the shape, used by the shapes property, together with the style
        /// builder and the adorner locations, both of which are created on demand.
        /// </summary>
        public abstract IShape _shape();
        protected abstract TStyleBuilder _createStyleBuilder();
        protected abstract List<IPoint> _createAdornerLocations();

        public bool _isSelected()
        {
            return _selected;
        }

        /// <summary>
        /// The hook runs only on an actual change. The selected setter and the rule action
        /// "selected" both come through here.
        /// </summary>
        public void _updateSelected(bool value)
        {
            if (_selected != value)
            {
                _selected = value;
                _onSelectedChanged();
            }
        }

        /// <summary>
        /// The plot view's id followed by _createIdentityContent, which subclasses may override.
        /// The value is cached at the first call.
        /// </summary>
        public string _id()
        {
            return this._cachedId ??=
            this._getPlotView()._id() + _createIdentityContent();
        }

        /// <summary>
        /// Passes this point to the rule's _evaluate.
        /// </summary>
        public void _applyConditionFormattingRule(IConditionalFormattingRule rule)
        {
            rule._evaluate(this);
        }

        public virtual void _afterApplyConditionFormattingRules()
        {
        }

        /// <summary>
        /// A one-part name sets a point property through _setRuleActionValue. A longer name starts
        /// at the object that _getRuleActionObject returns for its first part, descends through
        /// every middle part, and sets the last part with _Utility._setPropertyValue. For example,
        /// the parts style and fill set fill on the per-point style model.
        /// </summary>
        public void _setRuleActionPropertyValue(string ruleActionPropertyName, object ruleActionPropertyValue)
        {
            if (_Utility._isNullOrEmptyString(ruleActionPropertyName))
            {
                return;
            }
            var pathArr = _EscapedCharacterStringUtility.slicePathArray(ruleActionPropertyName);
            if (pathArr.Count == 1)
            {
                var pointPropertyName = pathArr[0];
                this._setRuleActionValue(pointPropertyName, ruleActionPropertyValue);
                return;
            }
            var ruleActionObject = this._getRuleActionObject(pathArr[0]);
            var actionPath = pathArr.slice(1);
            // The loop stops one part before the last. If an object reached on the way implements
            // the property accessor interface, the whole path after the first part, joined with
            // dots, is handed to it and this method ends. A null step ends the method silently.
            // With exactly two parts the loop body never runs, so the accessor check is skipped.
            for (var i = 0; i < actionPath.Count - 1; i++)
            {
                var key = actionPath[i];
                if (ruleActionObject is ISupportConditionalFormattingRuleActionPropertyAccessor)
                {
                    (ruleActionObject as ISupportConditionalFormattingRuleActionPropertyAccessor)
                        ._setRuleActionPropertyValue(actionPath.join("."), ruleActionPropertyValue);
                    return;
                }
                ruleActionObject = _RuleActionUtility._getValueFromPath(ruleActionObject, key);
                if (ruleActionObject == null)
                {
                    return;
                }
            }
            if (ruleActionObject != null)
            {
                _Utility._setPropertyValue(ruleActionObject, actionPath[actionPath.Count - 1], ruleActionPropertyValue);
            }
        }

        /// <summary>
        /// Only additionalKind, selected and hover are recognised, and other names are ignored.
        /// Values are converted with the _Utility helpers, and a null additionalKind stays null.
        /// </summary>
        protected virtual void _setRuleActionValue(string pointPropertyName, object value)
        {
            if (pointPropertyName == "additionalKind")
            {
                additionalKind = value == null
                  ? null
                  : _Utility._anyObjectToString(value);
            }
            else if (pointPropertyName == "selected")
            {
                selected = _Utility._anyObjectToBoolean(value);
            }
            else if (pointPropertyName == "hover")
            {
                hover = _Utility._anyObjectToBoolean(value);
            }
        }

        /// <summary>
        /// Maps a first path part to the object that rule actions edit. Reading style,
        /// selectedStyle or unselectedStyle creates the per-point model if it does not exist yet.
        /// Unknown names give null.
        /// </summary>
        protected object _getRuleActionObject(string pointPropertyName)
        {
            switch (pointPropertyName)
            {
                case "style":
                    return this.style;
                case "selectedStyle":
                    return this.selectedStyle;
                case "unselectedStyle":
                    return this.unselectedStyle;
                case "text":
                    return this.text;
                case "tooltip":
                    return this.tooltip;
                case "dataLabel":
                    return this.dataLabel;
                default:
                    return null;
            }
        }


        #region ISupportLegendColorView

        /// <summary>
        /// Returns the same field as _getLegendColor.
        /// </summary>
        public IColor color
        {
            get
            {
                return _legendColor;
            }
        }

        public IColor _getLegendColor()
        {
            return _legendColor;
        }

        public void _setLegendColor(IColor color)
        {
            _legendColor = color;
        }

        #endregion

        #region ISupportLegendShapeView

        public string _getLegendShape()
        {
            return _legendShape;
        }

        public void _setLegendShape(string shape)
        {
            _legendShape = shape;
        }

        #endregion

        #region ISupportLegendSizeView

        public double? _getLegendSize()
        {
            return _legendSize;
        }

        /// <summary>
        /// Null clears the size. The value is stored without checks.
        /// </summary>
        public void _setLegendSize(double? size)
        {
            _legendSize = size;
        }

        #endregion

        #region ISupportLegendBackgroundColorView

        public IColor _getLegendBackgroundColor()
        {
            return _legendBackgroundColor;
        }

        public void _setLegendBackgroundColor(IColor color)
        {
            _legendBackgroundColor = color;
        }

        #endregion

        #region ISupportLegendLightnessView

        public double? _getLegendLightness()
        {
            return _legendLightness;
        }

        public void _setLegendLightness(double? lightness)
        {
            _legendLightness = lightness;
        }

        #endregion

        #region _hitTest

        public virtual IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            return null;
        }

        /// <summary>
        /// Checks the filter, then the base visibility, then the animation flag. Any false result
        /// hides the point.
        /// </summary>
        public override bool _isVisible()
        {
            if (this._isFiltered() == false)
            {
                return false;
            }

            if (base._isVisible() == false)
            {
                return false;
            }

            return this._animationVisible;
        }

        #endregion


        #region IModelPointModel Selected,Hover Changed

        /// <summary>
        /// Reads and writes go to the data record. Without data, the getter gives null and the
        /// setter does nothing.
        /// </summary>
        public string additionalKind
        {
            get
            {
                if (this._data == null)
                {
                    return null;
                }
                return _data.additionalKind;
            }
            set
            {
                if (this._data == null)
                {
                    return;
                }
                _data.additionalKind = value!;
            }
        }

        /// <summary>
        /// The setter goes through _updateSelected, so the change hook runs only on an actual
        /// change.
        /// </summary>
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


        #endregion

        #region IModel

        /// <summary>
        /// The public model form of _isVisible.
        /// </summary>
        public bool isVisible()
        {
            return this._isVisible();
        }

        #endregion

        public abstract IViewModel parent { get; }

        /// <summary>
        /// Almost every lookup in this class goes through this method, including the one made
        /// during construction.
        /// </summary>
        public abstract IPlotView _getPlotView();

        /// <summary>
        /// The base treats every position as inside the point. An override limits which positions
        /// count, and that affects both contains and queryRelatedTooltipViewModel.
        /// </summary>
        public virtual bool _contains(double x, double y)
        {
            return true;
        }
    }
}
