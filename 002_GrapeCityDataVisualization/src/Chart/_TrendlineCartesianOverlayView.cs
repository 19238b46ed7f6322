/*
 * Builds the trendline overlay of a cartesian plot and the item views that draw it. When item
 * views are built, each overlay group view is cut into data slices by the option's detail level.
 * Each slice is then filtered by owner kind, detail key, value field and point count, and each
 * slice that passes gets one item view. That item view's trendline calculator is picked from the
 * option's type string, and its label text comes from evaluating the option's label template. All
 * item views go into the shared `_itemViews()` list, which `useData`, `_initializeStyle`,
 * `overlayItems` and label traversal later walk, so those steps only see item views that were
 * already built.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Generic over the owning plot view, the trendline option and the definition that carries that
    /// option; `queryInterface` also exposes it under the trendline view interface name.
    /// </summary>
    public class _TrendlineCartesianOverlayView<TOwnerView, TOption, TDefinition> : _BaseCartesianOverlayView<TOwnerView, TOption, TDefinition>, ICartesianOverlayView, IOverlayView, IView, IQueryInterface, IPlotAdditionView, IModelView, IViewWithHitTest, IViewModel, IModel, IIdentityView, ITrendlineCartesianOverlayView, IWithLabelViewTraversal, IEnumerableOverlayModel, IOverlayModel, IOverlayRangeBuilder where TOwnerView : class, ICartesianPlotView where TOption : class, ITrendlineOverlayOption where TDefinition : class, ITrendlineDefinition, IWithOption<TOption>
    {
        public _TrendlineCartesianOverlayView(TOwnerView ownerView, TDefinition definition) : base((TOwnerView)(ownerView), (TDefinition)(definition))
        {
        }

        public ITrendlineDefinition _trendlineOverlayDefinition()
        {
            return this._definition;
        }

        /// <summary>
        /// True only when the option's detail level is `DetailLevel.Group`;
        /// `_shouldApplyColorFromPalette` uses it to decide palette colouring.
        /// </summary>
        private bool _isSummaryDetailLevel()
        {
            return this._getOption().detailLevel == DetailLevel.Group;
        }

        /// <summary>
        /// Default style is a stroke of width 1.0, with every other stroke setting left null.
        /// </summary>
        protected override IStyle _createDefaultStyle()
        {
            return _StyleUtility._buildStrokeStyle((double? )null, null, 1.0D, null, (bool? )null);
        }

        /// <summary>
        /// Decides whether item views take their colour from the palette: an explicit stroke in the
        /// option's style always wins (false); at group detail level an option with no label
        /// template also gets false; every other case returns true.
        /// </summary>
        protected virtual bool _shouldApplyColorFromPalette()
        {
            var option = ((ITrendlineOverlayOption)(this._getOption()));

            // Both checks are needed, since `style` may be null or may be set without a stroke.
            if (option.style != null)
            {
                if (option.style.stroke != null)
                {
                    return false;
                }
            }

            if (this._isSummaryDetailLevel())
            {
                if (option.label == null)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// When the palette does not apply, no item view is restyled and each keeps the style it
        /// already has.
        /// </summary>
        public override void _initializeStyle()
        {
            if (this._shouldApplyColorFromPalette())
            {
                foreach (var view in this._itemViews())
                {
                    view._initializeStyle();
                }
            }
        }

        /// <summary>
        /// Returns null when there is no label template. Otherwise the template is parsed by the
        /// default syntax engine and evaluated against a proxy built from this view, the slice's
        /// detail key and value field, and the owner's string formatting, using the plugins from
        /// the plot config option.
        /// </summary>
        protected virtual string _generateLabel(_CartesianOverlayDataSlice slice)
        {
            var labelTemplate = this._getOption().label;

            if (labelTemplate == null)
            {
                return null;
            }

            var syntaxEngine = _TemplateSyntaxEngine._defaultSyntaxEngine();

            var syntaxExpression = syntaxEngine.parse(labelTemplate);

            var proxy = new _CartesianTrendlineLabelTextProxy(this, slice._detailKey(), slice._valueField(), this._owner._stringFormatting());

            var str = syntaxEngine.evaluate(syntaxExpression, proxy, this._definition._getPlotConfigOption().plugins, this._definition._pluginCollection);

            // The evaluated text is split at newlines and rejoined with an empty separator, so a
            // result such as "a\nb" becomes the single label "ab" once each line's parsed items
            // are concatenated.
            var lines = _toLines(str);

            if (lines != null)
            {
                return ArrayExtension.join(lines, "");
            }
            else
            {
                return labelTemplate;
            }
        }

        /// <summary>
        /// Null input gives an empty list. Otherwise the text is split on "\n", and each line is
        /// replaced by the concatenated `value` of the items that `_StringObject._parse` yields for
        /// it, so the list keeps one entry per original line.
        /// </summary>
        protected List<string> _toLines(string str)
        {
            var lines = new List<string>();

            if (str != null)
            {
                lines = StringExtension.split(str, (new TypeScript.RegExp(@"\n")));
                for (var i = 0; i < lines.Count; i++)
                {
                    var items = _StringObject._parse(lines[i]);
                    var line = "";
                    foreach (var item in items)
                    {
                        line += item.value;
                    }
                    lines[i] = line;
                }
            }

            return lines;
        }

        /// <summary>
        /// With no `field` list in the option, every slice passes. With a list, a slice passes only
        /// if its value field appears in it, and a slice that has no value field is rejected.
        /// </summary>
        protected virtual bool _valueFieldFilter(_CartesianOverlayDataSlice slice, IValueEncodingDefinition valueDefinition)
        {
            var option = this._getOption();

            if (option.@field == null)
            {
                return true;
            }

            var valueField = slice._valueField();

            if (valueField != null)
            {
                return ArrayExtension.indexOf(option.@field, valueField) >= 0;
            }

            return false;
        }

        /// <summary>
        /// A slice with no series view always passes. Otherwise the built-in detail-key policy,
        /// resolved with the plot's plugins, checks whether `option.detailKey` contains the detail
        /// value of the slice's series data model.
        /// </summary>
        protected bool _sliceDetailKeyFilter(_CartesianOverlayDataSlice slice)
        {
            var option = (ITrendlineOverlayOption)this._getOption();

            var plotDefinition = this._owner._getPlotDefinition();

            if (slice._seriesView() != null)
            {
                return _BuildInOverlayDetailKeyPolicyBuilderCollection._buildInOverlayDetailKeys()._overlayDetailKey(plotDefinition._plotConfigOption.plugins, plotDefinition._pluginCollection)._containsDetailKey(option.detailKey, slice._seriesView()._getCartesianSeriesDataModel()._detailValue());
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Creates at most one item view per slice and appends it to `_itemViews()`.
        /// </summary>
        protected virtual void _createOverlayItemView(_CartesianOverlayDataSlice slice, ICartesianOverlayGroupView overlayGroupView)
        {
            // Text plots never get trendline item views.
            if (this._owner is ITextCartesianPlotView)
            {
                return;
            }

            if (!this._sliceDetailKeyFilter(slice))
            {
                return;
            }

            // The value definition comes from the cartesian group's data model and is handed to
            // the value-field filter.
            var valueDefinition = overlayGroupView._getCartesianGroupView()._getCartesianGroupDataModel()._yValueDefinition();

            if (!this._valueFieldFilter(slice, valueDefinition))
            {
                return;
            }

            // A slice with no point views produces no item view.
            if (slice._pointViews().Count > 0)
            {
                var overlayItemView = this._createOverlayItemViewCore(overlayGroupView, slice, (ITrendlineOverlayOption)this._getOption());

                // A null result, from an unrecognised `type`, adds nothing; otherwise the label is
                // set before the view joins the list.
                if (overlayItemView != null)
                {
                    overlayItemView._setLabel(this._generateLabel(slice));
                    ArrayExtension.push<ICartesianOverlayItemView>(this._itemViews(), overlayItemView);
                }
            }
        }

        /// <summary>
        /// Picks the calculator by an exact match on `option.type`. The six fitted types (linear,
        /// polynomial, exponential, logarithmic, power, fourier) give a functional item view that
        /// also receives the option's `forecast`. The five moving-average and total types give a
        /// discrete-point item view with no forecast. Any other string returns null.
        /// </summary>
        private ITrendlineCartesianOverlayItemView _createOverlayItemViewCore(ICartesianOverlayGroupView groupView, _CartesianOverlayDataSlice slice, ITrendlineOverlayOption option)
        {
            // Each branch casts the option with `as` to the interface that matches its type, to
            // read that type's own settings.
            if (option.type == "linear")
            {
                return new _FunctionalTrendlineCartesianOverlayItemView<TOption, TDefinition, _TrendlineCartesianOverlayView<TOwnerView, TOption, TDefinition>>(this, groupView, slice, _buildLinearTrendline((option as ILinearTrendlineOverlayOption)), (option as ILinearTrendlineOverlayOption).forecast);
            }

            else if (option.type == "polynomial")
            {
                return new _FunctionalTrendlineCartesianOverlayItemView<TOption, TDefinition, _TrendlineCartesianOverlayView<TOwnerView, TOption, TDefinition>>(this, groupView, slice, _buildPolynomialTrendline((option as IPolynomialTrendlineOverlayOption)), (option as IPolynomialTrendlineOverlayOption).forecast);
            }

            else if (option.type == "exponential")
            {
                return new _FunctionalTrendlineCartesianOverlayItemView<TOption, TDefinition, _TrendlineCartesianOverlayView<TOwnerView, TOption, TDefinition>>(this, groupView, slice, _buildExponentialTrendline((option as IExponentialTrendlineOverlayOption)), (option as IExponentialTrendlineOverlayOption).forecast);
            }

            else if (option.type == "logarithmic")
            {
                return new _FunctionalTrendlineCartesianOverlayItemView<TOption, TDefinition, _TrendlineCartesianOverlayView<TOwnerView, TOption, TDefinition>>(this, groupView, slice, _buildLogarithmicTrendline((option as ILogarithmicTrendlineOverlayOption)), (option as ILogarithmicTrendlineOverlayOption).forecast);
            }

            else if (option.type == "power")
            {
                return new _FunctionalTrendlineCartesianOverlayItemView<TOption, TDefinition, _TrendlineCartesianOverlayView<TOwnerView, TOption, TDefinition>>(this, groupView, slice, _buildPowerTrendline((option as IPowerTrendlineOverlayOption)), (option as IPowerTrendlineOverlayOption).forecast);
            }

            else if (option.type == "fourier")
            {
                return new _FunctionalTrendlineCartesianOverlayItemView<TOption, TDefinition, _TrendlineCartesianOverlayView<TOwnerView, TOption, TDefinition>>(this, groupView, slice, _buildFourierTrendline((option as IFourierTrendlineOverlayOption)), (option as IFourierTrendlineOverlayOption).forecast);
            }
            else if (option.type ==  "simple moving average")
            {
                return new _DiscretePointTrendlineCartesianOverlayItemView<TOption, TDefinition, _TrendlineCartesianOverlayView<TOwnerView, TOption, TDefinition>>(this, groupView, slice, _buildSimpleMovingAverageTrendline((option as ISimpleMovingAverageTrendlineOverlayOption)));
            }

            else if (option.type == "cumulative moving average")
            {
                return new _DiscretePointTrendlineCartesianOverlayItemView<TOption, TDefinition, _TrendlineCartesianOverlayView<TOwnerView, TOption, TDefinition>>(this, groupView, slice, _buildCumulativeMovingAverageTrendline((option as ICumulativeMovingAverageTrendlineOverlayOption)));
            }

            else if (option.type == "exponential moving average")
            {
                return new _DiscretePointTrendlineCartesianOverlayItemView<TOption, TDefinition, _TrendlineCartesianOverlayView<TOwnerView, TOption, TDefinition>>(this, groupView, slice, _buildExponentialMovingAverageTrendline((option as IExponentialMovingAverageTrendlineOverlayOption)));
            }

            else if (option.type == "weighted moving average")
            {
                return new _DiscretePointTrendlineCartesianOverlayItemView<TOption, TDefinition, _TrendlineCartesianOverlayView<TOwnerView, TOption, TDefinition>>(this, groupView, slice, _buildWeightedMovingAverageTrendline((option as IWeightedMovingAverageTrendlineOverlayOption)));
            }
           if (option.type == "moving annual total")
           {
               return new _DiscretePointTrendlineCartesianOverlayItemView<TOption, TDefinition, _TrendlineCartesianOverlayView<TOwnerView, TOption, TDefinition>>(this, groupView, slice, _buildMovingAnnualTotalTrendline((option as IMovingAnnualTotalTrendlineOverlayOption)));
           }
            return (ITrendlineCartesianOverlayItemView)null;
        }

        /// <summary>
        /// Each of these builders passes the option's `period` to the matching moving-average or
        /// total calculator.
        /// </summary>
        private _MovingAnnualTotalTrendline _buildMovingAnnualTotalTrendline(IMovingAnnualTotalTrendlineOverlayOption option)
        {
            return new _MovingAnnualTotalTrendline(option.period);
        }

        private _CumulativeMovingAverageTrendline _buildCumulativeMovingAverageTrendline(ICumulativeMovingAverageTrendlineOverlayOption option)
        {
            return new _CumulativeMovingAverageTrendline(option.period);
        }

        private _SimpleMovingAverageTrendline _buildSimpleMovingAverageTrendline(ISimpleMovingAverageTrendlineOverlayOption option)
        {
            return new _SimpleMovingAverageTrendline(option.period);
        }

        private _WeightedMovingAverageTrendline _buildWeightedMovingAverageTrendline(IWeightedMovingAverageTrendlineOverlayOption option)
        {
            return new _WeightedMovingAverageTrendline(option.period);
        }

        /// <summary>
        /// The exponential moving average, power and logarithmic calculators are built without
        /// reading any option values.
        /// </summary>
        private _ExponentialMovingAverageTrendline _buildExponentialMovingAverageTrendline(IExponentialMovingAverageTrendlineOverlayOption option)
        {
            return new _ExponentialMovingAverageTrendline();
        }

        private _PowerTrendline _buildPowerTrendline(IPowerTrendlineOverlayOption option)
        {
            return new _PowerTrendline();
        }

        /// <summary>
        /// The exponential and linear calculators take the option's `intercept` setting.
        /// </summary>
        private _ExponentialTrendline _buildExponentialTrendline(IExponentialTrendlineOverlayOption option)
        {
            return new _ExponentialTrendline(option.intercept);
        }

        private _LinearTrendline _buildLinearTrendline(ILinearTrendlineOverlayOption option)
        {
            return new _LinearTrendline(option.intercept);
        }

        private _FourierTrendline _buildFourierTrendline(IFourierTrendlineOverlayOption option)
        {
            // `order` is converted to double because both the Fourier and polynomial constructors
            // take it as a double.
            return new _FourierTrendline((double)option.order);
        }

        private _PolynomialTrendline _buildPolynomialTrendline(IPolynomialTrendlineOverlayOption option)
        {
            // The polynomial calculator takes both the converted order and the option's
            // `intercept`.
            return new _PolynomialTrendline(((double)option.order), option.intercept);
        }

        private _LogarithmicTrendline _buildLogarithmicTrendline(ILogarithmicTrendlineOverlayOption option)
        {
            return new _LogarithmicTrendline();
        }

        /// <summary>
        /// Virtual so that subclasses can slice differently; by default a new slicer cuts the group
        /// view at the option's detail level.
        /// </summary>
        protected virtual List<_CartesianOverlayDataSlice> _getDataSlices(ICartesianOverlayGroupView overlayGroupView)
        {
            var slicer = new _CartesianOverlayDataSlicer();
            var slices = slicer._slice(overlayGroupView._getCartesianGroupView(), this._getOption().detailLevel, true);
            return slices;
        }

        /// <summary>
        /// Runs the base build first, then visits each group view and each of its slices in order,
        /// so item views are appended group by group.
        /// </summary>
        public override void _buildOverlayItemViews()
        {
            base._buildOverlayItemViews();
            foreach (var overlayGroupView in this._getGroupViews())
            {
                var slices = this._getDataSlices(overlayGroupView);

                foreach (var slice in slices)
                {
                    this._createOverlayItemView(slice, overlayGroupView);
                }
            }
        }

        /// <summary>
        /// Data is applied by initializing each item view already in `_itemViews()`; an empty list
        /// leaves nothing to do.
        /// </summary>
        public override void useData()
        {
            _useViewModelData();
        }

        private void _useViewModelData()
        {

            foreach (var itemView in _itemViews())
            {
                itemView.initialize();
            }
        }

        /// <summary>
        /// Maps each item view to its overlay item model, keeping the order of `_itemViews()`.
        /// </summary>
        public List<IOverlayItemModel> overlayItems
        {
            get
            {
                return ArrayExtension.map<IOverlayItemModel, ICartesianOverlayItemView>(ArrayExtension.slice(this._itemViews()), itemView => itemView._toOverlayItemModel());
            }
        }

        /// <summary>
        /// Only functional trendline item views that have an expressions label view are passed to
        /// the callback. After each call, a non-null context whose `_cancel` is set stops the walk
        /// at once, and a null context never stops it.
        /// </summary>
        public void _traverseLabelView<TContext>(ITraverseCallbackWithContext<ILabelView, TContext> callback, TContext context) where TContext : class, ITraverseContext
        {
            foreach (var itemView in _itemViews())
            {
                if (itemView is IFunctionalTrendlineCartesianOverlayItemView)
                {
                    var functionLabelView = ((itemView as IFunctionalTrendlineCartesianOverlayItemView)._getExpressionsLabelView());
                    if (functionLabelView != null)
                    {
                        callback((ILabelView)functionLabelView, context);

                        if (context != null)
                        {
                            if (context._cancel)
                            {
                                return;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The range policy is built from this view, giving it access to the trendline item views.
        /// </summary>
        public IOverlayRangePolicy buildRangePolicy()
        {
            return new _CartesianTrendlineOverlayRangePolicy(this);
        }
        
        /// <summary>
        /// Answers the trendline view interface name with this instance and leaves every other name
        /// to the base class.
        /// </summary>
        public override IQueryInterface queryInterface(string name)
        {
            if (name == "ITrendlineCartesianOverlayView")
            {
                return this;
            }

            return base.queryInterface(name);
        }
    }
}
