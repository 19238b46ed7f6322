/*
 * Carries one expression string.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IExpression
    {
        string _expression { get; }
    }
}
