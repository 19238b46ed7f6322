namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Moves a value, point or rectangle from its start toward its end by the animation scale (0 to 1).
    /// </summary>
    public class _AnimationInterpolationUtility
    {
        public static double _interpolateValue(double from, double to, double scale)
        {
            return from + (to - from) * scale;
        }

        public static IPoint _interpolatePoint(IReadOnlyPoint from, IReadOnlyPoint to, double scale)
        {
            return DrawingFactory.buildPoint(_interpolateValue(from.x, to.x, scale), _interpolateValue(from.y, to.y, scale));
        }

        public static IRectangle _interpolateRectangle(IReadOnlyRectangle from, IReadOnlyRectangle to, double scale)
        {
            return DrawingFactory.buildRectangle(_interpolateValue(from.left, to.left, scale), _interpolateValue(from.top, to.top, scale), _interpolateValue(from.width, to.width, scale), _interpolateValue(from.height, to.height, scale));
        }
    }
}
