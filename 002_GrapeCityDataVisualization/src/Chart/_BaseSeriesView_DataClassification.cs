/*
 * Reports a series as filtered if its data or the legend filters it.
 */
namespace GrapeCity.DataVisualization.Chart
{
    partial class _BaseSeriesView<TDefinition, TOwnerView, TData, TPointView>
    {
        public bool _isFiltered()
        {
            return _data._filtered || _legendFiltered;
        }
    }
}
