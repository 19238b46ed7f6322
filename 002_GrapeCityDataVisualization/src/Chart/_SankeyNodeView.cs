/*
 * Abstract base for one node of a Sankey plot, owned by a Sankey plot view. The constructor stores
 * the node's value and style builder and takes its text and tooltip options from the plot
 * definition. It then asks the builder for the palette colour. Hover and selected flags, a lazily
 * created style option and cached adorner points are kept per node. Conditional formatting rules
 * write into the flags or into the style, text or tooltip objects by property path. Subclasses
 * supply the shape, adorner points and tooltip HTML, which the hit testing, tooltip and layered
 * style code here rely on.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Chart
{
  public abstract class _SankeyNodeView : _BaseView<ISankeyPlotView>, ISankeyNodeView, IView, IQueryInterface, IModelView, IViewWithHitTest, IViewModel, IModel, IHoverView, IAdornerSelectingView, ISelectingView, ISupportConditionalFormattingRuleView, ISupportConditionalFormattingRuleActionPropertyAccessor, ISankeyNodeModel, IShowTooltipModel, IQueryShowTooltipModel, IShapeModel
  {
    /// <summary>
    /// Subclasses supply the node's weight, index, drawn shape, adorner points and tooltip HTML; of
    /// these, this class itself calls only _shape, _createAdornerLocations and
    /// _createTooltipHtmlContent.
    /// </summary>
    public abstract double _weight();

    public abstract int _getIndex();
    protected abstract IShape _shape();
    protected abstract List<IPoint> _createAdornerLocations();
    protected abstract string _createTooltipHtmlContent(IPlotConfigTooltipOption tooltipOption);

    /// <summary>
    /// The palette colour is built last, after the value, builder and options are set, because the
    /// colour builder is handed this node; with no builder given, a _SankeyNodeStyleBuilder created
    /// with a default argument is used.
    /// </summary>
    public _SankeyNodeView(ISankeyPlotView ownerView, DataValueType value, ISankeyNodeStyleBuilder nodeStyleBuilder = default) : base(ownerView)
    {
      _value = value;
      _nodeStyleBuilder = nodeStyleBuilder ?? new _SankeyNodeStyleBuilder(default);
      _textOption = _getTextOption(_getSankeyPlotView()._getSankeyPlotDefinition());
      _tooltipOption = _getTooltipOption(_getSankeyPlotView()._getSankeyPlotDefinition());
      _paletteColor = _nodeStyleBuilder._nodeColorBuilder._buildNodeColor(this);
    }

    /// <summary>
    /// Any selection anywhere in the plot area switches the style code into selected/unselected
    /// mode for every node, not only for selected ones.
    /// </summary>
    protected bool _hasSelectionInPlotArea()
    {
      return _owner._getLayoutView()._getPlotAreaView()._hasSelection();
    }

    #region cahce
    /// <summary>
    /// Null means not yet computed; _getAdornerLocations fills it on demand and _afterShapeChanged
    /// resets it.
    /// </summary>
    private List<IPoint> cachedAdornerLocations;
    private bool cachedIsSelected = false;
    private bool cachedIsHover = false;
    /// <summary>
    /// Stays null until the style getter is first read; _internalStyle reads it without forcing
    /// creation.
    /// </summary>
    private IStyleOption _styleOption;
    /// <summary>
    /// Set by subclasses; while it is null, _hitTest never reports a hit.
    /// </summary>
    protected IGraphicsShape _graphicsShape;

    /// <summary>
    /// Subclasses call this when the shape changes so the next _getAdornerLocations rebuilds the
    /// points instead of returning stale ones.
    /// </summary>
    protected void _afterShapeChanged()
    {
      cachedAdornerLocations = null;
    }
    #endregion

    #region value
    public DataValueType value => _value;
    public DataValueType _value { get; private set; }
    #endregion

    #region _nodeStyleBuilder
    public ISankeyNodeStyleBuilder _nodeStyleBuilder { get; private set; }
    #endregion

    #region property + _property
    public IPlotConfigTextOption text => _textOption;
    public IPlotConfigTooltipOption tooltip => _tooltipOption;
    public IStyleOption style
    {
      get
      {
        _styleOption ??= _createStyleOption();
        return _styleOption;
      }
    }

    /// <summary>
    /// The setters only store the flag; the new state shows up the next time _applyStyle or
    /// _calculateStyle runs.
    /// </summary>
    public bool hover { get => _isHover(); set => _updateHover(value); }
    public bool selected { get => _isSelected(); set => _updateSelected(value); }

    public ElementType type => ElementType.Node;
    public IViewModel parent => _getSankeyPlotView();

    public ISankeyPlotView _getSankeyPlotView()
    {
      return _owner;
    }
    #endregion

    #region _textOption
    public IPlotConfigTextOption _textOption { get; private set; }

    /// <summary>
    /// Returns null when the definition has no node text option; otherwise it fills any null style,
    /// format or textStyle with empty options, so rule paths such as a text style property always
    /// find an object to write into.
    /// </summary>
    private static IPlotConfigTextOption _getTextOption(ISankeyPlotDefinition plotDefinition)
    {
      var plotConfigTextOption = plotDefinition._getNodeTextOption();
      if (plotConfigTextOption != default)
      {
        var textOption = _PlotConfigTextOptionCloneMarker._plotConfigTextOptionCloneMarker._cloneOf(plotConfigTextOption);
        textOption.style ??= new _StyleOption();
        textOption.format ??= new _FormatOption();
        textOption.textStyle ??= new _TextStyleOption();
        return textOption;
      }
      return default;
    }
    #endregion

    #region _tooltipOption
    public IPlotConfigTooltipOption _tooltipOption { get; private set; }

    /// <summary>
    /// Same pattern as _getTextOption, but only style and textStyle are filled in, since the
    /// tooltip option has no format here.
    /// </summary>
    private static IPlotConfigTooltipOption _getTooltipOption(ISankeyPlotDefinition plotDefinition)
    {
      var plotConfigTooltipOption = plotDefinition._getNodeTooltipOption();
      if (plotConfigTooltipOption != default)
      {
        var tooltipOption = _PlotConfigTooltipOptionCloneMarker._plotConfigTooltipOptionCloneMarker._cloneOf(plotConfigTooltipOption);
        tooltipOption.style ??= new _StyleOption();
        tooltipOption.textStyle ??= new _TextStyleOption();
        return tooltipOption;
      }
      return default;
    }
    #endregion

    #region _paletteColor
    public IColor _paletteColor { get; private set; }
    #endregion

    public ISankeyNodeModel _toSankeyNodeModel()
    {
      return this;
    }

    public IStyleOption _internalStyle()
    {
      // Unlike the style property, this never creates the option, so callers can tell whether
      // anything has touched the node style yet.
      return _styleOption ?? default;
    }

    /// <summary>
    /// Uses the node style from the plot config option when both the node option and its style
    /// exist; otherwise starts from an empty _StyleOption.
    /// </summary>
    private IStyleOption _createStyleOption()
    {
      var sankeyNodeOption = _getSankeyPlotView()._getSankeyPlotDefinition()._getSankeyPlotConfigOption().node;
      if (sankeyNodeOption != default && sankeyNodeOption.style != default)
      {
        return _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(sankeyNodeOption.style);
      }
      return new _StyleOption();
    }

    public bool _isHover()
    {
      return cachedIsHover;
    }

    public void _updateHover(bool value)
    {
      if (cachedIsHover != value)
      {
        cachedIsHover = value;
      }
    }

    #region applyConditionFormattingRules
    /**
     * @internal
     */
    public List<IPoint> _getAdornerLocations()
    {
      cachedAdornerLocations ??= _createAdornerLocations();
      return cachedAdornerLocations;
    }

    public bool _isSelected()
    {
      return cachedIsSelected;
    }

    public void _updateSelected(bool value)
    {
      if (cachedIsSelected != value)
      {
        cachedIsSelected = value;
      }
    }
    #endregion

    #region conditionalFormattingRuleView
    /**
     * @internal
     */
    public void _applyConditionFormattingRule(IConditionalFormattingRule rule)
    {
      rule._evaluate(this);
    }
    /**
     * @internal
     */
    public void _afterApplyConditionFormattingRules()
    {

    }

    /// <summary>
    /// A single segment only reaches hover or selected. With several segments, for example a path
    /// that slices into "style" and "fill", the first segment is offered to _setRuleActionValue,
    /// which ignores it. The loop then has no intermediate segments to walk, and "fill" is set on
    /// the object returned by the style property.
    /// </summary>
    public void _setRuleActionPropertyValue(string ruleActionPropertyName, object ruleActionPropertyValue)
    {
      if (_Utility._isNullOrEmptyString(ruleActionPropertyName))
      {
        return;
      }

      var paths = _EscapedCharacterStringUtility.slicePathArray(ruleActionPropertyName);
      switch (paths.Count)
      {
        case 0:
          break;
        case 1:
          var sankeyNodePropertyName = paths[0];
          _setRuleActionValue(sankeyNodePropertyName, ruleActionPropertyValue);
          break;
        default:
          sankeyNodePropertyName = paths[0];
          _setRuleActionValue(sankeyNodePropertyName, ruleActionPropertyValue);
          var obj = _getRuleActionObject(sankeyNodePropertyName);
          var subParthStringArray = ArrayExtension.slice(paths, 1);
          // Walks every segment except the last. If an object along the way handles paths itself,
          // it receives the remaining segments joined with no separator, and this method stops.
          for (var i = 0; i < subParthStringArray.Count - 1; i++)
          {
            var path = subParthStringArray[i];
            if (obj is ISupportConditionalFormattingRuleActionPropertyAccessor)
            {
              (obj as ISupportConditionalFormattingRuleActionPropertyAccessor)._setRuleActionPropertyValue(string.Join("", subParthStringArray), ruleActionPropertyValue);
              return;
            }
            else
            {
              obj = _RuleActionUtility._getValueFromPath(obj, path);
            }
            // A missing intermediate object ends the rule silently, with nothing written.
            if (obj == default)
            {
              return;
            }
          }
          // The object is null here when the first segment is not style, text or tooltip, or when
          // text or tooltip was never configured.
          if (obj != default)
          {
            _Utility._setPropertyValue(obj, subParthStringArray[subParthStringArray.Count - 1], ruleActionPropertyValue);
          }

          break;
      }
    }

    /// <summary>
    /// Only hover and selected are accepted by name; any other name is ignored. The value is
    /// coerced with _anyObjectToBoolean, so a rule can pass any type.
    /// </summary>
    protected void _setRuleActionValue(string sankeyNodePropertyName, object value)
    {
      switch (sankeyNodePropertyName)
      {
        case "hover":
          hover = _Utility._anyObjectToBoolean(value);
          break;
        case "selected":
          selected = _Utility._anyObjectToBoolean(value);
          break;
      }
    }

    /// <summary>
    /// Reading style creates the style option on first use; text and tooltip return whatever the
    /// constructor obtained, which may be null.
    /// </summary>
    protected object _getRuleActionObject(string sankeyNodePropertyName)
    {
      switch (sankeyNodePropertyName)
      {
        case "style":
          return style;
        case "text":
          return text;
        case "tooltip":
          return tooltip;
      }
      return default;
    }
    #endregion

    #region hittestable
    /**
     * @internal
     */
    public bool contains(IPoint point)
    {
      // Every point counts as inside, so queryRelatedTooltipViewModel decides only by whether
      // tooltip content exists.
      return true;
    }

    /**
     * @internal
     */
    public virtual IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
    {
      // A hit needs a matching z level, a graphics shape that contains the point and, when a
      // prediction is given, a result that its predicate accepts.
      if (_zLevel != currentZLevel) return default;
      if (_graphicsShape != null)
      {
        if (_graphicsShape._contains(point))
        {
          var result = new HitTestResult(point, this, this, ElementType.Node, default);
          if (prediction != default)
          {
            if (prediction == default || !prediction.predicate(result))
            {
              return default;
            }
          }
          return result;
        }
      }
      return default;
    }
    #endregion

    #region showTooltip
    /**
     * @internal
     */
    public ITooltipContent _tooltipContent()
    {
      // Null or empty HTML from the subclass means no tooltip at all, which also makes
      // queryRelatedTooltipViewModel return null.
      var tooltipHtmlContent = _createTooltipHtmlContent(_tooltipOption);
      if (tooltipHtmlContent != default && tooltipHtmlContent.Length > 0)
      {
        var tooltipStyle = _tooltipStyle(_getSankeyPlotView()._getSankeyPlotDefinition(), _tooltipOption);
        return new _TextTooltipContent(tooltipHtmlContent, tooltipStyle);
      }
      return default;
    }

    /**
     * @internal
     */
    public IShowTooltipModel queryRelatedTooltipViewModel(double x, double y)
    {
      return contains(DrawingFactory.buildPoint(x, y))
      && _tooltipContent() != default
      ? this : default;
    }
    #endregion

    #region queryInterface
    /**
     * @override
     */
    public override IQueryInterface queryInterface(string name)
    {
      // These four names resolve to the node itself; all other names go to the base view.
      switch (name)
      {
        case "sankeyNodeViewModel":
        case "hittestable":
        case "showTooltip":
        case "shape":
          return this;
      }
      return base.queryInterface(name);
    }
    #endregion

    #region shape
    /// <summary>
    /// Builds a new one-element list on each read, calling _shape every time.
    /// </summary>
    public List<IShape> shapes => new List<IShape>() { _shape() };
    #endregion

    #region calculate style
    /// <summary>
    /// Layers are applied in the order base node, selected, unselected, hover. At most one of
    /// selected and unselected is built, and only while the plot area has a selection. Layers left
    /// null are passed to _applyAllStyle as well.
    /// </summary>
    protected IStyle _calculateStyle(ISankeyNodeStyleBuilder nodeStyleBuilder, ISankeyNodeView nodeView, IRenderContext context)
    {
      IStyle unselectedStyle = default,
        selectedStyle = default,
        hoverStyle = default;
      var nodeStyle = nodeStyleBuilder._buildNodeStyle(nodeView);
      bool hasSelection = _hasSelectionInPlotArea();
      if (hasSelection)
      {
        if (_isSelected())
        {
          selectedStyle = nodeStyleBuilder._buildNodeSelectedStyle(this);
        }
        else
        {
          unselectedStyle = nodeStyleBuilder._buildNodeUnselectedStyle(this);
        }
      }
      if (_isHover())
      {
        hoverStyle = nodeStyleBuilder._buildNodeHoverStyle(nodeView);
      }
      var style = _StyleUtility._buildStyle();
      _StyleUtility._applyAllStyle(style, nodeStyle);
      _StyleUtility._applyAllStyle(style, selectedStyle);
      _StyleUtility._applyAllStyle(style, unselectedStyle);
      _StyleUtility._applyAllStyle(style, hoverStyle);
      return style;
    }

    protected IStyle _buildStyle()
    {
      var style = _StyleUtility._buildStyle();
      _StyleUtility._applyStyle(style, _nodeStyleBuilder._buildNodeStyle(this));
      return style;
    }

    /// <summary>
    /// The target style is cleared first so nothing from an earlier state survives. For example,
    /// with a selection in the plot area and this node hovered but not selected, the layers are
    /// base, then unselected, then hover.
    /// </summary>
    protected void _applyStyle(IStyle style, IRenderContext context)
    {
      _StyleUtility._clearStyle(style);
      _StyleUtility._applyStyle(style, _buildStyle());
      bool hasSelection = _hasSelectionInPlotArea();
      if (hasSelection)
      {
        if (_isSelected())
        {
          _StyleUtility._applyStyle(style, _nodeStyleBuilder._buildNodeSelectedStyle(this));
        }
        else
        {
          _StyleUtility._applyStyle(style, _nodeStyleBuilder._buildNodeUnselectedStyle(this));
        }
      }
      if (_isHover())
      {
        _StyleUtility._applyStyle(style, _nodeStyleBuilder._buildNodeHoverStyle(this));
      }
    }
    #endregion

    #region tooltipStyle
    /// <summary>
    /// Starts from the default text style passed through _cloneOf. The global fill, line and text
    /// settings go on first, then the tooltip fill and line, then the plot config text style, and
    /// finally the tooltip text style. The caller passes _tooltipOption, whose style and textStyle
    /// _getTooltipOption filled in.
    /// </summary>
    private IStyle _tooltipStyle(ISankeyPlotDefinition plotDefinition, IPlotConfigTooltipOption tooltipOption)
    {
      var style = _StyleCloneMaker._styleCloneMaker._cloneOf(_ViewUtility._defaultTextStyle());
      var dvConfigOption = plotDefinition._getDvConfigOption();
      _OptionUtility._applyFillStyleFromStyleOption(style, dvConfigOption.style);
      _OptionUtility._applyLineStyleFromStyleOption(style, dvConfigOption.style);
      _OptionUtility._applyTextStyleOption(style, dvConfigOption.textStyle);

      _OptionUtility._applyFillStyleFromStyleOption(style, tooltipOption.style);
      _OptionUtility._applyLineStyleFromStyleOption(style, tooltipOption.style);
      _OptionUtility._applyTextStyleOption(style, plotDefinition._plotConfigOption.textStyle);
      _OptionUtility._applyTextStyleOption(style, tooltipOption.textStyle);
      return style;
    }
    #endregion

  }
}
