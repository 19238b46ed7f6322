/*
 * Abstract base for chart series views, built around a subclass-supplied list of point views. The
 * list is created on first use and reused. Selection is read from and written to the individual
 * points, and the series colour is inferred from the points' legend colours. The effective
 * data-point, selected and unselected style options are built by combining plot-level options with
 * series-level models, and each result is cached on first request. Conditional-formatting rules
 * write into the series through dotted property paths that resolve to colour, selection, hover or
 * the style model.
 */
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart {
  // ** class _BaseSeriesView
  // ** implements {IView}
  // ** implements {IQueryInterface}
  // ** implements {IModelView}
  // ** implements {IViewWithHitTest}
  // ** implements {IViewModel}
  // ** implements {IModel}
  // ** implements {IHoverView}
  // ** implements {ISelectingView}
  // ** implements {IIdentityView}
  // ** implements {ISupportConditionalFormattingRuleView}
  // ** implements {ISupportConditionalFormattingRuleActionPropertyAccessor}
  // ** implements {IWithDataPointStyleOption}
  // ** implements {IWithSelectedStyleOption}
  // ** implements {IWithUnselectedStyleOption}
  // ** implements {IWithDefinition<TDefinition>}
  // ** implements {IWithPointViews<TPointView>}
  // ** implements {ISeriesConfig}
  // ** implements {ISeriesModel}
  // ** implements {IShapeModel}
  public abstract class _BaseSeriesView<TDefinition, TOwnerView, TData, TPointView> : _BaseView<TOwnerView>, ISeriesView,
    IView,
    IQueryInterface,
    IModelView,
    IViewWithHitTest,
    IViewModel,
    IModel,
    IHoverView,
    ISelectingView,
    IIdentityView,
    ISupportConditionalFormattingRuleView,
    ISupportConditionalFormattingRuleActionPropertyAccessor,
    IWithDataPointStyleOption,
    IWithSelectedStyleOption,
    IWithUnselectedStyleOption,
    IWithDefinition<TDefinition>,
    IWithPointViews<TPointView>,
    ISeriesConfig,
    ISeriesModel,
    IShapeModel
    where TDefinition : class, IPlotDefinition
    where TOwnerView : class, IView, IWithDefinition<TDefinition>
    where TData : class, ISeriesData
    where TPointView : class, IPointView {

    /// <summary>
    /// Cached identity string: filled by `_id` on first request, or copied from another series by
    /// `cloneId`.
    /// </summary>
    private string _idColumn;
    private List<TPointView> _pointViews;
    /// <summary>
    /// The three fields below cache the results of the `_build...` methods; they are filled on the
    /// first getter call and then returned as is.
    /// </summary>
    private IDataPointStyleOption _dataPointStyleOption;
    private ISelectionStyleOption _selectedStyleOption;
    private ISelectionStyleOption _unselectedStyleOption;

    private bool _hover = false;
    /// <summary>
    /// Starts as the shared read-only rectangle until a subclass calls `_updateRectangle`, usually
    /// during layout.
    /// </summary>
    private IRectangle _rect = _Rectangle.ReadOnlyRect;
    /// <summary>
    /// The next three fields hold the editable series-level style models. They stay null until the
    /// matching property is first read.
    /// </summary>
    private _DataPointStyleOptionModel _style;
    private _DataPointSelectionStyleOptionModel _selectedStyle;
    private _DataPointSelectionStyleOptionModel _unselectedStyle;

    // ** field _data
    protected readonly TData _data;
    // ** field _seriesColor
    private IColor _seriesColor = null;

    /// <summary>
    /// Set by legend interaction; `_isFiltered` reports a series as filtered when either this flag
    /// or the data's own filter flag is set.
    /// </summary>
    public bool _legendFiltered { get; set; }

    // ** constructor
    public _BaseSeriesView(TOwnerView ownerView, TData data) : base(ownerView) {
      this._data = data;
      this._legendFiltered = false;
    }

    // ** method _getPointViewCount
    public int _getPointViewCount() {
      return this._getPointViews().Count;
    }

    // ** method _getDefinition
    public TDefinition _getDefinition() {
      return this._owner._getDefinition();
    }

    // ** method _getPointViews
    public List<TPointView> _getPointViews() {
      // The subclass fills the list once from `_data`; later calls return the same list instance,
      // so callers that mutate it change the series' points.
      if (this._pointViews == null) {
        this._pointViews = new List<TPointView>();
        this._appendPointViews(this._pointViews, this._data);
      }
      return this._pointViews;
    }

    // ** abstract _appendPointViews
    protected abstract void _appendPointViews(List<TPointView> pointViews, TData dataModel);

    // ** method _hasSelectionInPlotArea
    protected bool _hasSelectionInPlotArea() {
      // Reaches the plot area through the plot and layout views, so it needs `_getPlotView` to
      // return a view already attached to a layout.
      return this._getPlotView()._getLayoutView()._getPlotAreaView()._hasSelection();
    }

    // ** method _rectangle
    public IRectangle _rectangle() {
      return this._rect;
    }

    // ** method _updateRectangle
    protected void _updateRectangle(IRectangle value) {
      this._rect = value;
    }

    // ** method cloneId
    public void cloneId(ISeriesView source) {
      // Copying the source's id makes `_id` skip its own computation, so both series report the
      // same identity.
      this._idColumn = source._id();
    }

    // ** abstract _createIdentityContent
    protected abstract string _createIdentityContent();

    // ** method _layout
    public void _layout(IRender render, IRectangle rectangle, IRenderContext context) {
      this._layoutContent(render, rectangle, context);
    }

    // ** method _layoutContent
    protected virtual void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context) {
    }

    // ** method _shapes
    public virtual List<IShape> _shapes() {
      return new List<IShape>();
    }

    // ** method _createStyleModel
    protected virtual _DataPointStyleOptionModel _createStyleModel() {
      return new _DataPointStyleOptionModel(null);
    }

    // ** method _getInternalSeriesStyleOption
    public IDataPointStyleOption _getInternalSeriesStyleOption() {
      // Returns the model only when it exists and reports a change. If `style` was never read or
      // was left untouched, this is null and the plot and series options are used instead.
      if (this._style != null && this._style._isChanged()) {
        return this._style;
      }
      return null;
    }

    // ** method _createSelectedStyleModel
    protected _DataPointSelectionStyleOptionModel _createSelectedStyleModel() {
      // Seeded from the global config's selected style, then the plot config's selected style is
      // merged into it.
      var style = new _DataPointSelectionStyleOptionModel(this._getDefinition()._getDvConfigOption().selectedStyle);
      _DataPointStyleOptionExtension._mergeToInternalSelectionStyleOption(style, this._getDefinition()._plotConfigOption.selectedStyle);
      return style;
    }

    // ** method _internalSelectedStyle
    protected ISelectionStyleOption _internalSelectedStyle() {
      if (this._selectedStyle != null && this._selectedStyle._isChanged()) {
        return this._selectedStyle;
      }
      return null;
    }

    // ** method _createUnselectedStyleModel
    protected _DataPointSelectionStyleOptionModel _createUnselectedStyleModel() {
      var style = new _DataPointSelectionStyleOptionModel(this._getDefinition()._getDvConfigOption().unselectedStyle);
      _DataPointStyleOptionExtension._mergeToInternalSelectionStyleOption(style, this._getDefinition()._plotConfigOption.unselectedStyle);
      return style;
    }

    // ** method _internalUnselectedStyle
    protected ISelectionStyleOption _internalUnselectedStyle() {
      if (this._unselectedStyle != null && this._unselectedStyle._isChanged()) {
        return this._unselectedStyle;
      }
      return null;
    }

    // ** method _convertColor
    private IColor _convertColor(object value) {
      if (value == null) {
        return null;
      }

      // Values that are already colour objects are returned unchanged, not converted.
      if (value is ICssColor || value is ILinearGradientColor || value is IRadialGradientColor || value is IPatternColor) {
        return (IColor)value;
      }

      // Strings are parsed as colour options; a string that yields no option raises an
      // `OptionError` rather than returning null.
      if (_Utility._anyObjectIsString(value)) {
        var colorOption = _ColorOptionConverterUtility._toColorOptionFromString(_Utility._anyObjectToString(value), null);
        if (colorOption != null) {
          return _OptionUtility._colorFromOption(colorOption);
        }
        throw new OptionError(ErrorCode.ErrLD_CssColorFormat, value);
      }

      // A `JsonElement` is converted only if the JSON colour converter accepts it. Otherwise
      // control falls through to the final throw, as does any other unsupported type.
      if (value is JsonElement) {
        var converter = new _JsonObjectColorOptionConverter(true);
        var ctx = new _JsonDeserializerContext(null);
        var json = (JsonElement)value;
        if (converter._canConvert(json, ctx)) {
          return _OptionUtility._colorFromOption(converter._fromJson(json, ctx));
        }
      }

      throw new OptionError(ErrorCode.ErrLD_CssColorFormat, value);
    }

    // ** method _isFiltered
    public bool _isFiltered() {
      return this._data._filtered || this._legendFiltered;
    }

    // ** method _traversePointView
    public void _traversePointView(ITraverseCallback<IPointView> callback) {
      // Walks the lazily built point list, so calling this can trigger `_appendPointViews` for the
      // first time.
      _TraverseUtility._traverseArray<IPointView, TPointView>(callback, this._getPointViews());
    }

    // ** method _findPointView
    public IPointView _findPointView(PredicateCallback<IPointView> callback) {
      // Returns the first point view the callback accepts; the cast assumes the helper returns a
      // matching element or null.
      return (IPointView)_Utility._find(this._getPointViews(), a => callback(a));
    }

    // ** method _getDataPointStyleOption
    public IDataPointStyleOption _getDataPointStyleOption() {
      // Cached after the first call, so later edits to `style` do not reach this method's result.
      // Rule actions that change `style` must run before the first call here.
      if (this._dataPointStyleOption == null) {
        this._dataPointStyleOption = this._buildDataPointStyleOption();
      }
      return this._dataPointStyleOption;
    }

    // ** method _buildDataPointStyleOption
    protected IDataPointStyleOption _buildDataPointStyleOption() {
      IDataPointStyleOption seriesOption = null;
      IDataPointStyleOption styleOption = null;

      // There are three possible sources: plot-level options, the subclass's series style option,
      // and the internal `style` model (only if changed).
      var plotOption = this._getPlotView()._getDataPointStyleOption();
      seriesOption = this._getSeriesStyleOption();
      styleOption = this._getInternalSeriesStyleOption();

      // When exactly one source is present, that object itself is returned, not a merged copy.
      if (plotOption == null && styleOption == null && seriesOption == null) {
        return null;
      }
      if (plotOption != null && styleOption == null && seriesOption == null) {
        return plotOption;
      }
      if (plotOption == null && styleOption != null && seriesOption == null) {
        return styleOption;
      }
      if (plotOption == null && styleOption == null && seriesOption != null) {
        return seriesOption;
      }

      // With two or more sources, a new option is filled by merging plot, then series, then
      // internal style, in that order.
      var def = new _DataPointStyleOption(null, null);
      _DataPointStyleOptionExtension._mergeDataPointStyleOption(def, plotOption);
      _DataPointStyleOptionExtension._mergeDataPointStyleOption(def, seriesOption);
      _DataPointStyleOptionExtension._mergeDataPointStyleOption(def, styleOption);
      return def;
    }

    // ** method _getSelectedStyleOption
    public ISelectionStyleOption _getSelectedStyleOption() {
      if (this._selectedStyleOption == null) {
        this._selectedStyleOption = this._buildSelectedStyleOption();
      }
      return this._selectedStyleOption;
    }

    // ** method _buildSelectedStyleOption
    protected ISelectionStyleOption _buildSelectedStyleOption() {
      // Follows the same pattern as the data-point style, but with only two sources: plot-level
      // and the internal selected-style model.
      var plotOption = this._getPlotView()._getSelectedStyleOption();
      var styleOption = this._internalSelectedStyle();

      // When both sources exist, they are merged into a fresh option, plot first, then the
      // internal model; a single source is returned directly.
      if (plotOption != null && styleOption != null) {
        var def = new _SelectionStyleOption(null, null);
        _DataPointStyleOptionExtension._mergeSelectionStyleOption(def, plotOption);
        _DataPointStyleOptionExtension._mergeSelectionStyleOption(def, styleOption);
        return def;
      }
      if (plotOption != null) {
        return plotOption;
      }
      if (styleOption != null) {
        return styleOption;
      }
      return null;
    }

    // ** method _getUnselectedStyleOption
    public ISelectionStyleOption _getUnselectedStyleOption() {
      if (this._unselectedStyleOption == null) {
        this._unselectedStyleOption = this._buildUnselectedStyleOption();
      }
      return this._unselectedStyleOption;
    }

    // ** method _buildUnselectedStyleOption
    protected ISelectionStyleOption _buildUnselectedStyleOption() {
      // Same two-source combination as the selected style, using the unselected options and model.
      var plotOption = this._getPlotView()._getUnselectedStyleOption();
      var styleOption = this._internalUnselectedStyle();

      if (plotOption != null && styleOption != null) {
        var def = new _SelectionStyleOption(null, null);
        _DataPointStyleOptionExtension._mergeSelectionStyleOption(def, plotOption);
        _DataPointStyleOptionExtension._mergeSelectionStyleOption(def, styleOption);
        return def;
      }
      if (plotOption != null) {
        return plotOption;
      }
      if (styleOption != null) {
        return styleOption;
      }
      return null;
    }

    // ** method _isHover
    public bool _isHover() {
      return this._hover;
    }

    // ** method _updateHover
    public void _updateHover(bool value) {
      if (this._hover != value) {
        this._hover = value;
      }
    }

    // ** method _isSelected
    public bool _isSelected() {
      // A series counts as selected only if every point is selected; with no point views at all,
      // the loop never runs and the result is true.
      foreach (var pv in this._getPointViews()) {
        if (!pv._isSelected()) {
          return false;
        }
      }
      return true;
    }

    // ** method _updateSelected
    public void _updateSelected(bool value) {
      // Pushes the value to each point view; the series keeps no selection flag of its own.
      foreach (var pv in this._getPointViews()) {
        pv._updateSelected(value);
      }
    }

    // ** method _id
    public string _id() {
      if (this._idColumn == null) {
        // Built from the plot's id followed by the subclass's identity content, so ids from
        // different plots differ in their prefix.
        this._idColumn = this._getPlotView()._id() + this._createIdentityContent();
      }
      return this._idColumn;
    }

    // ** method _applyConditionFormattingRule
    public void _applyConditionFormattingRule(IConditionalFormattingRule rule) {
      // The rule drives the evaluation and calls back into this series, for example through
      // `_setRuleActionPropertyValue`.
      rule._evaluate(this);
    }

    // ** method _afterApplyConditionFormattingRules
    public void _afterApplyConditionFormattingRules() {
    }

    // ** method _setRuleActionPropertyValue
    public void _setRuleActionPropertyValue(string ruleActionPropertyName, object ruleActionPropertyValue) {
      // A null or empty path is ignored.
      if (_Utility._isNullOrEmptyString(ruleActionPropertyName)) {
        return;
      }
      // Example: "color" gives one key and goes straight to `_setRuleActionValue`. "style.fill"
      // gives keys ["style","fill"]: target becomes `style`, lastKeys is ["fill"], the loop runs
      // zero times, and "fill" is set on the style model.
      var keys = _EscapedCharacterStringUtility.slicePathArray(ruleActionPropertyName);
      var seriesPropertyName = keys[0];
      if (keys.Count == 1) {
        this._setRuleActionValue(seriesPropertyName, ruleActionPropertyValue);
      } else {
        var target = this._getRuleActionObject(seriesPropertyName);
        var lastKeys = ArrayExtension.slice<string>(keys, 1);
        // For longer paths such as "style.a.b", the loop walks every segment except the last. If
        // the current target can take paths itself, the whole remaining path "a.b" is handed to it
        // and the method returns. Otherwise it steps to `target.a`, and stops silently when that
        // step gives null.
        for (int i = 0; i < lastKeys.Count - 1; i++) {
          var pathName = lastKeys[i];
          if (target is ISupportConditionalFormattingRuleActionPropertyAccessor) {
            (target as ISupportConditionalFormattingRuleActionPropertyAccessor)._setRuleActionPropertyValue(ArrayExtension.join<string>(lastKeys, "."), ruleActionPropertyValue);
            return;
          }
          target = _RuleActionUtility._getValueFromPath(target, pathName);
          if (target == null) {
            return;
          }
        }
        // `target` is null here when the first key is not "style", so unknown roots are ignored.
        if (target != null) {
          _Utility._setPropertyValue(target, lastKeys[lastKeys.Count - 1], ruleActionPropertyValue);
        }
      }
    }

    // ** method _setRuleActionValue
    protected virtual void _setRuleActionValue(string seriesPropertyName, object value) {
      if (seriesPropertyName == "color") {
        // Colour values go through `_convertColor`, so an unrecognised value raises an
        // `OptionError` instead of being ignored.
        this.color = this._convertColor(value);
      } else if (seriesPropertyName == "selected") {
        // "selected" and "hover" are coerced to booleans. Any other single-segment name is ignored
        // here, but subclasses may override this method.
        this.selected = _Utility._anyObjectToBoolean(value);
      } else if (seriesPropertyName == "hover") {
        this.hover = _Utility._anyObjectToBoolean(value);
      }
    }

    // ** method _getRuleActionObject
    protected object _getRuleActionObject(string seriesPropertyName) {
      // "style" is the only root that multi-segment rule paths can enter; reading it creates the
      // style model if needed, which later makes `_getInternalSeriesStyleOption` see it once it is
      // changed.
      if (seriesPropertyName == "style") {
        return this.style;
      }
      return null;
    }

    // ** method _hitTest
    public virtual IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction) {
      // The base series never reports a hit; subclasses with shapes override this.
      return null;
    }

    // ** property type
    public ElementType type {
      get {
        return ElementType.Series;
      }
    }

    // ** property parent
    public IViewModel parent {
      get {
        return this._getPlotView();
      }
    }

    // ** property items
    public List<object> items {
      get {
        // Returns the items of the data's slices rather than the point views.
        return this._data._dataSlices._getItems();
      }
    }

    // ** property selected
    public bool selected {
      get {
        return this._isSelected();
      }
      set {
        this._updateSelected(value);
      }
    }

    // ** property hover
    public bool hover {
      get {
        return this._isHover();
      }
      set {
        this._updateHover(value);
      }
    }

    // ** property style
    public IDataPointStyleOption style {
      get {
        if (this._style == null) {
          this._style = this._createStyleModel();
        }
        return this._style;
      }
    }

    // ** property selectedStyle
    public ISelectionStyleOption selectedStyle {
      get {
        if (this._selectedStyle == null) {
          this._selectedStyle = this._createSelectedStyleModel();
        }
        return this._selectedStyle;
      }
    }

    // ** property unselectedStyle
    public ISelectionStyleOption unselectedStyle {
      get {
        if (this._unselectedStyle == null) {
          this._unselectedStyle = this._createUnselectedStyleModel();
        }
        return this._unselectedStyle;
      }
    }

    // ** property points
    public List<IPointModel> points {
      get {
        // Point views that do not implement `IPointModel` are mapped to null and then filtered
        // out, so the list can be shorter than the point view count.
        var models = ArrayExtension.map<IPointModel, TPointView>(this._getPointViews(), a => a is IPointModel ? (IPointModel)a : null);
        return ArrayExtension.filter<IPointModel>(models, a => a != null);
      }
    }

    // ** property visiblePoints
    public List<IPointModel> visiblePoints {
      get {
        // Also drops points whose `_isVisible` is false.
        var models = ArrayExtension.map<IPointModel, TPointView>(this._getPointViews(), a => !a._isVisible() || !(a is IPointModel) ? null : (IPointModel)a);
        return ArrayExtension.filter<IPointModel>(models, a => a != null);
      }
    }

    // ** property color
    public IColor color {
      get {
        return this._getSeriesColor();
      }
      // Setting an explicit colour overrides the inferred one; setting null makes the getter infer
      // it again from the points.
      set {
        this._setSeriesColor(value);
      }
    }

    // ** method _getSeriesColor
    public IColor _getSeriesColor() {
      // Only points whose `_isEmptyModel` is false are considered. If they share one legend
      // colour, that colour is kept: for example, two red points give red. If one differs, for
      // example red then blue, the result resets to null and the scan stops. A null result is not
      // cached, so it is recomputed on each call.
      if (this._seriesColor == null) {
        foreach (var pv in this._getPointViews()) {
          if (!pv._isEmptyModel()) {
            if (this._seriesColor != null && !this._seriesColor.equalsWith(pv._getLegendColor())) {
              this._seriesColor = null;
              break;
            }
            this._seriesColor = pv._getLegendColor();
          }
        }
      }
      return this._seriesColor;
    }

    // ** method _setSeriesColor
    public void _setSeriesColor(IColor value) {
      this._seriesColor = value;
    }

    // ** property shapes
    public List<IShape> shapes {
      get {
        return this._shapes();
      }
    }

    // ** abstract _getPlotView
    public abstract IPlotView _getPlotView();

    // ** abstract _getSeriesStyleOption
    public abstract ISeriesStyleOption _getSeriesStyleOption();

    // ** abstract _getDetailValue
    public abstract IDetailValue _getDetailValue();

    // ** method queryInterface
    public override IQueryInterface queryInterface(string name) {
      // Answers for the series-specific interface names with this object and defers any other name
      // to the base view.
      if (name == "ISeriesView" || name == "ISeriesModel" || name == "IShapeModel" || name == "IWithDefinition"
        || name == "IWithPointViews") {
        return this;
      }
      return base.queryInterface(name);
    }
  }
}
