/*
 * Turns an axis definition into a line axis view for a Cartesian coordinate system view, choosing
 * the vertical or horizontal view class from the definition's orientation; any other combination
 * yields null.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _LineAxisViewBuilder : IAxisViewBuilder, IQueryInterface
    {
        public IAxisView buildAxisView(ICoordinateSystemView coordinateSystemView, IAxisDefinition axisDefinition)
        {
            // Views that are not Cartesian fall through to the null return, as does an orientation
            // that is neither vertical nor horizontal.
            if (coordinateSystemView is ICartesianCoordinateSystemView) {
                var ccsv = coordinateSystemView as ICartesianCoordinateSystemView;

                if (axisDefinition._orientation == Orientation.Vertical) {
                    return new _VerticalLineAxisView<ICoordinateSystemView>(ccsv, axisDefinition);
                }

                if (axisDefinition._orientation == Orientation.Horizontal) {
                    return new _HorizontalLineAxisView<ICoordinateSystemView>(ccsv, axisDefinition);
                }
            }

            return null;
        }

        public IQueryInterface queryInterface(string name)
        {
            if (name == "IAxisViewBuilder") {
                return this;
            }

            return null;
        }
    }
}
