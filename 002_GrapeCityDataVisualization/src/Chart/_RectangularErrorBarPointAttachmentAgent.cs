/*
 * Finds where an error bar joins a Cartesian point view. The agent reads the point's rectangle and
 * the overlay view's direction, lets _joinPoint pick the point, and wraps it in attach info. When
 * the bar is attached, the overlay item is registered on the point view. Subclasses change only
 * how the join point is chosen.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Attaches an error bar to the point's value end: the edge of the point's rectangle along the
    /// error bar's direction (the center for symbols, which stand centred on their value).
    /// </summary>
    public class _RectangularErrorBarPointAttachmentAgent : _PointAttachmentAgent
    {
        protected readonly ICartesianPointView _pointView;

        protected readonly IErrorBarXyCartesianOverlayItemView _itemView;

        public _RectangularErrorBarPointAttachmentAgent(ICartesianPointView pointView, IErrorBarXyCartesianOverlayItemView itemView)
        {
            this._pointView = pointView;
            this._itemView = itemView;
        }

        public override _PointAttachInfo pointAttachmentInfo(IQueryInterface obj)
        {
            // The direction comes from the error bar overlay view, so one agent serves both
            // vertical and horizontal bars.
            IPoint point = this._joinPoint(this._getRectangle(this._pointView), this._itemView._errorBarOverlayView()._isVertical());
            if (point == null)
            {
                // An override of _joinPoint may return null, and then no attach info is produced.
                return null;
            }
            return new _PointAttachInfo(point, _Vector2dFactory._buildHorizontalVector(), _Vector2dFactory._buildVerticalVector(),
                _Vector2dFactory._buildHorizontalVector(), _Vector2dFactory._buildVerticalVector());
        }

        public override void _onAttached(IOverlayItemView overlayItemView)
        {
            // The overlay item is recorded in the point view's own list of overlay items.
            this._pointView._overlayItemViews().push(overlayItemView);
        }

        protected virtual IPoint _joinPoint(IRectangle rect, bool vertical)
        {
            if (this._pointView is ISymbolCartesianPointView)
            {
                return rect.center;
            }
            double? value = this._pointView._value();
            // A null value counts as positive.
            bool negative = value != null && value < 0;
            if (vertical)
            {
                // Vertical bars join at the horizontal middle. For example, with top 40 and height
                // 20, a positive value joins at y 40 and a negative value at y 60.
                return DrawingFactory.buildPoint(rect.left + rect.width / 2, negative ? rect.top + rect.height : rect.top);
            }
            // Horizontal bars join at the vertical middle. A positive value joins at the right
            // edge and a negative value at the left edge.
            return DrawingFactory.buildPoint(negative ? rect.left : rect.left + rect.width, rect.top + rect.height / 2);
        }
    }
}
