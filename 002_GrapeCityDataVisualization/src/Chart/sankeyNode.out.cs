// Copies kept out of the build, moved unchanged from sankeyNode.cs: the built copies stand in other files.
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    #region Interfaces
    /// <summary>
    /// Contract for a sankey node that is both a drawable view and the node model exposed to
    /// callers. It adds hover and selection state, adorner points and conditional formatting hooks.
    /// </summary>
    public interface ISankeyNodeView : IView, ISankeyNodeModel
    {
        ISankeyPlotView _getSankeyPlotView();
        IStyleOption _internalStyle();
        bool _isHover();
        void _updateHover(bool value);
        List<IPoint> _getAdornerLocations();
        bool _isSelected();
        void _updateSelected(bool value);
        void _applyConditionFormattingRule(IConditionalFormattingRule rule);
        void _afterApplyConditionFormattingRules();
        void _setRuleActionPropertyValue(string ruleActionPropertyName, object ruleActionPropertyValue);
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Base class for sankey node views. Subclasses supply the weight, index, shape, adorner points
    /// and tooltip HTML. This class keeps the hover and selected flags, a lazily built style, a
    /// cache of adorner points and cloned text and tooltip options. It uses them for hit testing,
    /// tooltips, conditional formatting rule actions and layered style building.
    /// </summary>
    public abstract class _SankeyNodeView : _BaseView<ISankeyPlotView>, ISankeyNodeView
    {
        /// <summary>
        /// Cache filled by _getAdornerLocations from _createAdornerLocations. _afterShapeChanged
        /// clears it so the next call rebuilds it.
        /// </summary>
        List<IPoint> _pathLocations;
        bool _selected;
        bool _hover;
        /// <summary>
        /// Created on the first read of the style property. _internalStyle returns this field
        /// directly, so it can be null until style has been read.
        /// </summary>
        IStyleOption _style;
        /// <summary>
        /// Assigned by subclasses. While it is null, _hitTest falls back to the base class.
        /// </summary>
        protected IGraphicsShape _graphicsShape = null;
        public abstract double _weight();
        public abstract int _getIndex();
        protected abstract IShape _shape();
        protected abstract List<IPoint> _createAdornerLocations();
        protected abstract string _createTooltipHtmlContent(IPlotConfigTooltipOption tooltipOption);
        /// <summary>
        /// The order matters here. The text option, tooltip option and palette color all read the
        /// owner's plot definition, and the palette color needs _nodeStyleBuilder to be set first.
        /// So ownerView must be non-null, and the builder is assigned before _buildNodeColor(this)
        /// is called.
        /// </summary>
        public _SankeyNodeView(ISankeyPlotView ownerView, DataValueType value, ISankeyNodeStyleBuilder nodeStyleBuilder = null) : base(ownerView)
        {
            _value = value;
            // When no builder is given, a default _SankeyNodeStyleBuilder is used.
            _nodeStyleBuilder = nodeStyleBuilder == null ? new _SankeyNodeStyleBuilder() : nodeStyleBuilder;
            _textOption = _getTextOption(_getSankeyPlotView()._getSankeyPlotDefinition());
            _tooltipOption = _getTooltipOption(_getSankeyPlotView()._getSankeyPlotDefinition());
            _paletteColor = _nodeStyleBuilder._nodeColorBuilder._buildNodeColor(this);
        }
        protected void _afterShapeChanged()
        {
            // Dropping the cache makes the next _getAdornerLocations call recompute the points
            // from the new shape.
            _pathLocations = null;
        }
        #region API
        public DataValueType value
        {
            get
            {
                return _value;
            }
        }
        public IPlotConfigTextOption text
        {
            get
            {
                return _textOption;
            }
        }
        public IPlotConfigTooltipOption tooltip
        {
            get
            {
                return _tooltipOption;
            }
        }
        public IStyleOption style
        {
            get
            {
                // The first read clones the plot's node style option, or makes an empty style.
                // Later reads return that same object, so edits made through conditional
                // formatting rule paths persist.
                if (_style == null)
                {
                    _style = _normalStyle();
                }
                return _style;
            }
        }
        public bool hover
        {
            get
            {
                return _isHover();
            }
            set
            {
                _updateHover(value);
            }
        }
        public bool selected
        {
            get
            {
                return _isSelected();
            }
            set
            {
                _updateSelected(value);
            }
        }
        public ElementType type
        {
            get
            {
                return ElementType.Node;
            }
        }
        public IViewModel parent
        {
            get
            {
                return _getSankeyPlotView();
            }
        }
        #endregion
        public DataValueType _value { get; private set; }
        public ISankeyNodeStyleBuilder _nodeStyleBuilder { get; private set; }
        public IPlotConfigTextOption _textOption { get; private set; }
        public IPlotConfigTooltipOption _tooltipOption { get; private set; }
        public IColor _paletteColor { get; private set; }
        public ISankeyPlotView _getSankeyPlotView()
        {
            return _owner;
        }
        public ISankeyNodeModel _toSankeyNodeModel()
        {
            return this;
        }
        #region _ISankeyNodeView
        public IStyleOption _internalStyle()
        {
            return _style;
        }
        public bool _isHover()
        {
            return _hover;
        }
        public void _updateHover(bool value)
        {
            // Only the flag changes; this method raises no repaint or event.
            if (_hover != value)
            {
                _hover = value;
            }
        }
        public List<IPoint> _getAdornerLocations()
        {
            if (_pathLocations == null)
            {
                _pathLocations = _createAdornerLocations();
            }
            return _pathLocations;
        }
        public bool _isSelected()
        {
            return _selected;
        }
        public void _updateSelected(bool value)
        {
            // Only the flag changes; this method raises no repaint or event.
            if (_selected != value)
            {
                _selected = value;
            }
        }
        public void _applyConditionFormattingRule(IConditionalFormattingRule rule)
        {
            rule._evaluate(this);
        }
        public void _afterApplyConditionFormattingRules()
        {
        }
        /// <summary>
        /// Applies a rule action by property path. A one-segment path may only set "hover" or
        /// "selected". Otherwise the first segment selects style, text or tooltip, the middle
        /// segments are walked, and the last segment is set on the object reached. For example,
        /// "style.fill" selects the style, leaves the subpath as ["fill"], skips the loop and sets
        /// fill on the style object.
        /// </summary>
        public void _setRuleActionPropertyValue(string ruleActionPropertyName, object ruleActionPropertyValue)
        {
            if (_Utility._isNullOrEmptyString(ruleActionPropertyName))
            {
                return;
            }
            var pathArray = _EscapedCharacterStringUtility.slicePathArray(ruleActionPropertyName);
            if (pathArray.Count == 1)
            {
                var propertyName = pathArray[0];
                _setRuleActionValue(propertyName, ruleActionPropertyValue);
                return;
            }
            // An unknown first segment gives null. For a two-segment path the loop does not run,
            // and the final null check stops the assignment.
            var levelObject = _getRuleActionObject(pathArray[0]);
            var subPath = pathArray.slice(1);
            // The loop walks every segment except the last. It hands the joined subpath to an
            // object that implements its own accessor, and it stops quietly when a segment leads
            // to null.
            for (var i = 0; i < subPath.Count - 1; i++)
            {
                var name = subPath[i];
                if (levelObject is ISupportConditionalFormattingRuleActionPropertyAccessor propertyAccessor)
                {
                    propertyAccessor._setRuleActionPropertyValue(subPath.join("."), ruleActionPropertyValue);
                    return;
                }
                levelObject = _RuleActionUtility._getValueFromPath(levelObject, name);
                if (levelObject == null)
                {
                    return;
                }
            }
            if (levelObject != null)
                _Utility._setPropertyValue(levelObject, subPath[subPath.Count - 1], ruleActionPropertyValue);
        }
        protected void _setRuleActionValue(string sankeyNodePropertyName, object value)
        {
            // Only "hover" and "selected" are handled; any other single name is ignored. The value
            // is converted with _anyObjectToBoolean.
            if (sankeyNodePropertyName == "hover")
            {
                hover = _Utility._anyObjectToBoolean(value);
                return;
            }
            if (sankeyNodePropertyName == "selected")
            {
                selected = _Utility._anyObjectToBoolean(value);
            }
        }
        protected object _getRuleActionObject(string sankeyNodePropertyName)
        {
            if (sankeyNodePropertyName == "style")
            {
                return style;
            }
            if (sankeyNodePropertyName == "text")
            {
                return text;
            }
            if (sankeyNodePropertyName == "tooltip")
            {
                return tooltip;
            }
            return null;
        }
        #endregion
        #region HitTest
        public bool contains(IPoint point)
        {
            // Always returns true, so queryRelatedTooltipViewModel depends only on whether tooltip
            // content exists. Precise hit testing happens in _hitTest through _graphicsShape.
            return true;
        }
        #endregion
        public ITooltipContent _tooltipContent()
        {
            // HTML that is null or empty gives no tooltip. Non-empty HTML is wrapped with the
            // default tooltip text style.
            var htmlContent = _createTooltipHtmlContent(_tooltipOption);
            if (htmlContent == null)
            {
                return null;
            }
            if (htmlContent.Length > 0)
            {
                var defaultTooltipTextStyle = _getDefaultTooltipTextStyle(_getSankeyPlotView()._getSankeyPlotDefinition(), _tooltipOption);
                return new _TextTooltipContent(htmlContent, defaultTooltipTextStyle);
            }
            return null;
        }
        public IShowTooltipModel queryRelatedTooltipViewModel(double x, double y)
        {
            if (contains(DrawingFactory.buildPoint(x, y)))
            {
                if (_tooltipContent() != null)
                {
                    return this;
                }
            }
            return null;
        }
        #region Query Interface
        public override IQueryInterface queryInterface(string name)
        {
            // Answers for the node element type name, the sankey node view type names, the node
            // model, the tooltip model and the shape model. Every other name goes to the base
            // class.
            if (name == ElementType.Node.ToString() ||
                name == _ViewTypes._SankeyNodeView ||
                name == _ViewTypes._ISankeyNodeView ||
                name == _ModelTypes._ISankeyNodeModel ||
                name == _ModelTypes._IShowTooltipModel ||
                name == _ModelTypes._IShapeModel)
            {
                return this;
            }
            return base.queryInterface(name);
        }
        #endregion
        #region IShapeModel
        public List<IShape> shapes
        {
            get
            {
                // Returns a new one-element list on every read, holding the subclass's current
                // shape.
                return new List<IShape> { _shape() };
            }
        }
        #endregion
        IStyleOption _normalStyle()
        {
            // Clones the configured node style, so changes made through the style property never
            // alter the plot config's option.
            var sankeyNodeOption = _getSankeyPlotView()._getSankeyPlotDefinition()._getSankeyPlotConfigOption().node;
            if (sankeyNodeOption != null && sankeyNodeOption.style != null)
            {
                return _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(sankeyNodeOption.style);
            }
            return new _StyleOption();
        }
        #region _HitTest
        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            #region Z Level
            // A node can only be hit at its own z level.
            var isZLevelOk = _zLevel == currentZLevel;
            if (!isZLevelOk)
            {
                return null;
            }
            #endregion
            // A point inside the graphics shape is a node hit, unless a prediction rejects it. A
            // rejected hit returns null without asking the base class, while a miss or a missing
            // shape falls back to the base.
            if (_graphicsShape != null)
            {
                if (_graphicsShape._contains(point))
                {
                    var hitTestResult = new HitTestResult(point, this, this, ElementType.Node);
                    if (prediction != null)
                    {
                        if (!prediction.predicate(hitTestResult))
                        {
                            return null;
                        }
                    }
                    return hitTestResult;
                }
            }
            return base._hitTest(point, currentZLevel, prediction);
        }
        #endregion
        #region creator
        /// <summary>
        /// Clones the plot's node text option and fills a missing style, format or textStyle with
        /// an empty one, so rule paths such as "text.style.fill" reach an object. Returns null when
        /// the plot has no node text option.
        /// </summary>
        IPlotConfigTextOption _getTextOption(ISankeyPlotDefinition sankeyPlotDefinition)
        {
            var originTextOption = sankeyPlotDefinition._getNodeTextOption();
            if (originTextOption != null)
            {
                var textOption = _PlotConfigTextOptionCloneMarker._plotConfigTextOptionCloneMarker._cloneOf(originTextOption);
                if (textOption.style == null)
                    textOption.style = new _StyleOption();
                if (textOption.format == null)
                    textOption.format = new _FormatOption();
                if (textOption.textStyle == null)
                    textOption.textStyle = new _TextStyleOption();
                return textOption;
            }
            return null;
        }
        /// <summary>
        /// Like _getTextOption, but for the tooltip option, which only gets an empty style and
        /// textStyle.
        /// </summary>
        IPlotConfigTooltipOption _getTooltipOption(ISankeyPlotDefinition sankeyPlotDefinition)
        {
            var originTooltipOption = sankeyPlotDefinition._getNodeTooltipOption();
            if (originTooltipOption != null)
            {
                var tooltipOption = _PlotConfigTooltipOptionCloneMarker._plotConfigTooltipOptionCloneMarker._cloneOf(originTooltipOption);
                if (tooltipOption.style == null)
                    tooltipOption.style = new _StyleOption();
                if (tooltipOption.textStyle == null)
                    tooltipOption.textStyle = new _TextStyleOption();
                return tooltipOption;
            }
            return null;
        }
        #endregion
        #region IViewModel Implementation
        /// <summary>
        /// Layers the styles in the order normal, then selected or unselected, then hover, so hover
        /// wins. Selected and unselected apply only when the plot area has a selection. Unselected
        /// is used when neither the node nor the context is selected. For example, an unselected,
        /// hovered node in a plot with a selection gets normal, then unselected, then hover.
        /// </summary>
        protected IStyle _calculateStyle(ISankeyNodeStyleBuilder nodeStyleBuilder, ISankeyNodeView nodeView, IRenderContext context)
        {
            var normalStyle = nodeStyleBuilder._buildNodeStyle(nodeView);
            IStyle unselectedStyle = null;
            IStyle selectedStyle = null;
            IStyle hoverStyle = null;
            if (context.hasSelectionInPlotArea)
            {
                if (!_isSelected() && !context.selected)
                {
                    unselectedStyle = nodeStyleBuilder._buildNodeUnselectedStyle(this);
                }
                else
                {
                    selectedStyle = nodeStyleBuilder._buildNodeSelectedStyle(this);
                }
            }
            if (_isHover())
            {
                hoverStyle = nodeStyleBuilder._buildNodeHoverStyle(nodeView);
            }
            var res = _StyleUtility._buildStyle();
            _StyleUtility._applyAllStyle(res, normalStyle);
            _StyleUtility._applyAllStyle(res, selectedStyle);
            _StyleUtility._applyAllStyle(res, unselectedStyle);
            _StyleUtility._applyAllStyle(res, hoverStyle);
            return res;
        }
        /// <summary>
        /// Builds only the normal node style from the node style builder.
        /// </summary>
        protected IStyle _buildStyle()
        {
            var res = _StyleUtility._buildStyle();
            _StyleUtility._applyStyle(res, _nodeStyleBuilder._buildNodeStyle(this));
            return res;
        }
        /// <summary>
        /// Uses the same layering as _calculateStyle, but writes into an existing style after
        /// clearing it and merges with _applyStyle instead of _applyAllStyle.
        /// </summary>
        protected void _applyStyle(IStyle style, IRenderContext context)
        {
            _StyleUtility._clearStyle(style);
            _StyleUtility._applyStyle(style, _buildStyle());
            if (context.hasSelectionInPlotArea)
            {
                if (!_isSelected() && !context.selected)
                {
                    _StyleUtility._applyStyle(style, _nodeStyleBuilder._buildNodeUnselectedStyle(this));
                }
                else
                {
                    _StyleUtility._applyStyle(style, _nodeStyleBuilder._buildNodeSelectedStyle(this));
                }
            }
            if (_isHover())
            {
                _StyleUtility._applyStyle(style, _nodeStyleBuilder._buildNodeHoverStyle(this));
            }
        }
        /// <summary>
        /// Starts from a clone of the default text style so the shared default is not modified. It
        /// then applies, in order, the DV config style and text style, the tooltip fill and line
        /// style, the plot's text style and the tooltip text style, so later settings override
        /// earlier ones.
        /// </summary>
        IStyle _getDefaultTooltipTextStyle(ISankeyPlotDefinition sankeyPlotDefinition, IPlotConfigTooltipOption tooltipOption)
        {
            var textStyle = _StyleCloneMaker._styleCloneMaker._cloneOf(_ViewUtility._defaultTextStyle());
            var dvConfigOption = sankeyPlotDefinition._getDvConfigOption();
            _OptionUtility._applyFillStyleFromStyleOption(textStyle, dvConfigOption.style);
            _OptionUtility._applyLineStyleFromStyleOption(textStyle, dvConfigOption.style);
            _OptionUtility._applyTextStyleOption(textStyle, dvConfigOption.textStyle);
            _OptionUtility._applyFillStyleFromStyleOption(textStyle, tooltipOption.style);
            _OptionUtility._applyLineStyleFromStyleOption(textStyle, tooltipOption.style);
            _OptionUtility._applyTextStyleOption(textStyle, sankeyPlotDefinition._plotConfigOption.textStyle);
            _OptionUtility._applyTextStyleOption(textStyle, tooltipOption.textStyle);
            return textStyle;
        }
        #endregion
    }
}
