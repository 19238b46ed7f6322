/*
 * Resets or applies overlap handling across the label views of a traversal.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ILabelViewOverlapPolicy
    {
        void _resetOverlap(IWithLabelViewTraversal traversal);

        void _applyOverlap(IWithLabelViewTraversal traversal);
    }
}
