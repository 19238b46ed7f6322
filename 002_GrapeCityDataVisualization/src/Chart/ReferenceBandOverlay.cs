/*
 * Builds the reference band overlay for a cartesian plot: a range between two option values drawn
 * once per group view. The constructor reads the band bounds from the option and orders them.
 * _initializeStyle picks the fill colour. _buildOverlayItemViews creates one item view per group
 * view, choosing the item view's kind from the owner's axis mode. The item views feed
 * overlayItems. buildRangePolicy hands this view to a range policy.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{

    public class _ReferenceBandCartesianOverlayView<TOwnerView, TOption, TDefinition>
        : _BaseCartesianOverlayView<TOwnerView, TOption, TDefinition>, IReferenceBandCartesianOverlayView, IEnumerableOverlayModel, IOverlayRangeBuilder
        where TOwnerView : class, ICartesianPlotView
        where TOption : class, IReferenceBandOverlayOption
        where TDefinition : class, IOverlayDefinition, IWithOption<TOption>
    {
        public _ReferenceBandCartesianOverlayView(TOwnerView ownerView, TDefinition definition)
            : base(ownerView, definition)
        {
            var option = this._getOption();
            // Min and max put the bounds in order, so start 50 and end 10 become start 10 and end
            // 50, and _start() is never above _end().
            var start = GrapeCity.DataVisualization.TypeScript.Math.min(option.start, option.end);
            var end = GrapeCity.DataVisualization.TypeScript.Math.max(option.start, option.end);
            this._startValue = start;
            this._endValue = end;
        }

        private IColor _fillColor1;

        public IReferenceBandOverlayOption _getReferenceBandOverlayOption()
        {
            return (IReferenceBandOverlayOption)this._getOption();
        }

        public double _start() => this._startValue;

        public double _end() => this._endValue;

        public IColor _fillColor() => this._fillColor1;

        public override void _initializeStyle()
        {
            var option = this._getOption();
            // An explicit style fill takes priority. Without one, the overlay falls back to
            // _getColor().
            if (option.style != null && option.style.fill != null)
            {
                this._fillColor1 = _OptionUtility._colorFromOption(option.style.fill);
            }
            else
            {
                this._fillColor1 = this._getColor();
            }
        }

        public override void _buildOverlayItemViews()
        {
            // The base work runs first. For text plot owners the method then stops, so they get no
            // band item views.
            base._buildOverlayItemViews();
            if (this._owner is ITextCartesianPlotView)
            {
                return;
            }

            foreach (var overlayGroupView in this._getGroupViews())
            {
                IReferenceBandCartesianOverlayItemView overlayItemView = null;

                // The owner's axis mode is read for each group, and each group adds exactly one
                // item view.
                var axisMode = this._owner._getAxisMode();

                overlayItemView = this.CreateItemView(axisMode, overlayGroupView);

                this._itemViews().push(overlayItemView);
            }
        }

        private IReferenceBandCartesianOverlayItemView CreateItemView(AxisMode axisMode, ICartesianOverlayGroupView overlayGroupView)
        {
            // Radial and polygon modes get their own item views. Any other axis mode falls through
            // to the XY item view.
            if (axisMode == AxisMode.radial)
            {
                return new _ReferenceBandRadialCartesianOverlayItemView<TOption, TDefinition, _ReferenceBandCartesianOverlayView<TOwnerView, TOption, TDefinition>>(this, overlayGroupView);
            }
            else if (axisMode == AxisMode.polygon)
            {
                return new _ReferenceBandPolygonalCartesianOverlayItemView<TOption, TDefinition, _ReferenceBandCartesianOverlayView<TOwnerView, TOption, TDefinition>>(this, overlayGroupView);
            }
            else
            {
                return new _ReferenceBandXyCartesianOverlayItemView<TOption, TDefinition, _ReferenceBandCartesianOverlayView<TOwnerView, TOption, TDefinition>>(this, overlayGroupView);
            }
        }

        public override void useData()
        {

        }

        private readonly double _startValue;
        private readonly double _endValue;

        /// <summary>
        /// slice copies the list before mapping. Each read builds a new list of models and leaves
        /// the item view list untouched.
        /// </summary>
        public List<IOverlayItemModel> overlayItems => this._itemViews().slice().map(_ => _._toOverlayItemModel());

        public IOverlayRangePolicy buildRangePolicy()
        {
            // The policy receives this view, so it can read _start() and _end() when it works out
            // the axis range.
            return new _CartesianReferenceBandOverlayRangePolicy(this);
        }

        public override IQueryInterface queryInterface(string name)
        {
            // Only this exact interface name returns the view itself. Every other name is passed
            // to the base implementation.
            if (name == "IReferenceBandCartesianOverlayView")
            {
                return this;
            }
            return base.queryInterface(name);
        }
    }
}
