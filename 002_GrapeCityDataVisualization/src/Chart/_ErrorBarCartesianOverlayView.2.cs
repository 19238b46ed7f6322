/*
 * Builds and refreshes error bars on a cartesian plot. For each overlay group view, the plot's
 * data is cut into slices at the option's detail level. Each slice becomes a
 * CartesianErrorBarGroup whose item views join this overlay, and point views are bound only after
 * every group of the pass exists. useData later recomputes the items of the same stored groups and
 * reruns conditional formatting. Orientation flags combine the option's orientation with the owner
 * plot's axis swap, and the annotation style is built once and cached.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
using System.Linq;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ErrorBarCartesianOverlayView : _CartesianOverlayView<ICartesianPlotView, IErrorBarDefinition>, IErrorBarCartesianOverlayView
    {
        public _ErrorBarCartesianOverlayView(
            ICartesianPlotView ownerView,
            IVariabilityCalculator calculator,
            IErrorBarDefinition definition
            ) : base(ownerView, definition)
        {
            this.calculator = calculator;
            this.groupViews = new List<CartesianErrorBarGroup>();
        }

        public IErrorBarDefinition _erroBarDefinition()
        {
            return this._definition;
        }

        public List<CartesianErrorBarGroup> _groups()
        {
            return this.groupViews;
        }

        public IVariabilityCalculator _calculator()
        {
            return this.calculator;
        }

        public bool _isVertical()
        {
            bool isYRelatedAxes = (this._erroBarDefinition()._getErrorBarOption().orientation == ErrorBarOrientation.Vertical);
            // Vertical option on unswapped axes gives true == !false, so true; on swapped axes it
            // gives true == !true, so false.
            return isYRelatedAxes == !this._owner._isSwapedAxes();
        }

        public bool _isYRelated()
        {
            // Tracing all four cases shows this is true exactly when the option's orientation is
            // not Vertical, whatever the swap state. For example, a Horizontal option on swapped
            // axes gives _isVertical true and then true == true.
            return this._owner._isSwapedAxes() == this._isVertical();
        }

        protected List<_CartesianOverlayDataSlice> _getDataSlices(ICartesianOverlayGroupView overlayGroupView)
        {
            DetailLevel level = this._erroBarDefinition()._getErrorBarOption().detailLevel;
            _CartesianOverlayDataSlicer slicer = (new _CartesianOverlayDataSlicer());

            return slicer._slice(
                overlayGroupView._getCartesianGroupView(),
                level,
                this._definition.option()["autoBaseline"] == true);
        }

        protected override IStyle _createDefaultStyle()
        {
            return _StyleUtility._buildStrokeStyle(null, "#4169E1", 1, null, null);
        }

        public override void _buildOverlayItemViews()
        {
            base._buildOverlayItemViews();

            // Holds only the groups created in this pass, so only they are bound below, while
            // groupViews keeps every group for useData.
            List<CartesianErrorBarGroup> groupViewsToBind = new List<CartesianErrorBarGroup>();

            foreach (ICartesianOverlayGroupView groupView in this._getGroupViews())
            {
                foreach (_CartesianOverlayDataSlice slice in this._getDataSlices(groupView))
                {
                    CartesianErrorBarGroup groupViewCreated = new CartesianErrorBarGroup(slice, this, groupView);
                    groupViewCreated._createOrUpdateItems();
                    groupViewsToBind.push(groupViewCreated);
                    this.groupViews.push(groupViewCreated);

                    // A slice with no items still stays in groupViews and is still bound, but it
                    // adds nothing to the overlay's item list.
                    if (groupViewCreated._itemViews().Count <= 0)
                    {
                        continue;
                    }

                    this._itemViews().push(groupViewCreated._itemViews().toArray());
                }
            }

            // Binding waits until every group of this pass is built and its items are registered.
            foreach (var groupView in groupViewsToBind)
            {
                groupView._bindPointView();
            }
        }

        public override void useData()
        {
            // Groups are reused rather than rebuilt, so a data change recomputes their items in
            // place.
            foreach (CartesianErrorBarGroup group in this.groupViews)
            {
                group._createOrUpdateItems();
            }

            foreach (ICartesianOverlayItemView view in this._itemViews())
            {
                view._runConditionalFormatRules();
            }
        }


        private IStyle annotationStyle;

        public IStyle _annotationStyle()
        {
            if (this.annotationStyle == null)
            {
                // The default style is cloned, so clearing the fill and applying the option style
                // leave it unchanged. The cached result reflects the option style as it was on the
                // first call.
                IStyle style = _StyleCloneMaker._styleCloneMaker._cloneOf(this._getDefaultStyle());
                style.fill = _CssColor._none();
                _OptionUtility._applyStyleOption(style, this._erroBarDefinition()._getErrorBarOption().style);
                this.annotationStyle = style;
            }

            return this.annotationStyle;
        }

        public List<IOverlayItemModel> overlayItems
        {
            get
            {
                // Each current item view is turned into its overlay item model on every read.
                return TypeScript.ArrayExtension.slice<ICartesianOverlayItemView>(this._itemViews()).map(a => a._toOverlayItemModel()); ;
            }
        }

        public IOverlayRangePolicy buildRangePolicy()
        {
            return new _CartesianErrorBarOverlayRangePolicy(this);
        }
        public override IQueryInterface queryInterface(string name) 
        {
            // Only the error bar view interface name is answered here; all other names go to the
            // base class.
            return name == "IErrorBarCartesianOverlayView" ? (IErrorBarCartesianOverlayView)this : base.queryInterface(name);
        }

        private readonly IVariabilityCalculator calculator;
        private readonly List<CartesianErrorBarGroup> groupViews;
    }
}
