/*
 * Stores the four side distances of a margin, given to the constructor in left, top, right, bottom
 * order and reassignable afterwards.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _Margin : IMargin {
        public _Margin(double left, double top, double right, double bottom) {
            this.left = left;
            this.top = top;
            this.right = right;
            this.bottom = bottom;
        }
        public double left { get; set; }
        public double top { get; set; }
        public double right { get; set; }
        public double bottom { get; set; }
    }
}
