/*
 * Keyed access to a point's item values: test whether a key exists, set a value for a key, and get
 * a value for a key.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPointDataWithItem
    {
        bool _hasKeyInItem(string key);
        void _setItem(string key, DataValueType value);
        DataValueType _getItem(string key);
    }
}
