using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// A data field that a query selects.
    /// </summary>
    public interface IQuerySelectOption
    {
        string _getDataFieldName();
        IDataField _getDataField();
    }
}
