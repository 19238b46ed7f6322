/*
 * Factory that wraps its arguments in a new mirror polygonal cartesian view; the shared
 * _viewBuilder is the instance the mirror polygonal definition hands to its base.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _MirrorPolygonalCartesianCoordinateSystemViewBuilder : ICoordinateSystemViewBuilder
    {
        /// <summary>
        /// Every call returns a new view.
        /// </summary>
        public ICoordinateSystemView _buildCoordinateSystemView(ILayoutView layoutView, ICoordinateSystemDefinition definition)
        {
            return new _MirrorPolygonalCartesianCoordinateSystemView(layoutView, definition);
        }

        public static readonly _MirrorPolygonalCartesianCoordinateSystemViewBuilder _viewBuilder = new _MirrorPolygonalCartesianCoordinateSystemViewBuilder();
    }
}
