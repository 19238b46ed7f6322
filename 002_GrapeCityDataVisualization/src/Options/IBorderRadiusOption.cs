/*
 * Splits border rounding into horizontal and vertical radius sets, each with four corners.
 */
namespace GrapeCity.DataVisualization.Options
{
    public interface IBorderRadiusOption : IOption
    {
        IBorderRadiusValueOption horizontalRadius { get; set; }
        IBorderRadiusValueOption verticalRadius { get; set; }
    }
}
