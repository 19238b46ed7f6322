/*
 * Checks whether a radial bar data label position is valid.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ICondition
    {
        bool isValidPosition(_RadialBarDataLabelViewEx target, _ValidateInformation validateInformation);
    }
}
