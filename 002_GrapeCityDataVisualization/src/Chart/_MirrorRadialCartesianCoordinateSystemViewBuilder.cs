/*
 * Factory that wraps its arguments in a new mirror radial cartesian view, exposed through the
 * shared _viewBuilder instance.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _MirrorRadialCartesianCoordinateSystemViewBuilder : ICoordinateSystemViewBuilder
    {
        /// <summary>
        /// Every call returns a new view.
        /// </summary>
        public ICoordinateSystemView _buildCoordinateSystemView(ILayoutView layoutView, ICoordinateSystemDefinition definition)
        {
            return new _MirrorRadialCartesianCoordinateSystemView(layoutView, definition);
        }

        public static readonly _MirrorRadialCartesianCoordinateSystemViewBuilder _viewBuilder = new _MirrorRadialCartesianCoordinateSystemViewBuilder();
    }
}
