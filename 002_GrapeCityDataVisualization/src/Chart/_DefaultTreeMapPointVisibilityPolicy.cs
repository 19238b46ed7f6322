/*
 * Hides a treemap tile whose estimated area falls below 26 square units. The estimate is the
 * parent's content area times the tile's share of the parent's layout value. Tiles without a
 * parent, and views that are not treemap views, stay visible.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _DefaultTreeMapPointVisibilityPolicy: IPointVisibilityPolicy
    {
        private readonly double _minTileArea = 26;

        public bool _shouldVisible(IPointView pointView)
        {
            if (pointView is ITreeMapPointView)
            {
                var view = pointView as ITreeMapPointView;

                var parent = view._getParentPointView();
                if (parent != null)
                {
                    var strategy = parent._getHierarchicalPlotView()._getPointViewLayoutPolicy();

                    var parentRect = parent._calculateContentRectangle();

                    var value = strategy._getLayoutVisualValue(view);
                    var total = strategy._getLayoutVisualValue(parent);

                    // A zero parent total would divide by zero below, so such children are hidden.
                    if (total == 0)
                    {
                        return false;
                    }

                    // Example: a 100 by 50 parent with a total of 200 gives 25 per unit, so a
                    // value of 1 yields 25 and is hidden, while a value of 2 yields 50 and shows.
                    if (parentRect.height * parentRect.width / total * value < _minTileArea)
                    {
                        return false;
                    }
                }
            }

            return true;
        }
    }
}
