/*
 * Filter settings holding only an ignore-case flag.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IFilterConfig
    {
        bool _ignoreCase { get; }
    }
}
