/*
 * Sets the overlap flag to false on every label view that the traversal visits and that supports
 * overlap; other label views are left as they are.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _LabelViewShowOverlapPolicy : _BaseLabelViewOverlapPolicy
    {
        public override void _applyOverlap(IWithLabelViewTraversal traversal)
        {
            //Emit show on result all label views
            traversal._traverseLabelView<ITraverseContext>((label, c) =>
            {
                if (label is IOverlapLabelView)
                {
                    (label as IOverlapLabelView)._setOverlap(false);
                }
            }, null);
        }
    }
}
