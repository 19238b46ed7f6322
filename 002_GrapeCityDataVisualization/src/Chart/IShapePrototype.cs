/*
 * Shape prototype that gives a bounding box and a junction point under a matrix, refreshes,
 * renders and draws itself, and tests whether its stroke or its body contains a point.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IShapePrototype
    {
        IRectangle _box();
        IPoint _junction( IMatrix matrix, _PointAttachInfo info);

        void _refresh(IRender render);
        void _renderRefresh(IRender render);
        void _draw(IRender render);

        bool _containStroke(IPoint p);

        bool _contain(IPoint p);
    }
}
