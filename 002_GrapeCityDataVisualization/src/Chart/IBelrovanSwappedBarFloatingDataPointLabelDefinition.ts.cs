/*
 * Data label definition that also exposes the swapped bar floating data label option for its
 * points.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IBelrovanSwappedBarFloatingDataPointLabelDefinition : IDataLabelDefinition
    {
        IGCESSwappedBarFloatingDataLabelOption _getBelrovanSwappedBarFloatingDataLabelOption();
    }
}
