/*
 * A filter with one data value plus the ignore-case setting from its config base.
 */
namespace GrapeCity.DataVisualization.Options
{
    public interface IFieldValueFilterEncodingOption: IFilterEncodingOption, IFilterEncodingConfigOption
    {
        DataValueType value { get; set; }
    }
}
