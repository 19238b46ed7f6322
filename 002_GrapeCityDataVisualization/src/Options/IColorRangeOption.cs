/*
 * Pairs a nullable 'to' value with a color option.
 */
namespace GrapeCity.DataVisualization.Options
{
    public interface IColorRangeOption : IOption
    {
        double? to { get; set; }
        IColorOption color { get; set; }
    }

}
