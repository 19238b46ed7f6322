/*
 * Base view for one data point in a plot. It holds the point's data, its hover, selection and
 * legend state, and its lazily built style, label and tooltip options, and exposes them to
 * rendering and to a public model (data, style, selectedStyle, text, tooltip). Rendering calls
 * _calculateStyle, which picks one of six style-builder calls from hover and selection state, and
 * _layout, which runs the subclass's content layout before the optional point layout list view.
 * Data labels and tooltips follow one pipeline: template, then subclass proxy, then syntax-engine
 * evaluation with plugins. Conditional formatting rules write into the same style and option
 * objects that the style merges read later.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Subclasses supply the shape, parent, plot view, adorner locations and template proxies; the
    /// rest of a point's behaviour is built on those members here.
    /// </summary>
    public abstract class _BasePointView<TOwnerView, TDataModel> : _BaseView<TOwnerView>, IPointView, IShowTooltipModel
                                                                          , IHoverView, IAdornerSelectingView, ISelectingView, IIdentityView, ISupportConditionalFormattingRuleView, ISupportLegendColorView, ISupportLegendShapeView, ISupportLegendSizeView, ISupportLegendLightnessView, ISupportLegendBackgroundColorView, ISupportConditionalFormattingRuleActionPropertyAccessor, IAnimationView, IPointModel
        where TOwnerView : IView
        where TDataModel : IPointData
    {
        /// <summary>
        /// The point's data model. It may be null, and members that read it (items, item,
        /// additionalKind, _getDataIndex, _getDataSlices, _isFiltered) check for null first.
        /// </summary>
        protected readonly TDataModel _data;
        /// <summary>
        /// Cached identity string, filled on first _id() call or copied from another view by
        /// cloneId.
        /// </summary>
        private string _idField;
        /// <summary>
        /// Builds every point style and the point color. The constructor replaces a null argument
        /// with a default _PointStyleBuilder, so this field is not null after construction.
        /// </summary>
        protected IPointStyleBuilder _pointStyleBuilder;
        /// <summary>
        /// Caches for the merged style options. A null result is rebuilt on each call to the
        /// matching getter, and a non-null result is reused.
        /// </summary>
        private IDataPointStyleOption _dataPointStyleOption;
        private ISelectionStyleOption _selectedStyleOption;
        private ISelectionStyleOption _unselectedStyleOption;
        /// <summary>
        /// Set through _dataLabelView(instance) and read by the dataLabel property.
        /// </summary>
        private IDataLabelView _dataLabelViewField;
        /// <summary>
        /// Created on the first "tooltip" interface query that finds data present, then reused.
        /// </summary>
        private ITooltipInfo _tooltipInfo;

        /// <summary>
        /// Subclass computes the adorner points; _getAdornerLocations caches the result until
        /// _afterShapeChanged clears it.
        /// </summary>
        protected abstract List<IPoint> _createAdornerLocations();

        public abstract IShape _shape();

        public abstract IViewModel parent { get; }

        public abstract IPlotView _getPlotView();

        /// <summary>
        /// _createLayoutView reaches the abstract _getPlotView through _getDefinition, so a
        /// subclass's _getPlotView must already work while this base constructor runs, before the
        /// subclass constructor body.
        /// </summary>
        public _BasePointView(TOwnerView plotView, TDataModel data, IPointStyleBuilder pointStyleBuilder) : base(plotView)
        {
            // Defaults: visible for animation, unscaled (1), no external style, not floated.
            _animationVisible = true;
            _scale = 1d;
            _externalStyle = null;
            _floated = false;

            _data = data;
            // Falls back to the default builder so _calculateStyle and _getPointColor can call the
            // builder without a null check.
            _pointStyleBuilder = pointStyleBuilder != null ? pointStyleBuilder : new _PointStyleBuilder<IPointView>();
            _textOptionField = null;
            // Is null when the plot definition has no point layout list definition; _layout and
            // _renderChildren skip the layout view in that case.
            _layoutView = _createLayoutView();
        }

        private IStyle __externalStyle;
        private double _scaleField;

        /// <summary>
        /// External style copied onto a computed style by _applyDataPointExternalStyle.
        /// </summary>
        public IStyle _externalStyle { get => __externalStyle; set => __externalStyle = value; }
        public double _scale { get => _scaleField; set => _scaleField = value; }

        /// <summary>
        /// Point coordinates set by subclasses or through _setXs/_setYs. The base _layoutContent
        /// sets both lists to null, so readers must handle null after layout.
        /// </summary>
        protected List<double> _xs = new List<double>();
        protected List<double> _ys = new List<double>();

        /// <summary>
        /// Returns the stored list itself, so changes made by a caller are seen by this view.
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

        private bool _floatedField;

        public bool _floated
        {
            get
            {
                return _floatedField;
            }
            set
            {
                _floatedField = value;
            }
        }

        /// <summary>
        /// Called by _updateHover only when the hover flag actually changes; this base body does
        /// nothing.
        /// </summary>
        protected void _onHoverChanged()
        {
        }

        /// <summary>
        /// Called by _updateSelected only when the selected flag actually changes; this base body
        /// does nothing.
        /// </summary>
        protected void _onSelectedChanged()
        {
        }

        /// <summary>
        /// The plot definition always comes from the plot view, so a point has no definition of its
        /// own.
        /// </summary>
        protected IPlotDefinition _getDefinition()
        {
            return _getPlotView()._getDefinition();
        }

        public IPlotDefinition _getPlotDefinition()
        {
            return _getDefinition();
        }

        /// <summary>
        /// Returns the data-label definition the plot view provides for point views; this may be
        /// null.
        /// </summary>
        protected IDataLabelDefinition _getDataLabelDefinition()
        {
            return _getPlotView()._getDataLabelDefinitionForPointView();
        }

        /// <summary>
        /// Returns null when the plot view has no data-label definition.
        /// </summary>
        protected GrapeCity.DataVisualization.Options.IDataLabelOption _getDataLabelOptionFromDataLabelDefinition()
        {
            var dataLabelDefinition = _getDataLabelDefinition();

            if (dataLabelDefinition != null)
            {
                return dataLabelDefinition._getDataLabelOption();
            }

            return null;
        }

        /// <summary>
        /// Copies the source's identity (computing it there if needed), so this view's _id()
        /// returns the same string as the source's.
        /// </summary>
        public void cloneId(IPointView source)
        {
            this._idField = source._id();
        }

        /// <summary>
        /// Suffix added to the plot view's id to form this point's identity; subclasses override it
        /// to tell points apart.
        /// </summary>
        protected virtual string _createIdentityContent()
        {
            return _Utility._hashCode("");
        }

        private bool _animationVisibleField;

        public bool _animationVisible
        {
            get
            {
                return _animationVisibleField;
            }
            set
            {
                _animationVisibleField = value;
            }
        }

        private List<IPoint> _adornerLocationsField;

        /// <summary>
        /// Returns only the cached proxy. It stays null until queryInterface("modelProxy") has
        /// created it.
        /// </summary>
        public IModelProxy _modelProxy()
        {
            return _modelProxyField;
        }

        private IDataLabelContent _dataLabelContentField;
        private IModelProxy _modelProxyField;



        /// <summary>
        /// Base points have no attachment agent manager.
        /// </summary>
        public virtual _AttachmentAgentManager _getAttachmentAgentManager() { return null; }

        /// <summary>
        /// Only a non-null label content is cached. When _createDataLabelContent returns null, the
        /// pipeline runs again on the next call.
        /// </summary>
        public IDataLabelContent _dataLabel()
        {
            if (_dataLabelContentField == null)
            {
                _dataLabelContentField = _createDataLabelContent();
            }
            return _dataLabelContentField;
        }

        /// <summary>
        /// Label pipeline, returning null as soon as a step yields nothing: text encodings, then
        /// template (custom or generated), then subclass proxy, then parse and evaluate with the
        /// plot's plugin options and collection, then split into lines. The base
        /// _getDataLabelTemplateProxy returns null, so a point shows no label unless a subclass
        /// supplies a proxy.
        /// </summary>
        protected IDataLabelContent _createDataLabelContent()
        {
            var contentEncodingDefinitions = _getPlotView()._getDefinition()._getEncodingsDefinition()._textEncodingDefinitions;
            var textTemplate = _getDataLabelTemplate(contentEncodingDefinitions);
            if (textTemplate == null || textTemplate == "") return null;
            var modelProxy = _getDataLabelTemplateProxy(contentEncodingDefinitions);
            if (modelProxy == null) return null;
            var syntaxEngine = _TemplateSyntaxEngine._defaultSyntaxEngine();
            var syntaxExpression = syntaxEngine.parse(textTemplate);
            var pluginOptions = _getDefinition()._plotConfigOption.plugins;
            var pluginCollection = _getDefinition()._pluginCollection;
            var textContent = syntaxEngine.evaluate(syntaxExpression, modelProxy, pluginOptions, pluginCollection);
            var lines = _toLines(textContent);
            if (lines == null || lines.Count <= 0) return null;

            return new _DataLabelContent(lines, this);
        }

        /// <summary>
        /// Subclasses provide the object the template is evaluated against; returning null turns
        /// the data label off.
        /// </summary>
        protected virtual ITemplateProxy _getDataLabelTemplateProxy(List<IAggregateContentEncodingDefinition> contentEncodingDefinitions) { return null; }
        /// <summary>
        /// With no text encodings there is no label, even when a custom template is set. Otherwise
        /// a non-null custom template from the text option wins over the generated one.
        /// </summary>
        protected string _getDataLabelTemplate(List<IAggregateContentEncodingDefinition> contentEncodingDefinitions)
        {
            if (contentEncodingDefinitions == null) return null;
            if (contentEncodingDefinitions.Count <= 0) return null;
            string customTemplate = _getCustomDataLabelTemplate();
            if (customTemplate != null)
                return customTemplate;

            return _getDefaultDataLabelTemplate(contentEncodingDefinitions);
        }

        /// <summary>
        /// Reads the template from the cached text option, which _getTextOption builds on its first
        /// call.
        /// </summary>
        protected string _getCustomDataLabelTemplate()
        {
            if (_getTextOption() != null && _getTextOption().template != null)
            {
                return _getTextOption().template;
            }
            return null;
        }

        /// <summary>
        /// Joins the sections without separators and without field names; the tooltip version
        /// passes withName true instead.
        /// </summary>
        protected virtual string _getDefaultDataLabelTemplate(List<IAggregateContentEncodingDefinition> contentEncodingDefinitions)
        {
            var templates = _getTemplatesFromContentEncodingDefinitions(contentEncodingDefinitions);
            return templates.join("");
        }


        /// <summary>
        /// Builds one template section per distinct display name (alias, or field name when there
        /// is no alias) and skips repeats. For example, encodings Sales, Profit with alias "P", and
        /// Sales again give two sections: Sales and P. Names are appended to existFieldNames, so a
        /// list passed in by the caller also collects them and can exclude names for a later call.
        /// </summary>
        protected List<string> _getTemplatesFromContentEncodingDefinitions(List<IAggregateContentEncodingDefinition> contentEncodingDefinitions, List<string> existFieldNames = null, bool withName = false)
        {
            var templates = new List<string>();
            if (existFieldNames == null) existFieldNames = new List<string>();
            foreach (var encodingDefinition in contentEncodingDefinitions)
            {
                var fieldName = encodingDefinition._getFieldDefinition()._getFieldName();
                var alias = encodingDefinition._getAlias();
                var name = (alias != null) ? alias : fieldName;
                if (!existFieldNames.some((a) => a == name))
                {
                    var format = encodingDefinition._getFieldDefinition()._format;
                    templates.push(_EscapedCharacterStringUtility.getTemplateValueSection(name, format, withName));
                    existFieldNames.push(name);
                }
            }
            return templates;
        }
        /// <summary>
        /// Serves as both getter and setter: a non-null argument replaces the stored view, and a
        /// null argument only reads it.
        /// </summary>
        public IDataLabelView _dataLabelView(IDataLabelView instance = null)
        {
            if (instance != null)
            {
                _dataLabelViewField = instance;
            }
            return _dataLabelViewField;
        }


        /// <summary>
        /// Per-point style models, created lazily by the style, selectedStyle and unselectedStyle
        /// properties. Conditional formatting rules also reach them through _getRuleActionObject.
        /// </summary>
        private _DataPointStyleOptionModel _internalStyleField;
        private _DataPointSelectionStyleOptionModel _internalSelectedStyleField;
        private _DataPointSelectionStyleOptionModel _internalUnselectedStyleField;

        /// <summary>
        /// Reports the per-point style only once it has been created and marked changed, so an
        /// untouched model does not override plot-level style in the merges.
        /// </summary>
        public IDataPointStyleOption _internalStyle()
        {
            if (_internalStyleField != null && _internalStyleField._isChanged())
            {
                return _internalStyleField;
            }
            return null;
        }

        public ISelectionStyleOption _internalSelectedStyle()
        {

            if (_internalSelectedStyleField != null && _internalSelectedStyleField._isChanged())
            {
                return _internalSelectedStyleField;
            }
            return null;
        }
        public ISelectionStyleOption _internalUnselectedStyle()
        {
            if (_internalUnselectedStyleField != null && _internalUnselectedStyleField._isChanged())
            {
                return _internalUnselectedStyleField;
            }
            return null;
        }

        /// <summary>
        /// Copies the external style onto the given style; subclasses may override it.
        /// </summary>
        protected virtual void _applyDataPointExternalStyle(IStyle style) { _StyleUtility._applyAllStyle(style, _externalStyle); }
        /// <summary>
        /// Six cases from two questions: is the point hovered, and does the plot area have any
        /// selection. With no selection anywhere, the plain or hover style is used. Otherwise the
        /// point counts as selected when it is itself selected or context.selected is set, and only
        /// the selected builders receive context.apiSelectedStyle. Example: hovered, selection in
        /// the area, not selected itself and context.selected false gives
        /// _buildUnselectedHoverPointStyle.
        /// </summary>
        public virtual IStyle _calculateStyle(IRenderContext context)
        {
            var builder = _pointStyleBuilder;

            if (_isHover())
            {
                if (!context.hasSelectionInPlotArea)
                {
                    return builder._buildHoverPointStyle(this);
                }
                else
                {
                    if (_isSelected() || context.selected)
                    {
                        return builder._buildSelectedHoverPointStyle(this, context.apiSelectedStyle);
                    }
                    else
                    {
                        return builder._buildUnselectedHoverPointStyle(this);
                    }
                }
            }
            else
            {
                if (!context.hasSelectionInPlotArea)
                {
                    return builder._buildPointStyle(this);
                }
                else
                {
                    if (_isSelected() || context.selected)
                    {
                        return builder._buildSelectedPointStyle(this, context.apiSelectedStyle);
                    }
                    else
                    {
                        return builder._buildUnselectedPointStyle(this);
                    }
                }
            }
        }

        /// <summary>
        /// Builds new content on every call, with no caching. It returns null when evaluation
        /// yields null or an empty string, which also makes queryRelatedTooltipViewModel return
        /// null.
        /// </summary>
        public ITooltipContent _tooltipContent()
        {
            var textContent = _createTooltipTextContent();
            var tooltipStyle = _tooltipStyle();
            if (textContent != null && textContent.Length > 0)
            {
                return new _TextTooltipContent(textContent, tooltipStyle);
            }
            return null;
        }

        /// <summary>
        /// Mirrors the data-label pipeline but uses the tooltip encodings, and returns the
        /// evaluated text without splitting it into lines.
        /// </summary>
        protected string _createTooltipTextContent()
        {
            var contentEncodingDefinitions = _getPlotView()._getDefinition()._getEncodingsDefinition()._tooltipEncodingDefinitions;
            var textTemplate = _getTooltipTemplate(contentEncodingDefinitions);
            if (textTemplate == null || textTemplate == "") return null;
            var modelProxy = _getTooltipTemplateProxy(contentEncodingDefinitions);
            if (modelProxy == null) return null;
            var syntaxEngine = _TemplateSyntaxEngine._defaultSyntaxEngine();
            var syntaxExpression = syntaxEngine.parse(textTemplate);
            var pluginOptions = _getDefinition()._plotConfigOption.plugins;
            var pluginCollection = _getDefinition()._pluginCollection;
            return syntaxEngine.evaluate(syntaxExpression, modelProxy, pluginOptions, pluginCollection);
        }

        /// <summary>
        /// Base returns null, so a point has no tooltip text unless a subclass supplies a proxy.
        /// </summary>
        protected virtual ITemplateProxy _getTooltipTemplateProxy(List<IAggregateContentEncodingDefinition> contentEncodingDefinitions) { return null; }

        /// <summary>
        /// No tooltip encodings means no tooltip. Otherwise a custom template takes priority over
        /// the generated one.
        /// </summary>
        protected string _getTooltipTemplate(List<IAggregateContentEncodingDefinition> contentEncodingDefinitions)
        {
            if (contentEncodingDefinitions == null) return null;
            if (contentEncodingDefinitions.Count <= 0) return null;
            string customTemplate = _getCustomTooltipTemplate();
            if (customTemplate != null)
                return customTemplate;

            return _getDefaultTooltipTemplate(contentEncodingDefinitions);
        }

        /// <summary>
        /// A non-empty scope on the tooltip option makes this return null, so the generated default
        /// template is used even when option.template is set.
        /// </summary>
        protected virtual string _getCustomTooltipTemplate()
        {
            var option = _getTooltipOption();
            if (option != null)
            {
                if (option.scope != null && option.scope != "" && option.scope != "")
                {
                    return null;
                }
                if (option.template != null)
                {
                    return option.template;
                }
            }
            return null;
        }

        /// <summary>
        /// Unlike the label template, each section includes the field name (withName true).
        /// </summary>
        protected virtual string _getDefaultTooltipTemplate(List<IAggregateContentEncodingDefinition> contentEncodingDefinitions)
        {
            var templates = _getTemplatesFromContentEncodingDefinitions(contentEncodingDefinitions, null, true);
            return templates.join("");
        }

        /// <summary>
        /// Starts from a fresh copy of the default text style and applies layers from general to
        /// specific: the top-level style and text style, the tooltip fill and line, the plot text
        /// style, then the tooltip text style. _getTooltipOption ensures the tooltip style and
        /// textStyle objects exist before they are passed here.
        /// </summary>
        protected IStyle _tooltipStyle()
        {
            var style = _StyleCloneMaker._styleCloneMaker._cloneOf(_ViewUtility._defaultTextStyle());
            var dvConfigOption = _getDefinition()._getDvConfigOption();
            _OptionUtility._applyFillStyleFromStyleOption(style, dvConfigOption.style);
            _OptionUtility._applyLineStyleFromStyleOption(style, dvConfigOption.style);
            _OptionUtility._applyTextStyleOption(style, dvConfigOption.textStyle);
            _OptionUtility._applyFillStyleFromStyleOption(style, _getTooltipOption().style);
            _OptionUtility._applyLineStyleFromStyleOption(style, _getTooltipOption().style);
            _OptionUtility._applyTextStyleOption(style, _getDefinition()._plotConfigOption.textStyle);
            _OptionUtility._applyTextStyleOption(style, _getTooltipOption().textStyle);
            return style;
        }

        private readonly _PointLayoutListView _layoutView;

        /// <summary>
        /// Area given to the point layout list; the base returns null, which makes _layout skip
        /// laying out the list.
        /// </summary>
        protected virtual IRectangle _pointsRect()
        {
            return null;
        }

        public IPointLayoutListView _pointLayoutListView()
        {
            return _layoutView;
        }

        /// <summary>
        /// Base layout only clears the coordinate lists; subclasses compute their geometry here.
        /// </summary>
        protected virtual void _layoutContent(IRender render, IRenderContext context) { _xs = null; _ys = null; }


        /// <summary>
        /// Only the point layout list view is rendered as a child, and only when the definition
        /// created one.
        /// </summary>
        protected override void _renderChildren(IRender render, IRenderContext context)
        {
            if (_layoutView != null)
            {
                _layoutView._render(render, context);
            }
        }

        public virtual IDataLabelView _createDataLabelView(IPlotConfigTextOption option)
        {
            return null;
        }

        /// <summary>
        /// Priority: the per-point style when it has been changed and sets symbolSize, then the
        /// plot config style, then 24.
        /// </summary>
        public virtual double _getStyleSymbolSize()
        {
            var dataPointStyle = _internalStyle();
            if (dataPointStyle != null)
            {
                if (dataPointStyle.symbolSize.HasValue)
                {
                    return dataPointStyle.symbolSize.Value;
                }
            }

            dataPointStyle = _getDefinition()._plotConfigOption.style;
            if (dataPointStyle != null)
            {
                if (dataPointStyle.symbolSize.HasValue)
                {
                    return dataPointStyle.symbolSize.Value;
                }
            }

            return 24;
        }

        /// <summary>
        /// Same priority as _getStyleSymbolSize, except that an empty shape counts as unset and the
        /// final fallback is null.
        /// </summary>
        public virtual string _getStyleSymbolShape()
        {
            var dataPointStyle = _internalStyle();
            if (dataPointStyle != null)
            {
                if (dataPointStyle.symbolShape != null && dataPointStyle.symbolShape != "")
                {
                    return dataPointStyle.symbolShape;
                }
            }

            dataPointStyle = _getDefinition()._plotConfigOption.style;
            if (dataPointStyle != null)
            {
                if (dataPointStyle.symbolShape != null && dataPointStyle.symbolShape != "")
                {
                    return dataPointStyle.symbolShape;
                }
            }

            return null;
        }


        /// <summary>
        /// Merged result is kept once it is non-null; when both sources are null, the merge is
        /// attempted again on the next call.
        /// </summary>
        public IDataPointStyleOption _getDataPointStyleOption()
        {
            if (_dataPointStyleOption == null)
            {
                _dataPointStyleOption = _buildDataPointStyleOption();
            }
            return _dataPointStyleOption;
        }

        /// <summary>
        /// Merges the plot view's option first and the changed per-point style second, so per-point
        /// values are applied over plot-level ones.
        /// </summary>
        protected virtual IDataPointStyleOption _buildDataPointStyleOption()
        {
            var pointStyle = _getPlotView()._getDataPointStyleOption();
            var internalStyle = _internalStyle();
            if (pointStyle == null && internalStyle == null)
            {
                return null;
            }

            var dataPointStyleOption = new _DataPointStyleOption();
            _DataPointStyleOptionExtension._mergeDataPointStyleOption(dataPointStyleOption, pointStyle);
            _DataPointStyleOptionExtension._mergeDataPointStyleOption(dataPointStyleOption, internalStyle);
            return dataPointStyleOption;
        }

        public ISelectionStyleOption _getSelectedStyleOption()
        {
            if (_selectedStyleOption == null)
            {
                _selectedStyleOption = _buildSelectedStyleOption();
            }
            return _selectedStyleOption;
        }

        /// <summary>
        /// Same two-layer merge as the data-point style: the plot view's selected style, then the
        /// changed per-point selected style.
        /// </summary>
        protected ISelectionStyleOption _buildSelectedStyleOption()
        {
            var selectedStyle = _getPlotView()._getSelectedStyleOption();
            var internalSelectedStyle = _internalSelectedStyle();
            if (selectedStyle == null && internalSelectedStyle == null)
            {
                return null;
            }

            var selectedStyleOption = new _SelectionStyleOption();
            _DataPointStyleOptionExtension._mergeSelectionStyleOption(selectedStyleOption, selectedStyle);
            _DataPointStyleOptionExtension._mergeSelectionStyleOption(selectedStyleOption, internalSelectedStyle);
            return selectedStyleOption;
        }

        public ISelectionStyleOption _getUnselectedStyleOption()
        {
            if (_unselectedStyleOption == null)
            {
                _unselectedStyleOption = _buildUnselectedStyleOption();
            }
            return _unselectedStyleOption;
        }

        /// <summary>
        /// Unselected counterpart of _buildSelectedStyleOption, with the same merge order.
        /// </summary>
        protected ISelectionStyleOption _buildUnselectedStyleOption()
        {
            var unselectedStyle = _getPlotView()._getUnselectedStyleOption();
            var internalUnselectedStyle = _internalUnselectedStyle();
            if (unselectedStyle == null && internalUnselectedStyle == null)
            {
                return null;
            }

            var unselectedStyleOption = new _SelectionStyleOption();
            _DataPointStyleOptionExtension._mergeSelectionStyleOption(unselectedStyleOption, unselectedStyle);
            _DataPointStyleOptionExtension._mergeSelectionStyleOption(unselectedStyleOption, internalUnselectedStyle);
            return unselectedStyleOption;
        }

        /// <summary>
        /// The builder computes the color from this view's current state each time; nothing is
        /// cached here.
        /// </summary>
        public IColor _getPointColor()
        {
            return _pointStyleBuilder._buildColor(this);
        }

        /// <summary>
        /// Splits on the two-character text backslash followed by n (a verbatim string), not on a
        /// newline character. Each piece is parsed by StringObject._parse and the parsed values are
        /// joined back together. A null input gives an empty list, which makes
        /// _createDataLabelContent return null.
        /// </summary>
        public List<string> _toLines(string str)
        {
            var result = new List<string>();
            if (str != null)
            {
                result = str.split(@"\n");

                for (int index = 0; index < result.Count; index++)
                {
                    var stringObjects = StringObject._parse(result.get(index));//for handling excape character
                    var value = "";
                    foreach (var stringObject in stringObjects)
                    {
                        value += stringObject.value;
                    }
                    result.set(index, value);
                }
            }
            return result;
        }

        /// <summary>
        /// Returns this view only when the point is hit and tooltip content can be built; this
        /// builds the content once just for the test.
        /// </summary>
        public IShowTooltipModel queryRelatedTooltipViewModel(double x, double y)
        {
            if (contains(DrawingFactory.buildPoint(x, y)))
            {
                if (_tooltipContent() != null)
                    return this;
            }
            return null;
        }

        public virtual double _getScale()
        {
            return _scale;
        }

        public virtual void _setScale(double value)
        {
            _scale = value;
        }

        /// <summary>
        /// Wraps the coordinates in a point and defers to contains.
        /// </summary>
        public virtual bool _contains(double x, double y)
        {
            return contains(DrawingFactory.buildPoint(x, y));
        }

        /// <summary>
        /// Base hit test accepts every point; subclasses override it with their real shape test.
        /// </summary>
        public virtual bool contains(IPoint point)
        {
            return true;
        }

        public virtual GrapeCity.DataVisualization.Options.ElementType type
        {
            get
            {
                return DataVisualization.Options.ElementType.DataPoint;
            }
        }


        /// <summary>
        /// Converts the raw data to the public model on every access, without caching.
        /// </summary>
        public IPointDataModel data
        {
            get
            {
                return _DataModelUtility._toPointDataModel(_data);
            }
        }

        /// <summary>
        /// With no data this returns a new empty list instead of null.
        /// </summary>
        [Obsolete("The \"items\" has been deprecated.")]
        public List<object> items
        {
            get
            {
                if (_data == null)
                {
                    return new List<object>();
                }
                return _data._dataSlices._getItems();
            }
        }

        /// <summary>
        /// Returns null when there is no data; getItem1 returns the same value.
        /// </summary>
        [Obsolete("The \"item\" has been deprecated.")]
        public Dictionary<string, Options.DataValueType> item
        {
            get
            {
                if (_data == null)
                {
                    return null;
                }
                return _data._item();
            }
        }
        
        public Dictionary<string, Options.DataValueType> getItem1()
        {
            if (_data == null)
            {
                return null;
            }
            return _data._item();
        }

        public IPlotModel plot
        {
            get
            {
                return _PlotViewModelUtility._toPlotModel(_getPlotView());
            }
        }

        /// <summary>
        /// Walks every plot area under the dv view, and every layout view and plot view in each
        /// area, so the result covers all plots in the visualization, not just this point's plot.
        /// Plots whose model conversion gives null are skipped.
        /// </summary>
        public List<IPlotModel> plots
        {
            get
            {
                var plotModels = new List<IPlotModel>();

                _getPlotView()._getLayoutView()._getPlotAreaView()._getDvView()._traversePlotAreaView<ITraverseContext>((plotAreaView, context) =>
                {
                    foreach (var layoutView in plotAreaView._getLayoutViews())
                    {
                        foreach (var plotView in layoutView._findAllPlotViews())
                        {
                            var plotModel = _PlotViewModelUtility._toPlotModel(plotView);
                            if (plotModel == null) continue;
                            plotModels.push(plotModel);
                        }
                    }
                }, null);

                return plotModels;
            }
        }

        public IPlotAreaModel plotArea
        {
            get
            {
                return _PlotAreaViewModelUtility._toPlotAreaModel(_getPlotView()._getLayoutView()._getPlotAreaView());
            }
        }

        /// <summary>
        /// Returns the stored data-label view only when it also implements IDataLabelModel.
        /// </summary>
        public virtual IDataLabelModel dataLabel
        {
            get
            {
                var dataLabelView = _dataLabelView();
                if (dataLabelView != null && dataLabelView is IDataLabelModel)
                {
                    return dataLabelView as IDataLabelModel;
                }
                return null;
            }
        }


        /// <summary>
        /// First access creates the per-point model seeded from the plot config style.
        /// _internalStyle only reports it after a change has been made to it.
        /// </summary>
        public IDataPointStyleOption style
        {
            get
            {
                if (_internalStyleField == null)
                {
                    _internalStyleField = _createStyleModel();
                }
                return _internalStyleField;
            }
        }

        /// <summary>
        /// Subclasses may seed the per-point model from a different style.
        /// </summary>
        protected virtual _DataPointStyleOptionModel _createStyleModel()
        {
            return new _DataPointStyleOptionModel(_getDefinition()._plotConfigOption.style);
        }

        /// <summary>
        /// Seeded from the top-level selected style, then merged with the plot-level selected
        /// style, so plot settings are layered on top of top-level ones.
        /// </summary>
        public ISelectionStyleOption selectedStyle
        {
            get
            {
                if (_internalSelectedStyleField == null)
                {
                    var internalSelectedStyle = new _DataPointSelectionStyleOptionModel(_getDefinition()._getDvConfigOption().selectedStyle);
                    _DataPointStyleOptionExtension._mergeToInternalSelectionStyleOption(internalSelectedStyle, _getDefinition()._plotConfigOption.selectedStyle);
                    _internalSelectedStyleField = internalSelectedStyle;
                }
                return _internalSelectedStyleField;
            }
        }
        /// <summary>
        /// Built the same way as selectedStyle, from the top-level and plot-level unselected
        /// styles.
        /// </summary>
        public ISelectionStyleOption unselectedStyle
        {
            get
            {
                if (_internalUnselectedStyleField == null)
                {
                    var internalUnselectedStyle = new _DataPointSelectionStyleOptionModel(_getDefinition()._getDvConfigOption().unselectedStyle);
                    _DataPointStyleOptionExtension._mergeToInternalSelectionStyleOption(internalUnselectedStyle, _getDefinition()._plotConfigOption.unselectedStyle);
                    _internalUnselectedStyleField = internalUnselectedStyle;
                }
                return _internalUnselectedStyleField;
            }
        }

        private IDataLabelOption _textOptionField;
        protected GrapeCity.DataVisualization.Options.IPlotConfigTooltipOption ___tooltipOption;

        /// <summary>
        /// Public access to the cached label option. Rule actions on "text" modify this same
        /// object, which _getCustomDataLabelTemplate also reads.
        /// </summary>
        public GrapeCity.DataVisualization.Options.IDataLabelOption text
        {
            get
            {
                return _getTextOption();
            }
        }



        public GrapeCity.DataVisualization.Options.IPlotConfigTooltipOption tooltip
        {
            get
            {
                return _getTooltipOption();
            }
        }

        /// <summary>
        /// Built once from the data-label definition's clone call. Missing style, format and
        /// textStyle are filled with empty options, so readers and rule paths such as text.style.*
        /// always find an object to work on.
        /// </summary>
        public virtual GrapeCity.DataVisualization.Options.IDataLabelOption _getTextOption()
        {
            if (_textOptionField == null)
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
                _textOptionField = option;
            }

            return _textOptionField;
        }

        /// <summary>
        /// Takes the plot view's tooltip option through the clone maker, or starts from an empty
        /// option when there is none. It then ensures style and textStyle exist, which
        /// _tooltipStyle relies on.
        /// </summary>
        public virtual GrapeCity.DataVisualization.Options.IPlotConfigTooltipOption _getTooltipOption()
        {
            if (___tooltipOption == null)
            {
                var option = _getPlotView()._dataPointTooltipOption();
                ___tooltipOption = option != null ? _PlotConfigTooltipOptionCloneMarker._plotConfigTooltipOptionCloneMarker._cloneOf(option) : new _PlotConfigTooltipOption();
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
        /// Order matters: _layoutContent must run first because _pointsRect may depend on its
        /// results. The list view is laid out only when both it and the rectangle exist.
        /// </summary>
        public void _layout(IRender render, IRenderContext context)
        {
            _layoutContent(render, context);
            var contentRect = _pointsRect();
            if (_layoutView != null)
            {
                if (contentRect != null)
                    _layoutView._layout(render, contentRect, context);
            }
        }

        /// <summary>
        /// Returns a new single-element list on each access.
        /// </summary>
        public List<IShape> shapes
        {
            get
            {
                return new List<IShape>() { _shape() };
            }
        }

        /// <summary>
        /// Setters go through the update methods, so the change hooks fire only on a real change.
        /// </summary>
        public bool selected { get => _isSelected(); set => _updateSelected(value); }
        public bool hover { get => _isHover(); set => _updateHover(value); }

        /// <summary>
        /// With no data the getter returns null and the setter does nothing.
        /// </summary>
        public string additionalKind
        {
            get
            {
                if (_data == null)
                {
                    return null;
                }

                return _data.additionalKind;
            }
            set
            {
                if (_data == null)
                {
                    return;
                }

                _data.additionalKind = value;
            }
        }

        /// <summary>
        /// Names are case-sensitive. "Tooltip" returns this view, while "tooltip" returns the
        /// cached tooltip info object, or null when there is no data. "modelProxy" creates its
        /// proxy on the first request. Any other name goes to the base class.
        /// </summary>
        public override IQueryInterface queryInterface(string name)
        {
            if ((name == "Hover") || (name == "Selecting") || (name == "Tooltip") || (name == "AdornerSelecting") || (name == "Identity") || (name == "ConditionalFormattingRuleView") || (name == "point"))
            {
                return this;
            }
            if (name == "tooltip")
            {
                if (this._data != null)
                {
                    if (this._tooltipInfo == null)
                    {
                        this._tooltipInfo = new _DataPointTooltipInfo(this);
                    }
                    return this._tooltipInfo;
                }
                else
                {
                    return null;
                }
            }
            if (name == "modelProxy")
            {
                if (this._modelProxyField == null)
                {
                    this._modelProxyField = new ModelProxy(this);
                }
                return this._modelProxyField;
            }
            return base.queryInterface(name);
        }

        /// <summary>
        /// A point is filtered when its data is marked filtered or its legend has filtered it. With
        /// no data, only the legend flag counts.
        /// </summary>
        public virtual bool _isFiltered()
        {
            if (this._data == null)
            {
                return this._getLegendFiltered();
            }
            if (!this._data._filtered)
            {
                return this._getLegendFiltered();
            }
            return true;
        }

        /// <summary>
        /// Here a view counts as empty only when it has no data model.
        /// </summary>
        public bool _isEmptyModel()
        {
            return this._data == null;
        }

        public bool _animationPlaying { get; set; } = false;

        /// <summary>
        /// Unwraps the field definition and delegates to the overload below.
        /// </summary>
        public Options.DataValueType _getAggregateValue(IDataFieldDefinition dataFieldDefinition, Options.Aggregate? aggregate)
        {
            return _getAggregateValue(dataFieldDefinition._getDataField(), aggregate);
        }

        /// <summary>
        /// Returns null when there is no data or no aggregate. Otherwise it wraps the field in a
        /// new definition with null second and third arguments and asks the data for the aggregate.
        /// </summary>
        public Options.DataValueType _getAggregateValue(IDataField dataField, Options.Aggregate? aggregate)
        {
            if (this._data != null)
            {
                if (aggregate != null)
                {
                    return this._data._getAggregateValue(new _DataFieldDefinition(dataField, null, null), aggregate.Value);
                }
            }
            return null;
        }

        public IDataSlices _getDataSlices()
        {
            if (this._data == null)
            {
                return null;
            }
            return this._data._dataSlices;
        }

        /// <summary>
        /// Returns -1 when there is no data, so callers can tell it apart from a real index.
        /// </summary>
        public double _getDataIndex()
        {
            if (this._data == null)
            {
                return -1d;
            }
            return this._data._dataIndex;
        }

        private bool _hoverField;

        public bool _isHover()
        {
            return _hoverField;
        }

        public void _updateHover(bool value)
        {
            if (this._hoverField != value)
            {
                _hoverField = value;
                _onHoverChanged();
            }
        }

        /// <summary>
        /// Computed on first use and then reused until _afterShapeChanged clears the cache.
        /// </summary>
        public virtual List<IPoint> _getAdornerLocations()
        {
            if (_adornerLocationsField == null)
            {
                _adornerLocationsField = _createAdornerLocations();
            }
            return _adornerLocationsField;
        }

        private bool _selectedField;

        public bool _isSelected()
        {
            return _selectedField;
        }

        public void _updateSelected(bool value)
        {
            if (this._selectedField != value)
            {
                _selectedField = value;
                _onSelectedChanged();
            }
        }

        /// <summary>
        /// Formed once from the plot view's id plus this point's identity content, unless cloneId
        /// has already set it.
        /// </summary>
        public string _id()
        {
            if (_idField == null)
            {
                _idField = _getPlotView()._id() + _createIdentityContent();
            }
            return _idField;
        }

        /// <summary>
        /// The rule evaluates itself against this view and may call back into
        /// _setRuleActionPropertyValue.
        /// </summary>
        public void _applyConditionFormattingRule(IConditionalFormattingRule rule)
        {
            rule._evaluate(this);
        }

        public virtual void _afterApplyConditionFormattingRules()
        {
        }

        /// <summary>
        /// Dotted paths are split into segments. A single segment such as "selected" goes to
        /// _setRuleActionValue. Otherwise the first segment picks an object and the last segment
        /// names the property to set, with the segments in between walked in order. Example
        /// "style.fill.color": obj is style and paths are [fill, color]. If style handles paths
        /// itself it receives "fill.color"; otherwise obj becomes style.fill and color is set on
        /// it. An unknown first segment, or a segment that resolves to null, stops the assignment
        /// silently.
        /// </summary>
        public void _setRuleActionPropertyValue(string ruleActionPropertyName, object ruleActionPropertyValue)
        {
            if (_Utility._isNullOrEmptyString(ruleActionPropertyName)) return;
            var slices = _EscapedCharacterStringUtility.slicePathArray(ruleActionPropertyName);
            var pointPropertyName = slices[0];
            if (slices.Count == 1)
            {
                _setRuleActionValue(pointPropertyName, ruleActionPropertyValue);
                return;
            }
            var obj = _getRuleActionObject(pointPropertyName);
            var paths = slices.slice(1);
            // Walks every segment except the last; with a two-segment path this loop does not run.
            for (int index = 0; index < paths.Count - 1; index++)
            {
                var path = paths[index];
                // An object that handles paths itself receives every remaining segment joined with
                // dots and does the rest of the assignment.
                if (obj is ISupportConditionalFormattingRuleActionPropertyAccessor)
                {
                    (obj as ISupportConditionalFormattingRuleActionPropertyAccessor)._setRuleActionPropertyValue(paths.join("."), ruleActionPropertyValue);
                    return;
                }
                obj = _RuleActionUtility._getValueFromPath(obj, path);
                if (obj == null)//not found
                {
                    return;
                }
            }
            if (obj != null)
            {
                _Utility._setPropertyValue(obj, paths[paths.Count - 1], ruleActionPropertyValue);
            }

        }

        /// <summary>
        /// Only additionalKind, selected and hover are handled at the top level; other names are
        /// ignored. A null value clears additionalKind.
        /// </summary>
        protected virtual void _setRuleActionValue(string pointPropertyName, object value)
        {
            if (pointPropertyName == "additionalKind")
            {
                additionalKind = value == null ? null : _Utility._anyObjectToString(value);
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
        /// Reading these properties creates their lazy models, so a rule action on "style" makes
        /// the per-point style exist, and setting a value marks it changed.
        /// </summary>
        protected object _getRuleActionObject(string pointPropertyName)
        {
            if (pointPropertyName == "style")
            {
                return style;
            }
            if (pointPropertyName == "selectedStyle")
            {
                return selectedStyle;
            }
            if (pointPropertyName == "unselectedStyle")
            {
                return unselectedStyle;
            }
            if (pointPropertyName == "text")
            {
                return text;
            }
            if (pointPropertyName == "tooltip")
            {
                return tooltip;
            }
            if (pointPropertyName == "dataLabel")
            {
                return dataLabel;
            }
            return null;
        }

        /// <summary>
        /// Public color is the legend color assigned through _setLegendColor, not a value computed
        /// from style.
        /// </summary>
        public IColor color { get => _colorField; }

        private IColor _colorField;

        public IColor _getLegendColor()
        {
            return _colorField;
        }

        public void _setLegendColor(IColor color)
        {
            this._colorField = color;
        }


        private string _shapeField;

        public string _getLegendShape()
        {
            return _shapeField;
        }

        public void _setLegendShape(string shape)
        {
            this._shapeField = shape;
        }

        private double? _sizeField;
        public double? _getLegendSize()
        {
            return _sizeField;
        }

        public void _setLegendSize(double? size)
        {
            this._sizeField = size;
        }

        private double? _lightnessField;
        public double? _getLegendLightness()
        {
            return _lightnessField;
        }

        public void _setLegendLightness(double? lightness)
        {
            this._lightnessField = lightness;
        }

        private IColor _backgroundColorField;

        public IColor _getLegendBackgroundColor()
        {
            return _backgroundColorField;
        }

        public void _setLegendBackgroundColor(IColor color)
        {
            this._backgroundColorField = color;
        }

        private bool _filteredField = false;

        public bool _getLegendFiltered()
        {
            return _filteredField;
        }

        /// <summary>
        /// The hook runs only when the flag actually changes. The flag feeds _isFiltered and
        /// therefore _isVisible.
        /// </summary>
        public void _setLegendFiltered(bool value)
        {
            if (this._filteredField != value)
            {
                _filteredField = value;
                _onFilteredChanged(value);
            }
        }

        /// <summary>
        /// Subclasses react to legend filtering here; the base does nothing.
        /// </summary>
        protected virtual void _onFilteredChanged(bool filtered) { }

        /// <summary>
        /// Visibility checks run in order: filtering by data or legend, then the base view's
        /// visibility, then the animation flag.
        /// </summary>
        public override bool _isVisible()
        {
            if (_isFiltered())
            {
                return false;
            }
            if (!base._isVisible())
            {
                return false;
            }
            return _animationVisible;
        }

        /// <summary>
        /// Clears the cached adorner points so the next _getAdornerLocations call recomputes them
        /// for the new shape.
        /// </summary>
        protected virtual void _afterShapeChanged()
        {
            _adornerLocationsField = null;
        }

        public bool isVisible()
        {
            return _isVisible();
        }

        /// <summary>
        /// Called from the constructor, so it depends on _getPlotView already working there.
        /// </summary>
        private _PointLayoutListView _createLayoutView()
        {
            var listDefinition = _getDefinition()._pointLayoutListDefinition;
            if (listDefinition != null)
                return new _PointLayoutListView(this, listDefinition);
            return null;
        }
    }
}
