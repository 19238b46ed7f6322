/*
 * Base filter condition named by an operator string.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IFilterCondition
    {
        string _operator { get; }
    }
}
