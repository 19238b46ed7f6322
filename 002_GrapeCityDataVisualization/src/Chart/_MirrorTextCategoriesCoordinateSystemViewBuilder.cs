/*
 * Factory that wraps its arguments in a new mirror text categories view; the shared _viewBuilder
 * is the instance the mirror text categories definition hands to its base.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _MirrorTextCategoriesCoordinateSystemViewBuilder : ICoordinateSystemViewBuilder
    {
        /// <summary>
        /// Every call returns a new view.
        /// </summary>
        public ICoordinateSystemView _buildCoordinateSystemView(ILayoutView layoutView, ICoordinateSystemDefinition definition)
        {
            return new _MirrorTextCategoriesCoordinateSystemView(layoutView, definition);
        }

        public static readonly _MirrorTextCategoriesCoordinateSystemViewBuilder _viewBuilder = new _MirrorTextCategoriesCoordinateSystemViewBuilder();
    }
}
