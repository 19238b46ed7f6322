/*
 * Adds an identifier string and a label string to an encoding definition used for dimensions.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    //维度编码定义接口
    public interface IDimensionEncodingDefinition : IEncodingDefinition
    {
        string _getIdentifier();
        string _getLabel();
    }
}
