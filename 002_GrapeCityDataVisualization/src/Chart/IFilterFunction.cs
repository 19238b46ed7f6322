/*
 * Filter function that validates a value and compares a left and a right value under a config.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IFilterFunction
    {
        bool isValidateValue(DataValueType value);
        bool filter(DataValueType leftValue, DataValueType rightValue, IFilterConfig config);
    }
}
