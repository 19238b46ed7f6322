/*
 * Declares an IQueryInterface that supplies a bounding IRectangle.
 */
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 形状能够提供边界
    /// </summary>
    public interface IBoxBounded : IQueryInterface
    {
        IRectangle _getBoundingRectangle();
    }
}
