/*
 * Data for a series: its data slices and a settable filtered flag.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ISeriesData
    {
        bool _filtered { get; set; }

        IDataSlices _dataSlices { get; }
    }
}
