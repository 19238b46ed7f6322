/*
 * Data label frame that returns the point view it belongs to.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IPointDataLabelFrame:IDataLabelFrame
    {
        IPointView _pointView();
    }
}
