/*
 * Carries a nullable ignore-case flag for filtering.
 */
namespace GrapeCity.DataVisualization.Options
{
    public interface IFilterEncodingConfigOption: IOption
    {
        bool? ignoreCase { get; set; }
    }
}
