/*
 * Turns axis definitions into vertical or horizontal line parallel axis views, but only inside a
 * parallel coordinate system view. It returns null for any other view or orientation.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _LineParallelAxisViewBuilder : IAxisViewBuilder, IQueryInterface
    {
        public IAxisView buildAxisView(ICoordinateSystemView coordinateSystemView, IAxisDefinition axisDefinition)
        {
            if (coordinateSystemView is IParallelCoordinateSystemView)
            {
                IParallelCoordinateSystemView parallelCoordinateSystemView = coordinateSystemView as IParallelCoordinateSystemView;
                // Orientation comes from the definition, which the definition builder sets from
                // the coordinate system type.
                if (axisDefinition._orientation == Orientation.Vertical)
                {
                    return new _VerticalLineParallelAxisView(parallelCoordinateSystemView, axisDefinition);
                }
                if (axisDefinition._orientation == Orientation.Horizontal)
                {
                    return new _HorizontalLineParallelAxisView(parallelCoordinateSystemView, axisDefinition);
                }
                return null;
            }
            return null;
        }

        /// <summary>
        /// Returns itself only for its one interface name, and null otherwise.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            if (name == dt.j("", 58661))
            {
                return this;
            }
            return null;
        }
    }
}
