/*
 * Draws trendlines over a cartesian plot's groups. _buildOverlayItemViews runs the base build,
 * slices each group view's data by the option's detail level and passes every slice to
 * _createOverlayItemView. That method filters the slice and, if it survives, creates a trendline
 * item view chosen by the option's type, labels it from a template and appends it to the shared
 * _itemViews() list. useData, _initializeStyle, overlayItems and _traverseLabelView all iterate
 * that same list, so they see only item views built beforehand and do nothing while it is empty.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    using NumberTable = global::dp;
    using StringTable = global::dq;

    /// <summary>
    /// TDefinition exposes the TOption it was created with, and TOwnerView is the cartesian plot
    /// the overlay sits on; both are reached through _getOption(), _definition and _owner.
    /// </summary>
    public class _TrendlineCartesianOverlayView<TOwnerView, TOption, TDefinition> : _BaseCartesianOverlayView<TOwnerView, TOption, TDefinition>, ITrendlineCartesianOverlayView, IWithLabelViewTraversal, IEnumerableOverlayModel, IOverlayModel, IOverlayRangeBuilder
    where TOwnerView : class, ICartesianPlotView
    where TOption : class, ITrendlineOverlayOption
    where TDefinition : class, ITrendlineDefinition, IWithOption<TOption>
    {
        public _TrendlineCartesianOverlayView(TOwnerView ownerView, TDefinition definition) : base(ownerView, definition)
        {
        }

        public ITrendlineDefinition _trendlineOverlayDefinition()
        {
            return this._definition;
        }

        /// <summary>
        /// Casts the option's detail level to int and compares it with a table constant; this
        /// single-group test feeds the palette decision below.
        /// </summary>
        bool _isOneGroup()
        {
            return (int)_getOption().detailLevel == NumberTable.a(0);
        }

        /// <summary>
        /// The default is a stroke style with only one numeric argument set and the rest left null.
        /// </summary>
        protected override IStyle _createDefaultStyle()
        {
            return _StyleUtility._buildStrokeStyle(null, null, NumberTable.a(1), null, null);
        }

        /// <summary>
        /// Palette color is skipped when the option already supplies style.stroke, or when the
        /// single-group test holds and a label is set; every other case, including a null style,
        /// applies it.
        /// </summary>
        protected virtual bool _shouldApplyColorFromPalette()
        {
            var option = this._getOption();
            if (option.style != null && option.style.stroke != null) return false;
            if (this._isOneGroup() && option.label != null) return false;
            return true;
        }

        /// <summary>
        /// When the palette is skipped, no item view's _initializeStyle is called; the decision is
        /// made once for the whole overlay, not per item.
        /// </summary>
        public override void _initializeStyle()
        {
            if (_shouldApplyColorFromPalette())
            {
                foreach (var itemView in _itemViews())
                {
                    itemView._initializeStyle();
                }
            }
        }

        /// <summary>
        /// A null label template gives no label. Otherwise the template is parsed and evaluated
        /// against a proxy bound to this slice's detail key, its value field and the owner's string
        /// formatting, with the plot's plugins available. The resulting lines are joined with no
        /// separator: if the evaluated text splits into "a" and "b", the label is "ab".
        /// </summary>
        protected virtual string _generateLabel(_CartesianOverlayDataSlice slice)
        {
            var text = _getOption().label;
            if (text == null) return null;
            var syntaxEngine = _TemplateSyntaxEngine._defaultSyntaxEngine();
            var root = syntaxEngine.parse(text);
            var proxy = new _CartesianTrendlineLabelTextProxy(this, slice._detailKey(), slice._valueField(), _owner._stringFormatting());
            var replaced = syntaxEngine.evaluate(root, proxy, _definition._getPlotConfigOption().plugins, _definition._pluginCollection);
            var lines = this._toLines(replaced);
            if (lines != null)
            {
                return ArrayExtension.join<string>(lines, "");
            }
            return text;
        }

        /// <summary>
        /// A null string gives an empty list, never null. Otherwise the text is split on a table
        /// separator, and each piece is replaced in place by the concatenated value fields of the
        /// tokens _StringObject._parse returns for it.
        /// </summary>
        protected List<string> _toLines(string str)
        {
            var lines = new List<string>();
            if (str != null)
            {
                lines = StringExtension.split(str, StringTable.j("", 63029));
                for (var lineIndex = NumberTable.a(0); lineIndex < lines.Count; lineIndex += NumberTable.a(1))
                {
                    var line = _StringObject._parse(lines[lineIndex]);
                    var text = "";
                    foreach (var t in line)
                    {
                        text += t.value;
                    }
                    lines[lineIndex] = text;
                }
            }
            return lines;
        }

        /// <summary>
        /// A missing option.field list yields a fixed table result for every slice. With a list,
        /// the slice's value field is looked up with indexOf, and the found/not-found flag is
        /// compared against a table constant to decide. A slice without a value field gets another
        /// fixed table result.
        /// </summary>
        protected virtual bool _valueFieldFilter(_CartesianOverlayDataSlice slice, IValueEncodingDefinition valueDefinition)
        {
            var option = _getOption();
            if (option.field == null) return NumberTable.a(1) != 0;
            var sliceValueField = slice._valueField();
            if (sliceValueField != null)
            {
                return (ArrayExtension.indexOf<string>(option.field, sliceValueField) < NumberTable.a(0) ? 1 : 0) == NumberTable.a(0);
            }
            return NumberTable.a(0) != 0;
        }

        /// <summary>
        /// Slices not tied to a series view get a fixed table result. Otherwise the built-in
        /// detail-key policy, chosen from the plot's plugin options, decides whether
        /// option.detailKey covers the series' detail value.
        /// </summary>
        protected bool _sliceDetailKeyFilter(_CartesianOverlayDataSlice slice)
        {
            if (slice._seriesView() != null)
            {
                var option = (ITrendlineOverlayOption)_getOption();
                var definition = _owner._getPlotDefinition();
                return _BuildInOverlayDetailKeyPolicyBuilderCollection._buildInOverlayDetailKeys()._overlayDetailKey(definition._plotConfigOption.plugins, definition._pluginCollection)._containsDetailKey(option.detailKey, slice._seriesView()._getCartesianSeriesDataModel()._detailValue());
            }
            return NumberTable.a(1) != 0;
        }

        /// <summary>
        /// The checks run in order, and any failure drops the slice with no item view. Text plot
        /// owners get no trendlines; then the detail-key and value-field filters apply; then slices
        /// whose point-view count does not exceed a table constant are skipped. The label is set
        /// before the view is pushed into the shared list.
        /// </summary>
        protected virtual void _createOverlayItemView(_CartesianOverlayDataSlice slice, ICartesianOverlayGroupView overlayGroupView)
        {
            if (_owner is ITextCartesianPlotView) return;
            if (!_sliceDetailKeyFilter(slice)) return;
            IValueEncodingDefinition yDefinition = overlayGroupView._getCartesianGroupView()._getCartesianGroupDataModel()._yValueDefinition();
            if (!_valueFieldFilter(slice, yDefinition)) return;
            if (slice._pointViews().Count > NumberTable.a(0))
            {
                var itemView = __createOverlayItemView(overlayGroupView, slice, (ITrendlineOverlayOption)_getOption());
                if (itemView != null)
                {
                    itemView._setLabel(_generateLabel(slice));
                    ArrayExtension.push<ICartesianOverlayItemView>(_itemViews(), new ICartesianOverlayItemView[] { itemView });
                }
            }
        }

        /// <summary>
        /// Picks the item view class by comparing the option's type with table strings. The first
        /// six branches build functional item views that also take option.forecast, and the last
        /// five build discrete-point item views without it. An unmatched type returns null, so the
        /// caller adds no view.
        /// </summary>
        private ITrendlineCartesianOverlayItemView __createOverlayItemView(ICartesianOverlayGroupView overlayGroupView, _CartesianOverlayDataSlice slice, ITrendlineOverlayOption trendlineOption)
        {
            var type = trendlineOption.type;

            if (type == StringTable.j("", 60764))
            {
                var option = trendlineOption as ILinearTrendlineOverlayOption;
                return new _FunctionalTrendlineCartesianOverlayItemView<TOption, TDefinition, _TrendlineCartesianOverlayView<TOwnerView, TOption, TDefinition>>(this, overlayGroupView, slice, __buildTrendline(option), option.forecast);
            }

            if (type == StringTable.j("", 60361))
            {
                var option = trendlineOption as IPolynomialTrendlineOverlayOption;
                return new _FunctionalTrendlineCartesianOverlayItemView<TOption, TDefinition, _TrendlineCartesianOverlayView<TOwnerView, TOption, TDefinition>>(this, overlayGroupView, slice, __buildTrendline(option), option.forecast);
            }

            if (type == StringTable.j("", 60978))
            {
                var option = trendlineOption as IExponentialTrendlineOverlayOption;
                return new _FunctionalTrendlineCartesianOverlayItemView<TOption, TDefinition, _TrendlineCartesianOverlayView<TOwnerView, TOption, TDefinition>>(this, overlayGroupView, slice, __buildTrendline(option), option.forecast);
            }

            if (type == StringTable.j("", 59483))
            {
                var option = trendlineOption as ILogarithmicTrendlineOverlayOption;
                return new _FunctionalTrendlineCartesianOverlayItemView<TOption, TDefinition, _TrendlineCartesianOverlayView<TOwnerView, TOption, TDefinition>>(this, overlayGroupView, slice, __buildTrendline(option), option.forecast);
            }

            if (type == StringTable.j("", 62450))
            {
                var option = trendlineOption as IPowerTrendlineOverlayOption;
                return new _FunctionalTrendlineCartesianOverlayItemView<TOption, TDefinition, _TrendlineCartesianOverlayView<TOwnerView, TOption, TDefinition>>(this, overlayGroupView, slice, __buildTrendline(option), option.forecast);
            }

            if (type == StringTable.j("", 60007))
            {
                var option = trendlineOption as IFourierTrendlineOverlayOption;
                return new _FunctionalTrendlineCartesianOverlayItemView<TOption, TDefinition, _TrendlineCartesianOverlayView<TOwnerView, TOption, TDefinition>>(this, overlayGroupView, slice, __buildTrendline(option), option.forecast);
            }

            if (type == StringTable.j("", 61413))
            {
                var option = trendlineOption as ISimpleMovingAverageTrendlineOverlayOption;
                return new _DiscretePointTrendlineCartesianOverlayItemView<TOption, TDefinition, _TrendlineCartesianOverlayView<TOwnerView, TOption, TDefinition>>(this, overlayGroupView, slice, __buildTrendline(option));
            }

            if (type == StringTable.j("", 60735))
            {
                var option = trendlineOption as ICumulativeMovingAverageTrendlineOverlayOption;
                return new _DiscretePointTrendlineCartesianOverlayItemView<TOption, TDefinition, _TrendlineCartesianOverlayView<TOwnerView, TOption, TDefinition>>(this, overlayGroupView, slice, __buildTrendline(option));
            }

            if (type == StringTable.j("", 63246))
            {
                var option = trendlineOption as IExponentialMovingAverageTrendlineOverlayOption;
                return new _DiscretePointTrendlineCartesianOverlayItemView<TOption, TDefinition, _TrendlineCartesianOverlayView<TOwnerView, TOption, TDefinition>>(this, overlayGroupView, slice, __buildTrendline(option));
            }

            if (type == StringTable.j("", 60030))
            {
                var option = trendlineOption as IWeightedMovingAverageTrendlineOverlayOption;
                return new _DiscretePointTrendlineCartesianOverlayItemView<TOption, TDefinition, _TrendlineCartesianOverlayView<TOwnerView, TOption, TDefinition>>(this, overlayGroupView, slice, __buildTrendline(option));
            }

            if (type == StringTable.j("", 62996))
            {
                var option = trendlineOption as IMovingAnnualTotalTrendlineOverlayOption;
                return new _DiscretePointTrendlineCartesianOverlayItemView<TOption, TDefinition, _TrendlineCartesianOverlayView<TOwnerView, TOption, TDefinition>>(this, overlayGroupView, slice, __buildTrendline(option));
            }

            return null;
        }

        /// <summary>
        /// Each branch above calls the __buildTrendline overload that matches the static type of
        /// its cast option, so overload resolution, not a runtime check, picks the trendline class.
        /// These overloads forward only period, intercept or order, and several ignore the option
        /// and pass no arguments.
        /// </summary>
        _MovingAnnualTotalTrendline __buildTrendline(IMovingAnnualTotalTrendlineOverlayOption option)
        {
            return new _MovingAnnualTotalTrendline(option.period);
        }

        _CumulativeMovingAverageTrendline __buildTrendline(ICumulativeMovingAverageTrendlineOverlayOption option)
        {
            return new _CumulativeMovingAverageTrendline(option.period);
        }

        _SimpleMovingAverageTrendline __buildTrendline(ISimpleMovingAverageTrendlineOverlayOption option)
        {
            return new _SimpleMovingAverageTrendline(option.period);
        }

        _WeightedMovingAverageTrendline __buildTrendline(IWeightedMovingAverageTrendlineOverlayOption option)
        {
            return new _WeightedMovingAverageTrendline(option.period);
        }

        _ExponentialMovingAverageTrendline __buildTrendline(IExponentialMovingAverageTrendlineOverlayOption option)
        {
            return new _ExponentialMovingAverageTrendline();
        }

        _PowerTrendline __buildTrendline(IPowerTrendlineOverlayOption option)
        {
            return new _PowerTrendline();
        }

        _ExponentialTrendline __buildTrendline(IExponentialTrendlineOverlayOption option)
        {
            return new _ExponentialTrendline(option.intercept);
        }

        _LinearTrendline __buildTrendline(ILinearTrendlineOverlayOption option)
        {
            return new _LinearTrendline(option.intercept);
        }

        _FourierTrendline __buildTrendline(IFourierTrendlineOverlayOption option)
        {
            return new _FourierTrendline((double)option.order, null);
        }

        _PolynomialTrendline __buildTrendline(IPolynomialTrendlineOverlayOption option)
        {
            return new _PolynomialTrendline(option.order, option.intercept);
        }

        _LogarithmicTrendline __buildTrendline(ILogarithmicTrendlineOverlayOption option)
        {
            return new _LogarithmicTrendline();
        }

        /// <summary>
        /// The slicer receives the group view, the option's detail level and a fixed table flag;
        /// each returned slice becomes at most one item view.
        /// </summary>
        protected virtual List<_CartesianOverlayDataSlice> _getDataSlices(ICartesianOverlayGroupView overlayGroupView)
        {
            var option = _getOption();
            return new _CartesianOverlayDataSlicer()._slice(overlayGroupView._getCartesianGroupView(), option.detailLevel, NumberTable.a(1) != 0);
        }

        /// <summary>
        /// The base build runs first, then every slice of every group is offered to
        /// _createOverlayItemView in group order.
        /// </summary>
        public override void _buildOverlayItemViews()
        {
            base._buildOverlayItemViews();
            foreach (var groupView in _getGroupViews())
            {
                foreach (var slice in _getDataSlices(groupView))
                {
                    _createOverlayItemView(slice, groupView);
                }
            }
        }

        public override void useData()
        {
            __useData();
        }

        /// <summary>
        /// Calls initialize on each item view in list order; with no built views this does nothing.
        /// </summary>
        void __useData()
        {
            foreach (var itemView in _itemViews())
            {
                itemView.initialize();
            }
        }

        /// <summary>
        /// Each read builds the list from the current item views in order, one overlay item model
        /// per view.
        /// </summary>
        public List<IOverlayItemModel> overlayItems
        {
            get
            {
                return ArrayExtension.map<IOverlayItemModel, ICartesianOverlayItemView>(ArrayExtension.slice<ICartesianOverlayItemView>(_itemViews()), (itemView) => itemView._toOverlayItemModel());
            }
        }

        /// <summary>
        /// Only functional item views carry an expressions label view, and null labels are skipped.
        /// After each callback, a non-null context with _cancel set stops the walk, while a null
        /// context never stops it early.
        /// </summary>
        public void _traverseLabelView<TContext>(ITraverseCallbackWithContext<ILabelView, TContext> callback, TContext context) where TContext : class, ITraverseContext
        {
            foreach (var itemView in _itemViews())
            {
                if (itemView is IFunctionalTrendlineCartesianOverlayItemView)
                {
                    var labelView = ((IFunctionalTrendlineCartesianOverlayItemView)itemView)._getExpressionsLabelView();
                    if (labelView != null)
                    {
                        callback(labelView, context);
                        if (context != null && context._cancel) return;
                    }
                }
            }
        }

        /// <summary>
        /// Each call returns a new range policy wrapping this view.
        /// </summary>
        public IOverlayRangePolicy buildRangePolicy()
        {
            return new _CartesianTrendlineOverlayRangePolicy(this);
        }
        /// <summary>
        /// One table name maps to this view; every other name falls through to the base lookup.
        /// </summary>
        public override IQueryInterface queryInterface(string name)
        {
            if (name == StringTable.j("", 63570))
            {
                return this;
            }
            return base.queryInterface(name);
        }
    }
}
