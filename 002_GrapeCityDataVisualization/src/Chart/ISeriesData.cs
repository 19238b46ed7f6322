/*
 * Series data with a settable filtered flag and its data slices.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ISeriesData
    {
        bool _filtered { get; set; }
        IDataSlices _dataSlices { get; }
    }
}
