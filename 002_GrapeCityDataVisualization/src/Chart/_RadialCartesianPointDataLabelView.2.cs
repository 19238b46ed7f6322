/*
 * Base for data labels of points on a radial cartesian plot, supplying the radius and an automatic
 * inside or outside choice.
 */
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _RadialCartesianPointDataLabelView<TPointView, TOption> : _BaseCartesianPointDataLabelView<TPointView, TOption> where TPointView : class, ICartesianPointView where TOption : class, IPlotConfigTextOption
    {
        public _RadialCartesianPointDataLabelView(TPointView ownerView, IDataLabelContent content, TOption option):base(ownerView, content, option)
        {
        }

        protected virtual double? _calculateRadius(IRadialAxisView axisY, double sweep)
        {
            if(axisY == null) return null;
            // sweep is not used here; the axis radius is returned as is, and null when there is no
            // axis.
            return axisY._radius;
        }

        /// <summary>
        /// Shifts (x, y) by the label size away from the center, toward the circle point at angle
        /// sweep, then reports Inside if the shifted point lies beyond the circle. Example: center
        /// (0, 0), radius 10, sweep 0 gives point (10, 0); x 8 with width 5 becomes 13, y stays 0,
        /// and 169 &gt; 100 returns Inside.
        /// </summary>
        protected TextPosition _calculateTextAutoPositionBy(double x, double y, IPoint center, double radius, double sweep, ISize labelSize)
        {
            IPoint point = DrawingFactory.buildPoint(center.x + Math.cos(sweep) * radius, center.y + Math.sin(sweep) * radius);
            if(point.x > center.x)
            {
                x += labelSize.width;
            }

            else
            {
                if(point.x < center.x) x -= labelSize.width;
            }

            if(point.y > center.y)
            {
                y += labelSize.height;
            }

            else if(point.y < center.y)
            {
                y -= labelSize.height;
            }

            // Squared distances avoid a square root; a point exactly on the circle gives Outside.
            if((x - center.x) * (x - center.x) + (y - center.y) * (y - center.y) > radius * radius) return TextPosition.Inside;
            return TextPosition.Outside;
        }
    }
}
