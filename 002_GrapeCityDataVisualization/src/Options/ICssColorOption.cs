/*
 * A color option given as a CSS color string.
 */
namespace GrapeCity.DataVisualization.Options
{
    public interface ICssColorOption : IColorOption      
    {
        string color { get; set; }
    }
}
