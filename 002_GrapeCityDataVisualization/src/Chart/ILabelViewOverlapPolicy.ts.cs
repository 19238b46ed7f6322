/*
 * Resets and applies label overlap handling over a label view traversal.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ILabelViewOverlapPolicy
    {
        void _resetOverlap(IWithLabelViewTraversal traversal);
        void _applyOverlap(IWithLabelViewTraversal traversal);
    }
}
