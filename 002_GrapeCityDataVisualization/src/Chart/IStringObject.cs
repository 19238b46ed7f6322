/*
 * Pairs a type tag with a string value; both can be set.
 */
using GrapeCity.DataVisualization.String;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IStringObject
    {
        string type { get; set; }
        string value { get; set; }
    }
}
