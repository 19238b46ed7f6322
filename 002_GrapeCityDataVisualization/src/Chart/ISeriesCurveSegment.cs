/*
 * Series curve segment over XY locations that draws itself and tests whether it contains a point.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ISeriesCurveSegment<TLocation>: IWithContains,IWithLocations<TLocation> where TLocation:class,IXyLocation
    {
        IStyle _getStyle();
        void _drawShape(IRender render,IRenderContext context);
    }
}
