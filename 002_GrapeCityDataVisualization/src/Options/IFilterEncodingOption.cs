/*
 * Adds an operator string to a field encoding to form a filter.
 */
namespace GrapeCity.DataVisualization.Options
{
    public interface IFilterEncodingOption : IEncodingOption
    {
        string operate { get; set; }
    }
}
