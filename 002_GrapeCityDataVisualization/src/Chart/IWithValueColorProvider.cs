/*
 * Exposes the value color provider.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IWithValueColorProvider
    {
        IValueColorProvider _getValueColorProvider();
    }
}
