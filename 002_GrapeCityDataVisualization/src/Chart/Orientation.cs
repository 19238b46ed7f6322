/*
 * Lists the two layout orientations, Horizontal as 0 and Vertical as 1.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public enum Orientation
    {
        Horizontal,
        Vertical
    }
}
