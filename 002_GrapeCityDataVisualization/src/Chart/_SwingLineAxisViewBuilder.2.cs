/*
 * Creates axis views for swing Cartesian coordinate systems. Vertical definitions get
 * _SwingVerticalLineAxisView, and horizontal ones get the generic _HorizontalLineAxisView.
 */
using System.Linq.Expressions;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public partial class _SwingLineAxisViewBuilder : IAxisViewBuilder, IQueryInterface
    {

        public IAxisView buildAxisView(ICoordinateSystemView coordinateSystemView, IAxisDefinition axisDefinition)
        {
            if (coordinateSystemView is ICartesianCoordinateSystemView)
            {
                var cartesianCoordinateSystemView = coordinateSystemView as ICartesianCoordinateSystemView;
                // Non-Cartesian systems, and orientations other than vertical or horizontal, fall
                // through to null.
                if (axisDefinition._orientation == Orientation.Vertical)
                {
                    return new _SwingVerticalLineAxisView(cartesianCoordinateSystemView, axisDefinition);
                }

                if (axisDefinition._orientation == Orientation.Horizontal)
                {
                    return new _HorizontalLineAxisView<ICoordinateSystemView>(cartesianCoordinateSystemView, axisDefinition);
                }
            }

            return null;
        }

        public IQueryInterface queryInterface(string name)
        {
            // Only the exact name "IAxisViewBuilder" is answered; any other name returns null.
            if (name == "IAxisViewBuilder")
            {
                return this;
            }
            return null;
        }
    }
}
