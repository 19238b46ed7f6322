/*
 * Lets a type expose its config option through one getter.
 */
namespace GrapeCity.DataVisualization.Options
{
    public interface IWithDvConfigOption
    {
        IConfigOption _getDvConfigOption();
    }
}
