/*
 * Named filter definition that is itself a condition list.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IFilterDefinition : IFilterConditions, IFilterCondition
    {
        string _name { get; }
    }
}
