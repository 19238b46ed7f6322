using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// A sort that a query applies to a data field.
    /// </summary>
    public interface IQueryOrderByOption
    {
        ISortDefinition sortDefinition { get; }
        bool _isAscending();
        string _getDataFieldName();
        IDataField _getDataField();
    }
}
