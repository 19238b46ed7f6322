/*
 * Declares a source of a bounding IRectangle.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IBoundingRectangle
    {
        IRectangle _getBoundingRectangle();
    }
}
