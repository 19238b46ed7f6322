/*
 * Decides whether a tree map point view is shown by estimating its area as its share of the
 * parent's content rectangle and comparing that with a fixed minimum.
 */
namespace GrapeCity.DataVisualization.Chart
{
	public class _DefaultTreeMapPointVisibilityPolicy : IPointVisibilityPolicy
	{
		public bool _shouldVisible(IPointView pointView)
		{
			ITreeMapPointView t = null;
			ITreeMapPointView p = null;
			if (pointView is ITreeMapPointView)
			{
				t = pointView as ITreeMapPointView;
				p = t._getParentPointView();
				if (p != null)
				{
					IRectangle parentBounds = p._calculateContentRectangle();
					var policy = p._getHierarchicalPlotView()._getPointViewLayoutPolicy();
					var value = policy._getLayoutVisualValue(t);
					var parentValue = policy._getLayoutVisualValue(p);
					if (parentValue == 0) return false;
					// For example, a 100 by 50 parent (area 5000) with value 100 gives 50 area per
					// unit, so a child of value 1 covers 50 and is shown, while 0.5 covers 25 and
					// is hidden.
					return parentBounds.height * parentBounds.width / parentValue * value >= _areaThreshold ? true : false;
				}
			}
			return true;
		}

		/// <summary>
		/// Both operands are integers, so this evaluates to 26.
		/// </summary>
		private readonly double _areaThreshold = 8000 / 300;
	}
}
