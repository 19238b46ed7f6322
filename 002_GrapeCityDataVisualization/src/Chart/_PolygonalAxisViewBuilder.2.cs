/*
 * Builds polygonal axis views for Cartesian coordinate system views, picking the vertical or
 * horizontal class by the definition's orientation.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _PolygonalAxisViewBuilder : IAxisViewBuilder, IQueryInterface
    {
        public IAxisView buildAxisView(ICoordinateSystemView coordinateSystemView, IAxisDefinition axisDefinition)
        {
            // A non-Cartesian view, or an orientation other than vertical or horizontal, leaves
            // the method returning null.
            if (coordinateSystemView is ICartesianCoordinateSystemView) {
                var ccsv = coordinateSystemView as ICartesianCoordinateSystemView;

                if (axisDefinition._orientation == Orientation.Vertical) {
                    return new _VerticalPolygonalAxisView(ccsv, axisDefinition);
                }

                if (axisDefinition._orientation == Orientation.Horizontal) {
                    return new _HorizontalPolygonalAxisView(ccsv, axisDefinition);
                }
            }

            return null;
        }

        public IQueryInterface queryInterface(string name)
        {
            // Only the IAxisViewBuilder name resolves to this object; any other name yields null.
            if (name == "IAxisViewBuilder") {
                return this;
            }

            return null;
        }
    }
}
