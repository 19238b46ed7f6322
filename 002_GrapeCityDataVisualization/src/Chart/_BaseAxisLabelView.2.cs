/*
 * Represents one axis label as a view and as a model: it stores the label text, its data value and
 * keys, and produces a lazily created text view that does the actual measuring, laying out and
 * rendering. The constructor merges the axis text and label options into one label text option,
 * and the base and hover styles are layered from plot area, axis and config options on first use.
 * Layout code sets the angle, pivot, rotated rectangle, overlap and auto overflow; drawing then
 * applies the rotation and hit testing uses the rectangle. Conditional formatting reaches the
 * label through dotted property paths, and hierarchical labels link to parents and children.
 */
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;
using System.Linq;
using GrapeCity.DataVisualization.Chart.Utilities;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.Chart.Options;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Chart
{
  public abstract class _BaseAxisLabelView :
    _BaseView<IAxisView>,
    IAxisHierarchicalLabelView,
    IAxisLabelView,
    IOverlapLabelView,
    ILabelView,
    IView,
    IQueryInterface,
    IHoverView,
    IIdentityView,
    ISupportConditionalFormattingRuleView,
    ISupportConditionalFormattingRuleActionPropertyAccessor,
    IAxisLabelModel,
    IViewModel,
    IModel,
    ITreeNode<IAxisHierarchicalLabelView>,
    IShapeModel
  {
    public List<DataValueType> _keys { get; private set; }

    private string _cachedId;
    private bool _hover = false;
    private ITextStyleOption _textStyleOptionBase;
    /// <summary>
    /// Overflow chosen by layout; it applies only when the label's own text option sets none, and
    /// changing it marks the text view for rebuilding.
    /// </summary>
    private TextOverflow? _autoOverflow;

    private ITextView _cachedTextView;
    /// <summary>
    /// Set by _setAutoOverflow and cleared by _measure, which then drops the cached text view so it
    /// is rebuilt with the new overflow.
    /// </summary>
    private bool _drawingDirty = false;

    /// <summary>
    /// Angle in degrees, converted to radians when drawing; _textLocation is the pivot of that
    /// rotation.
    /// </summary>
    private double? _textAngle;
    private IPoint _textLocation;
    /// <summary>
    /// Starts as a zero-size rectangle so hit testing and shapes have a value before layout sets
    /// one.
    /// </summary>
    private IRectangleShape _rotatedRectangle = new _RectangleShape(0, 0, 0, 0, 0);
    /// <summary>
    /// Both styles are built once on first use and kept for the life of the label.
    /// </summary>
    private IStyle _baseStyle;
    private IStyle _hoverNormalStyle;
    protected string _label;
    protected List<string> _wordSeparators;

    public _BaseAxisLabelView(
      IAxisView axisView,
      string label,
      DataValueType value,
      List<DataValueType> keys,
      List<string> wordSeparators = null
    ) : base(axisView)
    {
      _value = value;

      _label = label;

      _keys = keys;

      _wordSeparators = wordSeparators;

      this._parent = null;
      this._children = new List<IAxisHierarchicalLabelView>();
      this._overlap = null;

      // Needs the owner set by the base constructor, because it reads the axis definition through
      // _getAxisView.
      this._createStyleFromAxisStyle();
    }
    /// <summary>
    /// Links both ways by appending this label to the parent's children; calling it twice for the
    /// same parent appends this label twice.
    /// </summary>
    public void _setParent(IAxisHierarchicalLabelView parent)
    {
      this._parent = parent;
      parent._getChildren().push(this);
    }
    public IAxisHierarchicalLabelView _getParent() => this._parent;
    public List<IAxisHierarchicalLabelView> _getChildren() => this._children;

    private IAxisHierarchicalLabelView _parent = null;
    private readonly List<IAxisHierarchicalLabelView> _children= new List<IAxisHierarchicalLabelView>();

    /// <summary>
    /// Goes through _textView, so a hover change creates the text view if it does not exist yet.
    /// </summary>
    protected void _onHoverChanged()
    {
      this._textView()._updateHover(this._isHover());
    }

    /// <summary>
    /// Concatenates the value text and the label, prefixes keyPrefix and hashes the result; for
    /// value 5 and label "Q1" the hashed input is keyPrefix plus "5Q1".
    /// </summary>
    protected virtual string _createIdentityContent()
    {
      string content = value.toString() + label;
      return _Utility._hashCode(keyPrefix + content);
    }

    public bool hover {
      get {
        return _isHover();
      }
      set {
        _updateHover(value);
      }
    }

    public DataValueType _value { get; private set; }
    public virtual string label { get { return _label; } }

    public double? _getTextAngle()
    {
      return this._textAngle;
    }

    public void _setTextAngle(double? value)
    {
      this._textAngle = value;
    }

    public IPoint _getTextLocation()
    {
      return this._textLocation;
    }

    public void _setTextLocation(IPoint value)
    {
      this._textLocation = value;
    }

    public IRectangleShape _getRotatedRectangle()
    {
      return this._rotatedRectangle;
    }

    public void _setRotatedRectangle(IRectangleShape value)
    {
      if (!this._rotatedRectangle.equalsWith(value))
        this._rotatedRectangle = value;
    }

    /// <summary>
    /// Starts from an empty style and writes plot area, axis, the label's own text option and
    /// config options into the same object in this fixed order, so reordering the calls can change
    /// the resulting style.
    /// </summary>
    private IStyle _getBaseStyle()
    {
      if (this._baseStyle == null)
      {
        IStyle style = _StyleUtility._buildStyle(null, null, null, null, null, null, null);

        var plotAreaStyleOption = this._getAxisView()._getCoordinateSystemView()._getDefinition()._getPlotAreaOption().style;
        _OptionUtility._applyLineStyleFromStyleOption(style, plotAreaStyleOption);

        var plotAreaTestStyleOption = this._getAxisView()._getCoordinateSystemView()._getDefinition()._getPlotAreaOption().textStyle;
        _OptionUtility._applyTextStyleOption(style, plotAreaTestStyleOption);

        var axisStyleOption = this._getAxisView()._getDefinition()._option.style;
        _OptionUtility._applyLineStyleFromStyleOption(style, axisStyleOption);

        _OptionUtility._applyTextStyleOption(style, this._textStyleOptionBase);

        _OptionUtility._applyFillStyleFromStyleOption(style, axisStyleOption);

        var dvConfigStyleOption = this._getAxisView()._getCoordinateSystemView()._getDefinition()._getDvConfigOption().style;
        _OptionUtility._applyFillStyleFromStyleOption(style, dvConfigStyleOption);

        _OptionUtility._applyFillStyleFromStyleOption(style, plotAreaStyleOption);

        _OptionUtility._applyLineStyleFromStyleOption(style, dvConfigStyleOption);

        var dvConfigTextStyleOption = this._getAxisView()._getCoordinateSystemView()._getDefinition()._getDvConfigOption().textStyle;
        _OptionUtility._applyTextStyleOption(style, dvConfigTextStyleOption);

        this._baseStyle = style;
      }

      return this._baseStyle;
    }

    /// <summary>
    /// Works on a clone so applying the axis hover text options leaves the cached base style
    /// unchanged.
    /// </summary>
    private IStyle _getHoverNormalStyle()
    {
      if (this._hoverNormalStyle == null)
      {
        IStyle style = _StyleCloneMaker._styleCloneMaker._cloneOf(this._getBaseStyle());

        var hoverTextStyleOption = this._getAxisView()._getDefinition()._option.hoverStyle;
        _OptionUtility._applyTextStyleOption(style, hoverTextStyleOption);

        this._hoverNormalStyle = style;
      }

      return this._hoverNormalStyle;
    }

    /// <summary>
    /// Falls back in order: label text option, auto overflow, plot area text style, config text
    /// style, then Visible; with none of them set the result is Visible.
    /// </summary>
    public TextOverflow _textOverflow()
    {
      TextOverflow? overflow = _textStyleOptionBase.overflow;
      if (overflow == null) overflow = this._autoOverflow;

      var definition = this._getAxisView()._getCoordinateSystemView()._getDefinition();
      if (overflow == null)
      {
        if (definition._getPlotAreaOption().textStyle != null)
          overflow = definition._getPlotAreaOption().textStyle.overflow;
      }

      if (overflow == null)
      {
        if (definition._getDvConfigOption().textStyle != null)
          overflow = definition._getDvConfigOption().textStyle.overflow;
      }

      return _EnumExtension._toNonNullEnum(overflow, TextOverflow.Visible);
    }

    /// <summary>
    /// Same fallback as _textOverflow without the auto overflow step; returns null when no source
    /// sets an alignment.
    /// </summary>
    private HAlign? _alignment()
    {
      var definition = this._getAxisView()._getCoordinateSystemView()._getDefinition();
      HAlign? align = _textStyleOptionBase.alignment;
      if (align == null && definition._getPlotAreaOption().textStyle != null)
        align = definition._getPlotAreaOption().textStyle.alignment;
      if (align == null && definition._getDvConfigOption().textStyle != null)
        align = definition._getDvConfigOption().textStyle.alignment;
      return align;
    }

    /// <summary>
    /// Built once from the current label, overflow and styles; it is rebuilt only after _measure
    /// discards it, so later option changes are not seen until then.
    /// </summary>
    public ITextView _textView()
    {
      if (this._cachedTextView == null)
      {
        this._cachedTextView = new _TextView(
          this,
          label,
          this._textOverflow(),
          null,
          HAlign.Center,
          VAlign.Middle,
          this._getBaseStyle(),
          this._getHoverNormalStyle(),
          this._alignment(),
          this._wordSeparators
        );
      }
      return this._cachedTextView;
    }

    /// <summary>
    /// Overlap marked true hides the label; null or false leaves the base visibility.
    /// </summary>
    public override bool _isVisible()
    {
      return base._isVisible() && (this._overlap == null || this._overlap.Value == false);
    }

    public IRectangleViewMetricsResult _measure(IRender render, ISize suggestedSize)
    {
      //for limitLabelCombinedWithStock and related features
      //when measure again, if it's already drawn once
      //we need to measure it again
      //also see _drawingDirty related code
      if (this._drawingDirty)
      {
        this._cachedTextView = null;
        this._drawingDirty = false;
      }
      // Must run before _layout and drawing so the text view has current metrics.
      return this._textView()._measure(render, suggestedSize);
    }

    public void _layout(IRender render, IRectangle rectangle, IRenderContext context)
    {
      this._textView()._layout(render, rectangle, context);
    }

    protected override void _drawView(IRender render, IRenderContext context)
    {
      // Rotates only for a nonzero angle with a known pivot; otherwise the transform is cleared so
      // a rotation from an earlier draw does not remain.
      double? angle = this._getTextAngle();
      var textLocation = this._getTextLocation();
      if (angle != null && angle != 0 && textLocation != null)
      {
        var matrix = _MatrixUtility._buildRotateMatrix(_Utility._degreeToRadian(angle.Value), textLocation);
        this._textView()._transform = matrix;
      }
      else
      {
        this._textView()._transform = null;
      }

      this._textView()._render(render, context);
    }

    public override IQueryInterface queryInterface(string name)
    {
      // Both names resolve to this same object; any other name goes to the base lookup.
      if (name == "HierarchicalLabel" || name == "HoverView")
        return this;

      return base.queryInterface(name);
    }

    /// <summary>
    /// Clones the axis text option before merging labelStyle into it, so the axis option itself is
    /// not modified; a missing axis text option gives an empty one.
    /// </summary>
    private void _createStyleFromAxisStyle()
    {
      ITextStyleOption hoveredTextStyleOption = this._getAxisView()._getDefinition()._option.textStyle;
      _TextStyleOption styleOption =
          hoveredTextStyleOption == null ? new _TextStyleOption(null, null) :
          (_TextStyleOption)_TextStyleOptionCloneMarker._textStyleOptionCloneMarker._cloneOf(hoveredTextStyleOption);

      _TextStyleOptionExtension._mergeToInternalTextStyleOption(styleOption, this._getAxisView()._getDefinition()._option.labelStyle);

      this._textStyleOptionBase = styleOption;
    }

    public bool _canLabelWrap(IAxisLabelLayoutPolicy axisLabelLayoutPolicy, IRender render, ISize suggestedSize)
    {
      // Returns true only when the policy's answer equals true for the label and the suggested
      // width.
      return (axisLabelLayoutPolicy._canWordWrap(this.label, suggestedSize.width, render) == true) ? true : false;
    }

    public TextOverflow? _getAutoOverflow()
    {
      return this._autoOverflow;
    }

    /// <summary>
    /// Only a real change marks drawing dirty, so setting the same value again causes no rebuild.
    /// </summary>
    public void _setAutoOverflow(TextOverflow? value)
    {
      if (this._autoOverflow != value)
      {
        this._autoOverflow = value;
        this._drawingDirty = true;
      }
    }

    /// <summary>
    /// Tests against the rotated rectangle, so rotated labels are hit on their turned outline;
    /// other levels return null, and a miss falls through to the base test.
    /// </summary>
    public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
    {
      if (this._zLevel != currentZLevel)
        return null;

      var rect = this._getRotatedRectangle();
      if (rect != null && _ShapeUtil._shapeContainsPoint(rect, point) && this._visible)
      {
        var result = new HitTestResult(point, this, this, ElementType.AxisLabel, null);

        // A hit rejected by the prediction returns null instead of falling through to the base
        // test.
        if (prediction != null)
        {
          if (prediction == null || !prediction.predicate(result))
          {
            return null;
          }
        }

        return result;
      }

      return base._hitTest(point, currentZLevel, prediction);
    }

    public IAxisView _getAxisView() => this._owner;

    /// <summary>
    /// Tri-state: null means overlap was not evaluated, true hides the label in _isVisible.
    /// </summary>
    private bool? _overlap;
    public bool? _getOverlap() => this._overlap;
    public void _setOverlap(bool? value)
    {
      this._overlap = value;
    }

    public bool _isHover()
    {
      return this._hover;
    }

    public void _updateHover(bool value)
    {
      if (this._hover != value)
      {
        this._hover = value;
        this._onHoverChanged();
      }
    }

    public string _id()
    {
      // Computed on first call and cached; the axis id is prefixed to the hashed value and label
      // content.
      if (this._cachedId == null)
      {
        string valueInfo = this._createIdentityContent();
        this._cachedId = this._getAxisView()._id() + valueInfo;
      }
      return this._cachedId;
    }

    public void _applyConditionFormattingRule(IConditionalFormattingRule rule)
    {
      rule._evaluate(this);
    }

    public void _afterApplyConditionFormattingRules()
    {
      //don't need apply chain to data point
    }

    /// <summary>
    /// An empty name is ignored. One segment sets a direct property; more segments resolve the
    /// first through _getRuleActionObject, walk the middle segments and set the last one. For
    /// "textStyle.color" the list after the first part is just "color", the loop runs zero times
    /// and "color" is set on the label text option.
    /// </summary>
    public void _setRuleActionPropertyValue(string ruleActionPropertyName, object ruleActionPropertyValue)
    {
      if (_Utility._isNullOrEmptyString(ruleActionPropertyName))
      {
        return;
      }

      List<string> pathParts = _EscapedCharacterStringUtility.slicePathArray(ruleActionPropertyName);

      string actionPropertyName;

      switch (pathParts.Count)
      {
        case 1:
          actionPropertyName = (pathParts[0]);
          _setRuleActionValue(actionPropertyName, ruleActionPropertyValue);
          break;
        default:
          {
            actionPropertyName = pathParts[0];
            object value = this._getRuleActionObject(actionPropertyName);
            List<string> subRuleActionPropertyNames = pathParts.slice(1);
            for (int i = 0; i < subRuleActionPropertyNames.Count - 1; i++)
            {
              string name = subRuleActionPropertyNames[i];
              // An object that handles paths itself receives the whole remaining path joined with
              // dots and finishes the assignment.
              if (value is ISupportConditionalFormattingRuleActionPropertyAccessor)
              {
                (value as ISupportConditionalFormattingRuleActionPropertyAccessor)._setRuleActionPropertyValue(string.Join(".", subRuleActionPropertyNames), ruleActionPropertyValue);
                return;
              }
              else
              {
                value = _RuleActionUtility._getValueFromPath(value, name);
                // A missing intermediate object ends the assignment silently.
                if (value == null)
                {
                  return;
                }
              }
            }

            if (value != null)
            {
              _Utility._setPropertyValue(value, subRuleActionPropertyNames[subRuleActionPropertyNames.Count - 1], ruleActionPropertyValue);
            }
          }

          break;
      }
    }

    protected void _setRuleActionValue(string seriesPropertyName, object value)
    {
      // Only "hover" is recognised; values are converted to a boolean, and other names are
      // ignored.
      switch (seriesPropertyName)
      {
        case "hover":
          this.hover = _Utility._anyObjectToBoolean(value);
          break;
      }
    }

    protected object _getRuleActionObject(string seriesPropertyName)
    {
      // Only "textStyle" resolves, returning the label text option object so property sets on it
      // change that object; other names give null and stop the path.
      switch (seriesPropertyName)
      {
        case "textStyle":
          return this.textStyle;
      }

      return null;
    }

    public string _getText()
    {
      return this._label;
    }

    public DataValueType value { get { return this._value; } }
    public ITextStyleOption textStyle { get { return this._textStyleOptionBase; } }

    public virtual List<IViewModel> relatedModels()
    {
      //only try to get value from series right not
      List<IViewModel> relatedModels = new List<IViewModel>();
      // The position in the axis label list plus one is compared with each point's x value index;
      // for the third label the index is 3.
      var index = this._getAxisView()._labelViews().indexOf(this) + 1;

      var plotViews = this._getAxisView()._getCoordinateSystemView()._getPlotViews();
      for (int i = 0; i < plotViews.Length; i++)
      {
        var plotView = plotViews[i];
        // Only cartesian plot views are searched; a point matches when its x value equals this
        // value without type comparison and its x index equals the computed index.
        if (plotView is ICartesianPlotView)
        {
          var cartesianPlotView = plotView as ICartesianPlotView;
          cartesianPlotView._traverseCartesianGroupView<ITraverseContext>((cartesianGrouView, _c) =>
          {
            cartesianGrouView._traverseCartesianSeriesView<ITraverseContext>((cartesianSeriesView, _) =>
            {
              foreach (var cartesianPointView in cartesianSeriesView._getCartesianPointViews())
              {
                var xValueIndex = cartesianPointView._getXValueIndex();
                if (_Utility._equalsWithoutType(cartesianPointView._getXValue(), this.value) && xValueIndex != null && xValueIndex == index)
                {
                  relatedModels.push(cartesianPointView);
                }
              }
            }, null);
          }, null);
        }
      }

      return relatedModels;
    }

    /// <summary>
    /// Builds a new single-element list on each get from the current rotated rectangle.
    /// </summary>
    public List<IShape> shapes
    {
      get
      {
        return new List<IShape>
        {
          this._getRotatedRectangle().clone(),
        };
      }
    }

    public ElementType type
    {
      get
      {
        return ElementType.AxisLabel;
      }
    }
    /// <summary>
    /// Returns the owning axis view, not the hierarchical parent label set by _setParent.
    /// </summary>
    public IViewModel parent {
      get {
        return this._getAxisView();
      }
    }
  }
}
