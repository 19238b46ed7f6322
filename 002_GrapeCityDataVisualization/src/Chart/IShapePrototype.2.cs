/*
 * Template for a drawn shape. It has a bounding box, a junction point computed from a matrix and
 * attach info, refresh and draw calls through a render, and fill and stroke hit tests.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IShapePrototype
    {
        IRectangle _box();

        IPoint _junction(IMatrix matrix,PointAttachInfo info);

        void _refresh(IRender render);

        void _renderRefresh(IRender render);

        void _draw(IRender render);

        bool _containStroke(IPoint p);

        bool _contain(IPoint p);
    }
}
