/*
 * Turns a horizontal text axis definition into a _TextCategoriesLineAxisView, but only for views
 * implementing ITextCategoriesCoordinateSystemView; queryInterface exposes it as IAxisViewBuilder.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _TextAxisViewBuilder : IAxisViewBuilder, IQueryInterface
    {
        public IAxisView buildAxisView(ICoordinateSystemView coordinateSystemView, IAxisDefinition axisDefinition)
        {
            // A null view also fails this test and returns null.
            if (coordinateSystemView is ITextCategoriesCoordinateSystemView == false)
            {
                return null;
            }

            var textCoordinateSystemView = coordinateSystemView as ITextCategoriesCoordinateSystemView;
            // A Vertical orientation gets null here, and _TextAxisDefinitionBuilder only produces
            // Horizontal definitions.
            if (axisDefinition._orientation == Orientation.Horizontal)
            {
                return new _TextCategoriesLineAxisView(textCoordinateSystemView, axisDefinition);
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
