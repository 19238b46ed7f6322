/*
 * Builds a new _TextCategoriesCoordinateSystemView from a layout view and a coordinate-system
 * definition on every call. A single shared builder is exposed as _viewBuilder.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _TextCategoriesCoordinateSystemViewBuilder : ICoordinateSystemViewBuilder
    {
        public ICoordinateSystemView _buildCoordinateSystemView(ILayoutView layoutView, ICoordinateSystemDefinition definition)
        {
            return new _TextCategoriesCoordinateSystemView(layoutView, definition);
        }

        public static readonly _TextCategoriesCoordinateSystemViewBuilder _viewBuilder = new _TextCategoriesCoordinateSystemViewBuilder();
    }
}
