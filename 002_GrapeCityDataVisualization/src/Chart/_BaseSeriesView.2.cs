/*
 * Base view for one chart series. It builds its point views from the series data model once, on
 * first use, through the abstract _appendPointViews, then derives series-level state from those
 * points: selection, legend color and visible points. Data-point, selected and unselected style
 * options are each built once by merging plot-level, series-level and action layers, then cached
 * in private fields that this class never clears. Conditional formatting rules are evaluated
 * against the series and write back through _setRuleActionPropertyValue, which resolves a dotted
 * property path to color, selected, hover or a property inside the style object.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using System.Text.Json;
using System;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Subclasses supply the point views, the identity text used in the id, and access to the
    /// owning plot view. Most style and id members here call _getPlotView, so it must return a
    /// non-null plot view before they are used.
    /// </summary>
    public abstract class _BaseSeriesView<TOwnerView, TPointView, TSeriesDataModel> : _BaseView<TOwnerView>, ISeriesView, IView, IQueryInterface, IHoverView,
        ISelectingView, IIdentityView, ISupportConditionalFormattingRuleView, ISupportConditionalFormattingRuleActionPropertyAccessor,
        IViewModel, IModel, IWithDataPointStyleOption, IWithSelectedStyleOption, IWithUnselectedStyleOption, ISeriesConfig, ISeriesModel, IShapeModel
        where TOwnerView : IView where TPointView : IPointView where TSeriesDataModel : ISeriesData
    {
        /// <summary>
        /// Supplies the points built in _getPointViews, the _filtered flag read by _isFiltered, and
        /// the items list.
        /// </summary>
        protected readonly TSeriesDataModel _dataModel;
        /// <summary>
        /// Combined with the data model's own _filtered flag in _isFiltered, so either one can mark
        /// the series as filtered.
        /// </summary>
        public bool _legendFiltered { get; set; } = false;

        public _BaseSeriesView(TOwnerView ownerView, TSeriesDataModel data) : base(ownerView)
        {
            _dataModel = data;
        }
        /// <summary>
        /// These three caches are filled on the first call to the matching _get...StyleOption
        /// method and never reset here, so later style changes on the plot or through the style
        /// properties are not picked up after that first call.
        /// </summary>
        private IDataPointStyleOption _actionStylesDataPoint;
        private ISelectionStyleOption _actionStylesSelected;
        private ISelectionStyleOption _actionStylesUnselected;
        /// <summary>
        /// Returns true when the data model is filtered, and otherwise falls back to the legend
        /// filter flag.
        /// </summary>
        public bool _isFiltered()
        {
            var dataModel = this._dataModel;
            return dataModel._filtered ? true : this._legendFiltered;
        }
        /// <summary>
        /// Built lazily by _id or copied from another series by cloneId; once set it is never
        /// recomputed.
        /// </summary>
        private string _id_str;
        private bool _isHover_Value = false;
        /// <summary>
        /// Starts as the shared read-only rectangle until a subclass calls _updateRectangle,
        /// usually during layout.
        /// </summary>
        private IRectangle _rect = _Rectangle.ReadOnlyRect;
        /// <summary>
        /// Created lazily by the style, selectedStyle and unselectedStyle properties; they serve as
        /// the action style layer only once _isChanged reports a change.
        /// </summary>
        private _DataPointStyleOptionModel _seriesStyle;
        private _DataPointSelectionStyleOptionModel _seriesSelectedStyle;
        private _DataPointSelectionStyleOptionModel _seriesUnselectedStyle;

        /// <summary>
        /// Null means either not computed yet or the points disagree, so the color getter
        /// recomputes it on every read while it stays null.
        /// </summary>
        private IColor _legendColor = null;
        public void _traversePointView<TContext>(ITraverseCallbackWithContext<IPointView, TContext> callback, TContext context) where TContext : ITraverseContext
        {
            // Walks the cached point views with a traversal context, building them first if
            // needed.
            _TraverseUtility._traverseArrayWithTraverseContext<IPointView, TPointView, TContext>(callback, this._getPointViews(), context, false);
        }

        private List<TPointView> _pointViews;

        /// <summary>
        /// Builds the point list on the first call only; later changes to the data model do not
        /// rebuild it, and every point-based member shares this one list.
        /// </summary>
        protected List<TPointView> _getPointViews()
        {
            if (this._pointViews == null)
            {
                this._pointViews = new List<TPointView>();
                this._appendPointViews(this._pointViews, this._dataModel);
            }
            return this._pointViews;
        }

        protected abstract string _createIdentityContent();

        protected abstract void _appendPointViews(List<TPointView> pointViews, TSeriesDataModel dataModel);

        #region IShape
        /// <summary>
        /// The default series has no shapes; a new empty list is returned on each call, and the
        /// shapes property forwards here.
        /// </summary>
        public virtual List<IShape> _shapes()
        {
            return new List<IShape>();
        }
        #endregion

        public IRectangle _rectangle()
        {
            return this._rect;
        }

        #region IStyle and IStyleModel
        #region _IStyleModel
        public abstract IPlotView _getPlotView();

        public abstract ISeriesStyleOption _getSeriesStyle();

        /// <summary>
        /// The default style model is created with no source option; subclasses can override to
        /// seed it.
        /// </summary>
        protected virtual _DataPointStyleOptionModel _createStyleModel()
        {
            return new _DataPointStyleOptionModel(null);
        }
        #endregion

        public abstract IDetailValue _getDetailValue();

        public abstract ISeriesStyleOption _getSeriesStyleOption();

        /// <summary>
        /// Returns null unless the series style model exists and has been changed.
        /// </summary>
        public IDataPointStyleOption _getInternalSeriesStyleOption()
        {
            return _internalStyle();
        }

        /// <summary>
        /// Goes through the color property, so it may compute a shared legend color from the
        /// points.
        /// </summary>
        public IColor _getSeriesColor()
        {
            return this.color;
        }

        public void _setSeriesColor(IColor value)
        {
            this.color = value;
        }

        public int _getPointViewCount()
        {
            return this._getPointViews().Count;
        }

        public void _traversePointView(ITraverseCallback<IPointView> callback)
        {
            foreach (TPointView pointView in this._getPointViews())
            {
                callback(pointView);
            }
        }

        public IPointView _findPointView(PredicateCallback<IPointView> callback)
        {
            foreach (TPointView pointView in this._getPointViews())
            {
                if (callback(pointView))
                {
                    return pointView;
                }
            }
            return null;
        }
        /// <inheritdoc/>
        public IDataPointStyleOption _internalStyle()
        {
            if (this._seriesStyle != null && this._seriesStyle._isChanged())
            {
                return this._seriesStyle;
            }
            return null;
        }
        public IDataPointStyleOption _getDataPointStyleOption()
        {
            if (this._actionStylesDataPoint == null)
            {
                this._actionStylesDataPoint = this._buildDataPointStyleOption();
            }

            return this._actionStylesDataPoint;
        }
        /// <summary>
        /// Merges plot, series and action styles, in that order, into a fresh option object. Null
        /// layers are passed to the merge as they are, and when all three are null no object is
        /// created and null is returned.
        /// </summary>
        protected IDataPointStyleOption _buildDataPointStyleOption()
        {
            IDataPointStyleOption plotDataPointStyle = this._getPlotView()._getDataPointStyleOption();
            ISeriesStyleOption seriesDataPointStyle = this._getSeriesStyle();
            var actionDataPointStyle = this._internalStyle();

            if (plotDataPointStyle == null && seriesDataPointStyle == null && actionDataPointStyle == null)
            {
                return null;
            }

            IDataPointStyleOption mergedDataPointStyleOption = new _DataPointStyleOption(null);
            _DataPointStyleOptionExtension._mergeDataPointStyleOption(mergedDataPointStyleOption, plotDataPointStyle);
            _DataPointStyleOptionExtension._mergeDataPointStyleOption(mergedDataPointStyleOption, seriesDataPointStyle);
            _DataPointStyleOptionExtension._mergeDataPointStyleOption(mergedDataPointStyleOption, actionDataPointStyle);
            return mergedDataPointStyleOption;
        }
        #endregion


        #region _ISeries.ts
        #region IStyledSelectable
        /// <inheritdoc/>
        public ISelectionStyleOption _getSelectedStyleOption()
        {
            if (this._actionStylesSelected == null)
            {
                this._actionStylesSelected = this._buildSelectedStyleOption();
            }
            return this._actionStylesSelected;
        }
        /// <summary>
        /// Only the plot and action layers are considered. A new merged object is built only when
        /// both exist; when just one exists, that same instance is returned, so changing the result
        /// changes the plot's or the series' own option.
        /// </summary>
        protected ISelectionStyleOption _buildSelectedStyleOption()
        {
            var plotSelectedStyle = this._getPlotView()._getSelectedStyleOption();
            var actionSelectedStyle = this._internalSelectedStyle();
            if (plotSelectedStyle != null && actionSelectedStyle != null)
            {
                var mergedSelectedStyle = new _SelectionStyleOption(null);

                _DataPointStyleOptionExtension._mergeSelectionStyleOption(mergedSelectedStyle, plotSelectedStyle);
                _DataPointStyleOptionExtension._mergeSelectionStyleOption(mergedSelectedStyle, actionSelectedStyle);

                return mergedSelectedStyle;
            }
            if (plotSelectedStyle != null)
            {
                return plotSelectedStyle;
            }
            if (actionSelectedStyle != null)
            {
                return actionSelectedStyle;
            }

            return null;
        }
        /// <summary>
        /// Caches the first built result, including null, so a null result is rebuilt on the next
        /// call.
        /// </summary>
        public ISelectionStyleOption _getUnselectedStyleOption()
        {
            if (this._actionStylesUnselected == null)
            {
                this._actionStylesUnselected = this._buildUnselectedStyleOption();
            }

            return this._actionStylesUnselected;
        }

        /// <summary>
        /// Mirrors _buildSelectedStyleOption with the unselected layers: merge into a fresh object
        /// only when both are present, otherwise return the single non-null instance or null.
        /// </summary>
        protected ISelectionStyleOption _buildUnselectedStyleOption()
        {

            var plotUnselectedStyle = this._getPlotView()._getUnselectedStyleOption();
            var seriesUnselectedStyle = this._internalUnselectedStyle();

            if (plotUnselectedStyle != null && seriesUnselectedStyle != null)
            {
                var mergedUnselectedStyle = new _SelectionStyleOption(null);

                _DataPointStyleOptionExtension._mergeSelectionStyleOption(mergedUnselectedStyle, plotUnselectedStyle);
                _DataPointStyleOptionExtension._mergeSelectionStyleOption(mergedUnselectedStyle, seriesUnselectedStyle);
                return mergedUnselectedStyle;
            }
            if (plotUnselectedStyle != null)
            {
                return plotUnselectedStyle;
            }
            if (seriesUnselectedStyle != null)
            {
                return seriesUnselectedStyle;
            }

            return null;
        }
        #endregion

        public bool _isHover()
        {
            return this._isHover_Value;
        }

        /// <summary>
        /// Only stores the flag; nothing is notified or redrawn here.
        /// </summary>
        public void _updateHover(bool value)
        {
            if (this._isHover_Value != value)
            {
                this._isHover_Value = value;
            }
        }

        /// <summary>
        /// A series counts as selected only when every point is selected; a series with no points
        /// reports true.
        /// </summary>
        public bool _isSelected()
        {
            foreach (TPointView pointView in this._getPointViews())
            {
                if (!pointView._isSelected())
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Selection is stored on the points, not the series, so setting true and reading back
        /// gives true once every point accepted the update.
        /// </summary>
        public void _updateSelected(bool value)
        {
            var pointViews = this._getPointViews();

            foreach (var pointView in pointViews)
            {
                pointView._updateSelected(value);
            }
        }

        protected void _updateRectangle(IRectangle value)
        {
            this._rect = value;
        }

        protected IPlotDefinition _getDefinition()
        {
            return this._getPlotView()._getDefinition();
        }

        /// <summary>
        /// Copying the id bypasses the plot-id plus identity-content composition in _id.
        /// </summary>
        public void cloneId(ISeriesView source)
        {
            this._id_str = source._id();
        }

        /// <summary>
        /// Public entry for layout; subclasses do their work by overriding _layoutContent.
        /// </summary>
        public void _layout(IRender render, IRectangle rectangle, IRenderContext context)
        {
            this._layoutContent(render, rectangle, context);
        }

        protected virtual void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
        }

        /// <summary>
        /// The id is the plot view id followed by the subclass identity text, cached on the first
        /// call.
        /// </summary>
        public string _id()
        {
            if (this._id_str == null)
            {
                this._id_str = this._getPlotView()._id() + this._createIdentityContent();
            }
            return this._id_str;
        }
        #region TS2Cs
        /// <summary>
        /// The rule evaluates itself against this series and may call back into
        /// _setRuleActionPropertyValue.
        /// </summary>
        public void _applyConditionFormattingRule(IConditionalFormattingRule rule)
        {
            rule._evaluate(this);
        }

        public void _afterApplyConditionFormattingRules()
        {

        }

        #endregion

        /// <summary>
        /// Null or empty names are ignored. A one-segment name such as "color" goes to
        /// _setRuleActionValue. For "style.fill.color" the path is [style, fill, color]: obj
        /// becomes the style object and childProperty is [fill, color]. The loop visits only
        /// "fill"; if the style object handles paths itself, "fill.color" is delegated to it,
        /// otherwise obj becomes its "fill" value, and finally "color" is set on that. For a
        /// two-segment name such as "style.x", the loop does not run and x is set directly on the
        /// style object.
        /// </summary>
        public void _setRuleActionPropertyValue(string ruleActionPropertyName, object ruleActionPropertyValue)
        {
            if (_Utility._isNullOrEmptyString(ruleActionPropertyName))
            {
                return;
            }
            var ruleActionPropertyPath = _EscapedCharacterStringUtility.slicePathArray(ruleActionPropertyName);
            // Only the segment count matters here; any count other than one takes the nested-path
            // branch.
            switch (ruleActionPropertyPath.Count)
            {
                case 1:
                    this._setRuleActionValue(ruleActionPropertyPath[0], ruleActionPropertyValue);
                    break;
                default:
                    // Unknown first segments resolve to null and end the call without effect.
                    var obj = this._getRuleActionObject(ruleActionPropertyPath[0]);
                    if (obj == null)
                    {
                        return;
                    }
                    var childProperty = ruleActionPropertyPath.slice(1);

                    for (int i = 0; i < childProperty.Count - 1; i++)
                    {
                        var name = childProperty.get(i);
                        if (obj is ISupportConditionalFormattingRuleActionPropertyAccessor)
                        {
                            (obj as ISupportConditionalFormattingRuleActionPropertyAccessor)._setRuleActionPropertyValue(childProperty.join("."), ruleActionPropertyValue);
                            return;
                        }

                        obj = _RuleActionUtility._getValueFromPath(obj, name);
                        if (obj == null)
                        {
                            return;
                        }
                    }

                    if (obj != null)
                    {
                        _Utility._setPropertyValue(obj, childProperty.get(childProperty.Count - 1), ruleActionPropertyValue);
                    }

                    break;
            }
        }

        /// <summary>
        /// Only color, selected and hover are handled; any other name is ignored. Setting selected
        /// updates every point, and color passes through _setRuleActionObject, which may throw for
        /// unsupported values.
        /// </summary>
        protected virtual void _setRuleActionValue(string seriesPropertyName, object value)
        {
            switch (seriesPropertyName)
            {
                case "color":
                    this.color = this._setRuleActionObject(value);
                    break;
                case "selected":
                    this.selected = _Utility._anyObjectToBoolean(value);
                    break;
                case "hover":
                    this.hover = _Utility._anyObjectToBoolean(value);
                    break;
            }
        }

        /// <summary>
        /// Reading style here creates the series style model if needed, which is how rule actions
        /// bring the action style layer into existence.
        /// </summary>
        protected object _getRuleActionObject(string seriesPropertyName)
        {
            switch (seriesPropertyName)
            {
                case "style":

                    return this.style;
                default:
                    return null;

            }
        }

        #region ISeries
        /// <summary>
        /// A series always reports the Series element type.
        /// </summary>
        public ElementType type
        {
            get
            {
                return ElementType.Series;
            }
        }
        /// <summary>
        /// The parent in the model tree is the owning plot view.
        /// </summary>
        public IViewModel parent
        {
            get
            {
                return this._getPlotView();
            }
        }
        /// <summary>
        /// Items come straight from the data model's data slices, not from the point views.
        /// </summary>
        public List<object> items
        {
            get
            {
                return this._dataModel._dataSlices._getItems();
            }
        }

        public bool selected { get => this._isSelected(); set => this._updateSelected(value); }
        public bool hover { get => this._isHover(); set => this._updateHover(value); }

        /// <summary>
        /// Created on first read through ??= style logic, then reused; the _create...StyleModel
        /// methods run at most once per series.
        /// </summary>
        public IDataPointStyleOption style => this._seriesStyle = this._seriesStyle ?? this._createStyleModel();

        public ISelectionStyleOption selectedStyle => this._seriesSelectedStyle = this._seriesSelectedStyle ?? this._createSelectedStyleModel();

        public ISelectionStyleOption unselectedStyle => this._seriesUnselectedStyle = this._seriesUnselectedStyle ?? this._createUnselectedStyleModel();

        /// <summary>
        /// Seeds the model from the configuration's selectedStyle, then merges in the plot
        /// configuration's selectedStyle.
        /// </summary>
        protected _DataPointSelectionStyleOptionModel _createSelectedStyleModel()
        {
            var selectedStyle = this._getDefinition()._getDvConfigOption().selectedStyle;
            var selectedStyleModel = new _DataPointSelectionStyleOptionModel(selectedStyle);
            _DataPointStyleOptionExtension._mergeToInternalSelectionStyleOption(selectedStyleModel, this._getDefinition()._plotConfigOption.selectedStyle);
            return selectedStyleModel;
        }

        protected ISelectionStyleOption _internalSelectedStyle()
        {
            if (this._seriesSelectedStyle != null && this._seriesSelectedStyle._isChanged())
            {
                return this._seriesSelectedStyle;
            }
            return null;
        }

        /// <summary>
        /// Same construction as the selected model, using the unselectedStyle entries.
        /// </summary>
        protected _DataPointSelectionStyleOptionModel _createUnselectedStyleModel()
        {
            var unselectedStyle = this._getDefinition()._getDvConfigOption().unselectedStyle;
            var unselectedStyleModel = new _DataPointSelectionStyleOptionModel(unselectedStyle);
            _DataPointStyleOptionExtension._mergeToInternalSelectionStyleOption(unselectedStyleModel, this._getDefinition()._plotConfigOption.unselectedStyle);
            return unselectedStyleModel;
        }
        protected ISelectionStyleOption _internalUnselectedStyle()
        {
            if (this._seriesUnselectedStyle != null && this._seriesUnselectedStyle._isChanged())
            {
                return this._seriesUnselectedStyle;
            }
            return null;
        }


        /// <summary>
        /// When no color has been cached, the getter scans the non-empty points. If their legend
        /// colors all match, that color is cached. For example, red, red gives red, while red, blue
        /// resets to null at the second point and stops. If every point is empty, the result is
        /// null.
        /// </summary>
        public IColor color
        {
            get
            {
                if (this._legendColor == null)
                {
                    foreach (var _pointView in this._getPointViews())
                    {
                        var pointView = _pointView;
                        if (!pointView._isEmptyModel())
                        {
                            if (this._legendColor != null)
                            {
                                if (!this._legendColor.equalsWith(pointView._getLegendColor()))
                                {
                                    this._legendColor = null;
                                    break;
                                }
                            }
                            this._legendColor = pointView._getLegendColor();
                        }
                    }
                }

                return this._legendColor;
            }
            // An explicit value replaces the computed color and is kept until set again, because
            // the getter only recomputes while the cache is null.
            set
            {
                this._legendColor = value;
            }
        }

        /// <summary>
        /// Null gives null, and values that are already colors are returned as they are. Strings
        /// are parsed into a color option, and a string that cannot be parsed throws OptionError. A
        /// JsonElement is converted only when the color converter accepts it, otherwise null is
        /// returned. Any other type throws OptionError.
        /// </summary>
        private IColor _setRuleActionObject(object a)
        {
            if (a == null)
            {
                return null;
            }
            if (a is ICssColor || a is ILinearGradientColor || a is IRadialGradientColor || a is IPatternColor)
            {
                return a as IColor;
            }
            if (_Utility._anyObjectIsString(a))
            {
                IColorOption option = _ColorOptionConverterUtility._toColorOptionFromString(_Utility._anyObjectToString(a));
                if (option != null)
                {
                    return _OptionUtility._colorFromOption(option);
                }
                throw new OptionError(ErrorCode.OPTION_INVALID_TYPE, a);
            }

            if (a is JsonElement)
            {
                var value = (JsonElement)a;

                var context = new _JsonDeserializerContext(null);
                var converter = new _JsonObjectColorOptionConverter(true);
                if (converter._canConvert(value, context))
                {
                    var option = converter._fromJson(value, context);
                    return _OptionUtility._colorFromOption(option);
                }
                return null;
            }
            throw new OptionError(ErrorCode.OPTION_INVALID_TYPE, a);
        }

        #endregion


        #region ISeries
        public List<IPointModel> points
        {
            get
            {
                // Builds a new list on each read, keeping only point views that also implement
                // IPointModel.
                return this._getPointViews().map<IPointModel, TPointView>(a => a is IPointModel ? a as IPointModel : null).filter(a => a != null);
            }
        }
        public List<IPointModel> visiblePoints
        {
            get
            {
                // Same as points, and also drops point views whose _isVisible is false.
                return this._getPointViews().map<IPointModel, TPointView>(a => a._isVisible() && a is IPointModel ? a as IPointModel : null).filter(a => a != null);
            }
        }

        #endregion

        #endregion

        public List<IShape> shapes => _shapes();

        /// <summary>
        /// These three interface names resolve to the series itself; any other name is handled by
        /// the base view.
        /// </summary>
        public override IQueryInterface queryInterface(string name)
        {
            switch (name)
            {
                case "_IHover":
                case "_ISelectable":
                case "_ISeries":
                    return this;
                default:
                    return base.queryInterface(name);
            }
        }
    }
}
