/*
 * Data label definition whose option is returned with its specific type TOption instead of the
 * base option type.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IGenericDataLabelDefinition<TOption>
        : IDataLabelDefinition
            where TOption : IDataLabelOption
    {
        TOption _getOption();
    }
}
