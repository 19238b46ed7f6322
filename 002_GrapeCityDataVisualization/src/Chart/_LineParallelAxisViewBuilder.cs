/*
 * Creates axis views for parallel coordinate systems: a vertical axis definition gets a
 * _VerticalLineParallelAxisView and a horizontal one a _HorizontalLineParallelAxisView, each bound
 * to the coordinate system view. A coordinate system view that is not an
 * IParallelCoordinateSystemView, or any other orientation, yields null. queryInterface answers
 * only the "view" name.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _LineParallelAxisViewBuilder : IAxisViewBuilder, IQueryInterface
    {
        public IAxisView buildAxisView(ICoordinateSystemView coordinateSystemView, IAxisDefinition axisDefinition)
        {
            // Because of this type check, the as-casts below never produce null.
            if ((coordinateSystemView is IParallelCoordinateSystemView))
            {
                if ((axisDefinition._orientation == Orientation.Vertical))
                {
                    var parallelCoordinateSystemView = coordinateSystemView as IParallelCoordinateSystemView;
                    return new _VerticalLineParallelAxisView(parallelCoordinateSystemView, axisDefinition);
                }
                else
                if ((axisDefinition._orientation == Orientation.Horizontal))
                {
                    return new _HorizontalLineParallelAxisView(coordinateSystemView as IParallelCoordinateSystemView, axisDefinition);
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }
        public IQueryInterface queryInterface(string name)
        {
            if ((name == "view"))
            {
                return this;
            }
            else
            {
                return null;
            }
        }
    }
}
