/*
 * Declares a model that accepts dimensions one call at a time.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IAxisDimensionListModel
    {
        void _applyDimension(IDimension dimension);
    }
}
