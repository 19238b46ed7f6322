/*
 * Declares key-based item access on point data: checking whether a key exists, setting a data
 * value and getting a data value.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IPointDataWithItem
    {
        bool _hasKeyInItem(string key);

        void _setItem(string key, GrapeCity.DataVisualization.Options.DataValueType value);

        GrapeCity.DataVisualization.Options.DataValueType _getItem(string key);
    }
}
