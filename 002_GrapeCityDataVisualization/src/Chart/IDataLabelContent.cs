/*
 * Label content with its text.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IDataLabelContent
    {
        string text { get; }
    }
}
