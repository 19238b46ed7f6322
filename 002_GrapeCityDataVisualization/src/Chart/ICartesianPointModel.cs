/*
 * Model of one Cartesian point with its detail, dimension and value, its series and index, links
 * to neighbors, and min or max flags.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ICartesianPointModel : IPointModel
    {
        string valueDefinition { get; }
        DataValueType detail { get; }
        DataValueType dimension { get; }
        DataValueType value { get; }
        ISeriesModel series { get; }
        int index { get; }
        /// <summary>
        /// Previous and next link to neighboring point models and may be null at the ends of a
        /// series.
        /// </summary>
        ICartesianPointModel previous { get; }
        ICartesianPointModel next { get; }
        bool isMax { get; }
        bool isMin { get; }
        /// <summary>
        /// The only settable member; it is nullable, so null can mean no offset is set.
        /// </summary>
        double? offset { get; set; }
    }
}
