/*
 * Declares a matrix transform info with get and set pairs for left, top, width and height, a
 * connection point and a junction point, and a translate by dx and dy.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IAnchoredTransformInfo : IMatrixTransformInfo
    {
        double _getLeft();
        void _setLeft(double value);

        double _getTop();
        void _setTop(double value);

        double _getWidth();
        void _setWidth(double value);

        double _getHeight();
        void _setHeight(double value);

        IPoint _getConnectionPoint();
        void _setConnectionPoint(double x, double y);

        IPoint _getJunctionPoint();
        void _setJunctionPoint(double x, double y);

        void translate(double dx, double dy);
    }
}
