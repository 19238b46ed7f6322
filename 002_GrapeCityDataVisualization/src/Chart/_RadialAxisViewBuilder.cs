/*
 * Creates the view for a radial axis definition on a cartesian coordinate system view: a vertical
 * orientation yields _VerticalCircleAxisView and a horizontal one yields
 * _HorizontalRadialAxisView.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _RadialAxisViewBuilder : IAxisViewBuilder, IQueryInterface
    {
        public IAxisView buildAxisView(ICoordinateSystemView coordinateSystemView, IAxisDefinition axisDefinition)
        {
            // Null or non-cartesian views give null here, as does an orientation outside the two
            // branches; axisDefinition itself must not be null.
            if (coordinateSystemView is ICartesianCoordinateSystemView == false)
            {
                return null;
            }

            var cartesianCoordinateSystemView = coordinateSystemView as ICartesianCoordinateSystemView;
            if (axisDefinition._orientation == Orientation.Vertical)
            {
                return new _VerticalCircleAxisView(cartesianCoordinateSystemView, axisDefinition);
            }
            else if (axisDefinition._orientation == Orientation.Horizontal)
            {
                return new _HorizontalRadialAxisView(cartesianCoordinateSystemView, axisDefinition);
            }

            return null;
        }

        /// <summary>
        /// Only IAxisViewBuilder is answered, since this class does not implement IPlugin.
        /// </summary>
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
