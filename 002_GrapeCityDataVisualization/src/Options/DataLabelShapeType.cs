/*
 * Picks a bubble or balloon label shape, with Bubble as 0.
 */
namespace GrapeCity.DataVisualization.Options
{
    public enum DataLabelShapeType
    {
        Bubble = 0,
        Balloon = 1,
    }
}
