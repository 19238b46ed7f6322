/*
 * A string value paired with a type string, both settable.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IStringObject
    {
        string type { get; set; }
        string value { get; set; } 
    }
}
