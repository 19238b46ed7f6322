/*
 * Styled high-low-open-close shape defined by read-only start and end points for its high-low,
 * open and close segments.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IHlocGraphicsShape : IGraphicsShape1
    {
        IReadOnlyPoint _getHighLowStart();
        IReadOnlyPoint _getHighLowEnd();
        IReadOnlyPoint _getOpenStart();
        IReadOnlyPoint _getOpenEnd();
        IReadOnlyPoint _getCloseStart();
        IReadOnlyPoint _getCloseEnd();
    }
}
