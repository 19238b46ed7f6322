// Copies kept out of the build, moved unchanged from _BaseCartesianPointDataLabelView.cs: the built copies stand in other files.
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Base of data labels for points placed on a circular axis, adding a radius lookup and an
    /// automatic choice between centred and outer text positions.
    /// </summary>
    public abstract class _RadialCartesianPointDataLabelView<TPointView, TOption> : _BaseCartesianPointDataLabelView<TPointView, TOption> where TPointView : class, ICartesianPointView where TOption : class, Options.IPlotConfigTextOption
    {
        public _RadialCartesianPointDataLabelView(TPointView ownerView, IDataLabelContent content, TOption option) : base(ownerView, content, option)
        {
        }

        /// <summary>
        /// Gives the radial axis's own radius and does not use sweep; with no axis it returns null,
        /// so callers must handle a missing radius.
        /// </summary>
        protected virtual double? _calculateRadius(IRadialAxisView axisY, double sweep)
        {
            if (axisY == null)
            {
                return null;
            }

            return axisY._radius;
        }

        /// <summary>
        /// Moves (x, y) one label width and height away from the centre, in the direction of the
        /// circle point at angle sweep, then gives Center if the moved point leaves the circle and
        /// Outer otherwise. For example, with centre (0, 0), radius 100, sweep 0, x 90, y 0 and a
        /// 20-wide label, the circle point is (100, 0), x becomes 110, y stays, 110² = 12100 &gt;
        /// 10000, so Center.
        /// </summary>
        protected Options.TextPosition _calculateTextAutoPositionBy(double x, double y, IPoint center, double radius, double sweep, ISize labelSize)
        {
            var pt = DrawingFactory.buildPoint(center.x + Math.cos(sweep) * radius, center.y + Math.sin(sweep) * radius);
            if (pt.x > center.x)
            {
                x += labelSize.width;
            }
            else if (pt.x < center.x)
            {
                x -= labelSize.width;
            }

            if (pt.y > center.y)
            {
                y += labelSize.height;
            }
            else if (pt.y < center.y)
            {
                y -= labelSize.height;
            }

            // Compares squared distance with squared radius, so no square root is needed.
            if ((x - center.x) * (x - center.x) + (y - center.y) * (y - center.y) > radius * radius)
            {
                return Options.TextPosition.Center;
            }
            else
            {
                return Options.TextPosition.Outer;
            }
        }
    }
}
