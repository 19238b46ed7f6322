/*
 * Data field that also reports its data type as a string.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IDataFieldWithType : IDataField
    {
        string _getDataType();
    }
}
