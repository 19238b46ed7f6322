/*
 * Extends a value encoding definition with access to the encoding definition of its X field.
 */
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Xy样式值编码定义
    /// </summary>
    public interface IXyStyleValueEncodingDefinition : IValueEncodingDefinition
    {
        IXFieldEncodingDefinition _getXFieldEncodingDefinition();
    }
}
