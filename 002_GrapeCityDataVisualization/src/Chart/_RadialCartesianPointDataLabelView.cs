/*
 * Adds radial geometry to cartesian point labels. _calculateRadius gives the radial axis radius,
 * or null when there is no axis, and subclasses override it for other outlines.
 * _calculateTextAutoPositionBy finds the point at angle sweep on that radius. It moves the label
 * anchor (x, y) by the label's width and height toward that point on each axis, then compares the
 * anchor's distance from the center with the radius.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _RadialCartesianPointDataLabelView<TPointView> : _BaseCartesianPointDataLabelView<TPointView> where TPointView : ICartesianPointView
    {
        public _RadialCartesianPointDataLabelView(TPointView pointView, IDataLabelContent content, IPlotConfigTextOption option) : base(pointView, content, option)
        {
        }
        protected virtual double? _calculateRadius(IRadialAxisView axisY, double sweep)
        {
            if (axisY == null)
            {
                return null;
            }

            var radius = axisY._radius;

            return radius;
        }

        protected TextPosition _calculateTextAutoPositionBy(double x, double y, IPoint center, double radius, double sweep,ISize labelSize)
        {
            var newPoint = DrawingFactory.buildPoint(center.x + Math.cos(sweep) * radius, center.y + Math.sin(sweep) * radius);

            // For example, with center (0,0) and sweep 0 the point lies to the right, so x grows
            // by the width. y is unchanged because sin 0 makes newPoint.y equal center.y.
            if (newPoint.x > center.x)
            {
                x += labelSize.width;
            }
            else if (newPoint.x < center.x)
            {
                x -= labelSize.width;
            }

            if (newPoint.y > center.y)
            {
                y += labelSize.height;
            }
            else if (newPoint.y < center.y)
            {
                y -= labelSize.height;
            }

            // Compares squared distances, so no square root is taken.
            if ((x - center.x) * (x - center.x) + (y - center.y) * (y - center.y) > (radius * radius))
            {
                return TextPosition.Outside;
            }
            else
            {
                return TextPosition.Outside;
            }
        }
    }
}
