/*
 * Wraps any layout view and definition in a _SwingLineCartesianCoordinateSystemView, without
 * checking either.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _SwingLineCartesianCoordinateSystemViewBuilder : ICoordinateSystemViewBuilder
    {
        public ICoordinateSystemView _buildCoordinateSystemView(ILayoutView layoutView, ICoordinateSystemDefinition definition)
        {
            return new _SwingLineCartesianCoordinateSystemView(layoutView, definition);
        }
    }
}
