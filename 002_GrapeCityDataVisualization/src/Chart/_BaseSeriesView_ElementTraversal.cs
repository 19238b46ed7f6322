/*
 * Walks or searches the lazily built point views of the series.
 */
namespace GrapeCity.DataVisualization.Chart
{
    partial class _BaseSeriesView<TDefinition,TOwnerView,TData, TPointView>
        where TDefinition : class, IPlotDefinition
        where TOwnerView : class, IView, IWithDefinition<TDefinition>
        where TData : class, ISeriesData
        where TPointView : class, IPointView
    {
        public void _traversePointView(ITraverseCallback<IPointView> callback)
        {
            // The false flag is passed through to the traversal utility unchanged.
            _TraverseUtility._traverseArray(callback, _getPointViews(), false);
        }

        public IPointView _findPointView(PredicateCallback<IPointView> callback)
        {
            // The result is cast back to IPointView and may be null when no point matches.
            return (IPointView)_Utility._find(_getPointViews(), pointView => callback(pointView));
        }
    }
}
