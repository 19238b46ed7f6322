/*
 * Lets a type expose a hover style, typed as a data point style option.
 */
namespace GrapeCity.DataVisualization.Options
{
    public interface IWithHoverStyleOption
    {
        IDataPointStyleOption _getHoverStyleOption();
    }
}
