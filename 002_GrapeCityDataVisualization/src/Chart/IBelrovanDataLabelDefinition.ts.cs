using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Data label definition that also exposes its BELROVAN-specific option.
    /// </summary>
    public interface IBelrovanDataLabelDefinition : IDataLabelDefinition
    {
        IGCESDataLabelOption _getBelrovanDataLabelOption();
    }
}
