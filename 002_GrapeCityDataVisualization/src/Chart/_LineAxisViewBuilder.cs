/*
 * Turns an axis definition into its on-screen line axis for a cartesian coordinate system view. It
 * picks the vertical or horizontal view class from the orientation the definition builder chose,
 * and queryInterface exposes the builder only under the name IAxisViewBuilder.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _LineAxisViewBuilder : IAxisViewBuilder, IQueryInterface
    {
        public IAxisView buildAxisView(ICoordinateSystemView coordinateSystemView, IAxisDefinition axisDefinition)
        {
            // The is test is also false for a null view, so null gives null; axisDefinition must
            // be non-null because its _orientation is read.
            if (coordinateSystemView is ICartesianCoordinateSystemView == false)
            {
                return null;
            }

            var cartesianCoordinateSystemView = coordinateSystemView as ICartesianCoordinateSystemView;
            if (axisDefinition._orientation == Orientation.Vertical)
            {
                return new _VerticalLineAxisView<ICoordinateSystemView>(cartesianCoordinateSystemView, axisDefinition);
            }
            else if (axisDefinition._orientation == Orientation.Horizontal)
            {
                return new _HorizontalLineAxisView<ICoordinateSystemView>(cartesianCoordinateSystemView, axisDefinition);
            }

            return null;
        }

        public IQueryInterface queryInterface(string name)
        {
            if (name == "IAxisViewBuilder")
            {
                return this;
            }
            return null;
        }
    }
}
