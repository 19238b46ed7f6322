/*
 * Query interface that exposes the word wrap policy for strings.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IWithStringWrapPolicy : IQueryInterface
    {
        IStringWrapPolicy wordWrapPolicy { get; }
    }
}
