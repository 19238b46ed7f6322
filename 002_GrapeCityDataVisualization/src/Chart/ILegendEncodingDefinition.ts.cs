/*
 * Encoding definition carrying a legend's label, format and sort definition.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ILegendEncodingDefinition : IEncodingDefinition
    {
        // legend 的 选项
        string _label { get; }
        string _format { get; }
        ISortDefinition _sortDefinition { get; }
    }
}
