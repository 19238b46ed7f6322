/*
 * Builds radial axis views for Cartesian coordinate system views: a vertical definition gets a
 * circle axis view and a horizontal one gets a radial axis view.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _RadialAxisViewBuilder : IAxisViewBuilder, IQueryInterface
    {
        public IAxisView buildAxisView(ICoordinateSystemView coordinateSystemView, IAxisDefinition axisDefinition)
        {
            // Any non-Cartesian view or other orientation returns null.
            if (coordinateSystemView is ICartesianCoordinateSystemView) {
                var ccsv = coordinateSystemView as ICartesianCoordinateSystemView;

                if (axisDefinition._orientation == Orientation.Vertical) {
                    return new _VerticalCircleAxisView(ccsv, axisDefinition);
                }

                if (axisDefinition._orientation == Orientation.Horizontal) {
                    return new _HorizontalRadialAxisView(ccsv, axisDefinition);
                }
            }

            return null;
        }

        public IQueryInterface queryInterface(string name)
        {
            // Answers only to IAxisViewBuilder, not to IPlugin.
            if (name == "IAxisViewBuilder") {
                return this;
            }

            return null;
        }
    }
}
