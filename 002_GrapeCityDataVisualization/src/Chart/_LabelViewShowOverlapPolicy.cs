/*
 * Walks the traversal's label views and calls _setOverlap(false) on each one implementing
 * IOverlapLabelView; any other view is skipped.
 */
namespace GrapeCity.DataVisualization.Chart
{
	public class _LabelViewShowOverlapPolicy : _BaseLabelViewOverlapPolicy
	{
		public override void _applyOverlap(IWithLabelViewTraversal traversal)
		{
			traversal._traverseLabelView<ITraverseContext>((labelView, context)=>
			{
				if(labelView is IOverlapLabelView)
				{
					(labelView as IOverlapLabelView)._setOverlap(false);
				}
			}, null);
		}
	}
}
