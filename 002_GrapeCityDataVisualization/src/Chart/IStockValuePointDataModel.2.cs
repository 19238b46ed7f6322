/*
 * Data model of a stock value point: a Cartesian value point data model that adds high, low, open
 * and close as DataValueType.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IStockValuePointDataModel : ICartesianValuePointDataModel, ICartesianPointDataModel, IPointDataModel, IDataModel, IModel, IQueryInterface
    {
        GrapeCity.DataVisualization.Options.DataValueType high { get; }
        GrapeCity.DataVisualization.Options.DataValueType low { get; }
        GrapeCity.DataVisualization.Options.DataValueType open { get; }
        GrapeCity.DataVisualization.Options.DataValueType close { get; }
    }
}
