/*
 * Builds a text categories line axis view for a text categories coordinate system view.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _TextAxisViewBuilder : IAxisViewBuilder, IQueryInterface
    {
        public IAxisView buildAxisView(ICoordinateSystemView coordinateSystemView, IAxisDefinition axisDefinition)
        {
            if (coordinateSystemView is ITextCategoriesCoordinateSystemView) {
                var tcsv = coordinateSystemView as ITextCategoriesCoordinateSystemView;

                // Only horizontal definitions are supported; a vertical one, or a view of any
                // other kind, gets null.
                if (axisDefinition._orientation == Orientation.Horizontal) {
                    return new _TextCategoriesLineAxisView(tcsv, axisDefinition);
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
