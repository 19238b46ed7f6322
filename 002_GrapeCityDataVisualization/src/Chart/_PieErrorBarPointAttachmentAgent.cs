/*
 * Places the plus and minus error bar prototypes of a radial error bar item onto a radial bar
 * point, and reports the radial center as the attach point. pointAttachmentInfo recomputes the
 * bar's donut shape from the point view's center, radii and angles. It then moves both prototypes
 * onto that shape and returns the center with plain horizontal and vertical vectors. _onAttached
 * then records the item view on the point view.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Attaches radial error bars to a radial bar point at the radial center: the arc bars
    /// (IRadErrorBarPrototype) start at the end angle of the point at the point's mid radius, the
    /// line bars (IRadialLineErrorBarPrototype) run along the mid angle from the outer radius.
    /// </summary>
    public class _PieErrorBarPointAttachmentAgent : _PointAttachmentAgent
    {
        protected readonly ICartesianPointView _pointView;

        protected readonly IErrorBarRadialCartesianOverlayItemView _itemView;

        public _PieErrorBarPointAttachmentAgent(ICartesianPointView pointView, IErrorBarRadialCartesianOverlayItemView itemView)
        {
            this._pointView = pointView;
            this._itemView = itemView;
        }

        public override bool _filter(IQueryInterface obj)
        {
            // Accepts only radial bar point views; the object passed in is not looked at.
            return this._pointView is IBarRadialCartesianPointView;
        }

        public override _PointAttachInfo pointAttachmentInfo(IQueryInterface obj)
        {
            var barView = this._pointView as IBarRadialCartesianPointView;
            if (barView == null)
            {
                return null;
            }
            IDonutShape shape = barView._calculateDonutShapeInfo(barView._getCenter().x, barView._getCenter().y, barView._getRadius(), barView._getInnerRadius(), barView._getStartAngle(), barView._getSweepAngle());
            if (shape == null)
            {
                return null;
            }
            // The mid radius lies halfway between the outer radius and _innerRadius, which is 0
            // here. An outer radius of 100 gives 50, and a subclass returning 40 gives 70.
            double midRadius = (shape.radius + this._innerRadius(shape)) / 2;
            this._place(this._itemView._plus(), shape, midRadius);
            this._place(this._itemView._minus(), shape, midRadius);
            return new _PointAttachInfo(shape.center.clone(), _Vector2dFactory._buildHorizontalVector(), _Vector2dFactory._buildVerticalVector(),
                _Vector2dFactory._buildHorizontalVector(), _Vector2dFactory._buildVerticalVector());
        }

        protected virtual double _innerRadius(IDonutShape shape)
        {
            return 0;
        }

        /// <summary>
        /// Arc bars start at the end angle and sit at the mid radius; line bars only get the mid
        /// angle. For start 30 and sweep 60, the arc starts at 90 and the line lies at 60. Other
        /// prototypes are left untouched.
        /// </summary>
        private void _place(IShapePrototype prototype, IDonutShape shape, double midRadius)
        {
            if (prototype is IRadErrorBarPrototype arc)
            {
                arc._setStart(shape.startAngle + shape.sweepAngle);
                arc._setRadius(midRadius);
            }
            else if (prototype is IRadialLineErrorBarPrototype line)
            {
                line._setAngle(shape.startAngle + shape.sweepAngle / 2);
            }
        }

        public override void _onAttached(IOverlayItemView overlayItemView)
        {
            ArrayExtension.push(this._pointView._overlayItemViews(), overlayItemView);
        }
    }
}
