/*
 * Builds and refreshes the error-bar overlay for a cartesian plot. The variability calculator is
 * chosen once from the option's error type. When building, each overlay group view is cut into
 * data slices by the option's detail level, and each slice gets one error-bar group. That group
 * creates its item views from the calculator, and only groups that produced items contribute views
 * and are bound to their point views. Later data updates reuse the recorded groups rather than
 * rebuilding them, then rerun conditional formatting on every item view.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ErrorBarCartesianOverlayView<TOwnerView, TOption, TDefinition> : _BaseCartesianOverlayView<TOwnerView, TOption, TDefinition>, ICartesianOverlayView, IOverlayView, IView, IQueryInterface, IPlotAdditionView, IModelView, IViewWithHitTest, IViewModel, IModel, IIdentityView, IErrorBarCartesianOverlayView, IEnumerableOverlayModel, IOverlayModel, IOverlayRangeBuilder where TOwnerView : class, ICartesianPlotView where TOption : class, GrapeCity.DataVisualization.Options.IErrorBarOption where TDefinition : class, IOverlayDefinition, GrapeCity.DataVisualization.Options.IWithOption<TOption>
    {
        /// <summary>
        /// Built on first call to _annotationStyle and kept for the life of this view.
        /// </summary>
        private IStyle _cachedAnnotationStyle;
        /// <summary>
        /// Filled lazily by _getVariabilityCalculator; stays null while the error type has no
        /// calculator.
        /// </summary>
        private IVariabilityCalculator _variabilityCalculator;
        /// <summary>
        /// Every slice group ever created is recorded here, including those that produced no items,
        /// so useData updates all of them.
        /// </summary>
        private readonly System.Collections.Generic.List<IErrorBarGroup> _errorBarGroups;
        public _ErrorBarCartesianOverlayView(TOwnerView ownerView, TDefinition definition) : base(ownerView, definition)
        {
            this._errorBarGroups = new System.Collections.Generic.List<IErrorBarGroup>();
        }
        public System.Collections.Generic.List<IErrorBarGroup> _groups()
        {
            return this._errorBarGroups;
        }
        public bool _isVertical()
        {
            // Auto follows the axis swap: on an unswapped plot the bars are vertical, on a swapped
            // plot they are horizontal. Unknown values count as horizontal.
            switch (_getOption().orientation)
            {
                case GrapeCity.DataVisualization.Options.ErrorBarOrientation.Auto:
                    return !_owner._getSwapAxes();
                case GrapeCity.DataVisualization.Options.ErrorBarOrientation.Vertical:
                    return true;
                case GrapeCity.DataVisualization.Options.ErrorBarOrientation.Horizontal:
                    return false;
                default:
                    return false;
            }
        }
        public bool _isYRelated()
        {
            // True when the bar runs along the Y axis. Unswapped and vertical gives true == true;
            // swapped and horizontal gives false == false, because the Y axis is then drawn
            // horizontally.
            return (!_owner._getSwapAxes()) == _isVertical();
        }
        protected IVariabilityCalculator _getVariabilityCalculator()
        {
            // A null result is not remembered, so with an unsupported error type the factory runs
            // again on each call.
            if ((this._variabilityCalculator == null))
            {
                this._variabilityCalculator = _createVariablilityCalculator();
            }
            return this._variabilityCalculator;
        }
        protected System.Collections.Generic.List<_CartesianOverlayDataSlice> _getDataSlices(ICartesianOverlayGroupView overlayGroupView)
        {
            GrapeCity.DataVisualization.Options.DetailLevel detailLevel = _getOption().detailLevel;
            return new GrapeCity.DataVisualization.Chart._CartesianOverlayDataSlicer()._slice(overlayGroupView._getCartesianGroupView(), detailLevel, false);
        }
        /// <summary>
        /// option.value is used differently for each error type. It is a scale factor for standard
        /// deviation, a percent for percentage, and an offset for fixed. Standard error ignores it,
        /// and custom takes the whole option. Any other type returns null, which makes
        /// _buildOverlayItemViews and useData do nothing.
        /// </summary>
        protected IVariabilityCalculator _createVariablilityCalculator()
        {
            TOption option = this._getOption();
            var errorType = option.errorType;
            switch (errorType)
            {
                case GrapeCity.DataVisualization.Options.ErrorBarErrorType.StandardDeviation:
                    return new GrapeCity.DataVisualization.Chart._StandardDeviation() { scale = option.value };
                case GrapeCity.DataVisualization.Options.ErrorBarErrorType.StandardError:
                    return new GrapeCity.DataVisualization.Chart._StandardError();
                case GrapeCity.DataVisualization.Options.ErrorBarErrorType.Percentage:
                    return new GrapeCity.DataVisualization.Chart._PercentageVariability() { percent = option.value };
                case GrapeCity.DataVisualization.Options.ErrorBarErrorType.Fixed:
                    return new GrapeCity.DataVisualization.Chart._FixedVariability() { offset = option.value };
                case GrapeCity.DataVisualization.Options.ErrorBarErrorType.Custom:
                    return new GrapeCity.DataVisualization.Chart._CustomErrorBarVariabilityCalculator(option);
                default:
                    return null;
            }
        }
        protected override IStyle _createDefaultStyle()
        {
            // The default look is a black stroke one unit wide. Other arguments are left unset.
            return _StyleUtility._buildStrokeStyle(default(double?), "#000000", new double?(1), null, default(bool?));
        }
        public override void _buildOverlayItemViews()
        {
            IVariabilityCalculator calculator = this._getVariabilityCalculator();
            // Without a calculator no items can be computed, so even the base build is skipped.
            if ((calculator == null))
            {
                return;
            }
            base._buildOverlayItemViews();
            System.Collections.Generic.List<GrapeCity.DataVisualization.Chart.IErrorBarGroup> groups = new System.Collections.Generic.List<GrapeCity.DataVisualization.Chart.IErrorBarGroup>();
            foreach (GrapeCity.DataVisualization.Chart.ICartesianOverlayGroupView overlayGroupView in _getGroupViews())
            {
                foreach (GrapeCity.DataVisualization.Chart._CartesianOverlayDataSlice item in this._getDataSlices(overlayGroupView))
                {
                    var errorBar = new GrapeCity.DataVisualization.Chart._CartesianErrorBarGroup<TOption, TDefinition, _ErrorBarCartesianOverlayView<TOwnerView, TOption, TDefinition>>(this, overlayGroupView, item);
                    // Recorded before items are created, so useData can refresh this group even if
                    // it is empty now.
                    GrapeCity.DataVisualization.TypeScript.ArrayExtension.push<GrapeCity.DataVisualization.Chart.IErrorBarGroup>(this._errorBarGroups, new GrapeCity.DataVisualization.Chart.IErrorBarGroup[] { errorBar });
                    errorBar._createOrUpdateItems(calculator);
                    // Empty groups add no item views and are not bound to point views.
                    if ((errorBar._itemViews().Count <= 0))
                    {
                        continue;
                    }
                    GrapeCity.DataVisualization.TypeScript.ArrayExtension.push<GrapeCity.DataVisualization.Chart.IErrorBarGroup>(groups, new GrapeCity.DataVisualization.Chart.IErrorBarGroup[] { errorBar });
                    GrapeCity.DataVisualization.TypeScript.ArrayExtension.push<GrapeCity.DataVisualization.Chart.ICartesianOverlayItemView>(_itemViews(), GrapeCity.DataVisualization.TypeScript.ArrayExtension.toArray<IErrorBarCartesianOverlayItemView>(errorBar._itemViews()));
                }
            }
            // Binding runs only after every group's views are in _itemViews(), in a second pass.
            foreach (GrapeCity.DataVisualization.Chart.IErrorBarGroup g in groups)
            {
                g._bindPointView();
            }
        }
        public override void useData()
        {
            IVariabilityCalculator calculator = this._getVariabilityCalculator();
            if ((calculator == null))
            {
                return;
            }
            foreach (GrapeCity.DataVisualization.Chart.IErrorBarGroup group in this._errorBarGroups)
            {
                group._createOrUpdateItems(calculator);
            }
            foreach (GrapeCity.DataVisualization.Chart.ICartesianOverlayItemView v in this._itemViews())
            {
                v._runConditionalFormatRules();
            }
        }
        public GrapeCity.DataVisualization.Chart.IStyle _annotationStyle()
        {
            if ((this._cachedAnnotationStyle == null))
            {
                // Cloned so that applying the option style and clearing the fill never alters the
                // shared default style.
                IStyle style = _StyleCloneMaker._styleCloneMaker._cloneOf(this._getDefaultStyle());
                GrapeCity.DataVisualization.Chart._OptionUtility._applyStyleOption(style, _getOption().style);
                style.fill = _CssColor._none();
                // The fill is forced to none, so annotations draw only the stroke.
                this._cachedAnnotationStyle = style;
            }
            return this._cachedAnnotationStyle;
        }
        public System.Collections.Generic.List<GrapeCity.DataVisualization.Chart.IOverlayItemModel> overlayItems
        {
            get
            {
                // Maps over a sliced copy of the item list and builds fresh models on every read.
                return GrapeCity.DataVisualization.TypeScript.ArrayExtension.map<GrapeCity.DataVisualization.Chart.IOverlayItemModel, ICartesianOverlayItemView>(GrapeCity.DataVisualization.TypeScript.ArrayExtension.slice<ICartesianOverlayItemView>(this._itemViews()), (ICartesianOverlayItemView itemView) => itemView._toOverlayItemModel());
            }
        }
        public IOverlayRangePolicy buildRangePolicy()
        {
            return new _CartesianErrorBarOverlayRangePolicy(this);
        }
        public override IQueryInterface queryInterface(string name)
        {
            // Answers the error-bar interface name with this view, and defers every other name to
            // the base class.
            if ((name == "IErrorBarCartesianOverlayView"))
            {
                return this;
            }
            return base.queryInterface(name);
        }
    }
}
