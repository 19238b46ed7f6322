
/*
 * Builds a _GeneralPointDataLabelFrame for a data label; it takes no arguments.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IDataLabelFrameBuilder
    {
        _GeneralPointDataLabelFrame _build();
    }
}
