/*
 * Presents a reference band overlay on a Cartesian plot. The constructor reads the option's start
 * and end into an ordered range, and style initialization resolves the fill color. Item building
 * then creates one item view per group, with a shape chosen by the owner's axis mode. Those item
 * views are exposed as overlay item models, and range computation is handed to a separate range
 * policy built around this view.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ReferenceBandCartesianOverlayView<TOwnerView, TOption, TDefinition> : _BaseCartesianOverlayView<TOwnerView, TOption, TDefinition>,
        ICartesianOverlayView,
        IOverlayView,
        IView,
        IQueryInterface,
        IPlotAdditionView,
        IModelView,
        IViewWithHitTest,
        IViewModel,
        IModel,
        IIdentityView,
        IReferenceBandCartesianOverlayView,
        IEnumerableOverlayModel,
        IOverlayModel,
        IOverlayRangeBuilder
    where TOwnerView : class, ICartesianPlotView
    where TOption : class, GrapeCity.DataVisualization.Options.IReferenceBandOverlayOption
    where TDefinition : class, IOverlayDefinition, GrapeCity.DataVisualization.Options.IWithOption<TOption>
    {
        /// <summary>
        /// Lower bound of the band, fixed at construction so it never exceeds the upper bound.
        /// </summary>
        private readonly double _startValue;
        private readonly double _endValue;
        /// <summary>
        /// Stays null until the style is initialized, so reading it earlier returns null.
        /// </summary>
        private IColor _fillColorValue = null;
        public _ReferenceBandCartesianOverlayView(TOwnerView ownerView, TDefinition definition)
        : base(ownerView, definition)
        {
            var option = _getOption();
            // Ordering the bounds makes a band given as start 10 and end 5 behave like 5 to 10:
            // start becomes 5 and end becomes 10.
            _startValue = Math.min(option.start, option.end);
            _endValue = Math.max(option.start, option.end);
        }
        public GrapeCity.DataVisualization.Options.IReferenceBandOverlayOption _getReferenceBandOverlayOption()
        {
            return _getOption();
        }
        public double _start()
        {
            return _startValue;
        }
        public double _end()
        {
            return _endValue;
        }
        public IColor _fillColor()
        {
            return _fillColorValue;
        }
        public override void _initializeStyle()
        {
            var option = _getOption();
            // An explicit fill in the option's style wins, and the early return keeps the fallback
            // color from overwriting it.
            if (option.style != null && option.style.fill != null)
            {
                _fillColorValue = _OptionUtility._colorFromOption(option.style.fill);
                return;
            }
            _fillColorValue = _getColor();
        }
        public override void _buildOverlayItemViews()
        {
            // The base building runs before band items are appended to the item view list.
            base._buildOverlayItemViews();
            // Text plots get no band item views.
            if (_owner is ITextCartesianPlotView)
                return;
            foreach (var g in _getGroupViews())
            {
                var axisMode = _owner._getAxisMode();
                IReferenceBandCartesianOverlayItemView item = null;
                // Radial and polygonal axis modes get their own item shapes, and any other mode
                // falls back to the XY item.
                switch (axisMode)
                {
                    case GrapeCity.DataVisualization.Options.AxisMode.radial:
                        item = new _ReferenceBandRadialCartesianOverlayItemView<TOption, TDefinition, _ReferenceBandCartesianOverlayView<TOwnerView, TOption, TDefinition>>(this, g);
                        break;
                    case GrapeCity.DataVisualization.Options.AxisMode.polygonal:
                        item = new _ReferenceBandPolygonalCartesianOverlayItemView<TOption, TDefinition, _ReferenceBandCartesianOverlayView<TOwnerView, TOption, TDefinition>>(this, g);
                        break;
                    default:
                        item = new _ReferenceBandXyCartesianOverlayItemView<TOption, TDefinition, _ReferenceBandCartesianOverlayView<TOwnerView, TOption, TDefinition>>(this, g);
                        break;
                }
                ArrayExtension.push<ICartesianOverlayItemView>(_itemViews(), item);
            }
        }
        public override void useData()
        {
        }

        public List<IOverlayItemModel> overlayItems
        {
            get
            {
                // Each read builds a new list by mapping every item view to its overlay item
                // model.
                return ArrayExtension.map<IOverlayItemModel, ICartesianOverlayItemView>(ArrayExtension.slice<ICartesianOverlayItemView>(_itemViews()), a => a._toOverlayItemModel());
            }
        }
        public IOverlayRangePolicy buildRangePolicy()
        {
            return new _CartesianReferenceBandOverlayRangePolicy(this);
        }
        public override IQueryInterface queryInterface(string name)
        {
            // An exact name match returns this view, and any other name goes to the base lookup.
            if (name == "IReferenceBandCartesianOverlayView")
            {
                return this;
            }
            return base.queryInterface(name);
        }
    }
}
