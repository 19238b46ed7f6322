/*
 * Lets a type expose its data point style option through one getter.
 */
namespace GrapeCity.DataVisualization.Options
{
    public interface IWithDataPointStyleOption
    {
        IDataPointStyleOption _getDataPointStyleOption();
    }
}
