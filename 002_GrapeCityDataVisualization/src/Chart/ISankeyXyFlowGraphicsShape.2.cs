/*
 * Cartesian flow shape with settable start and end points and curve width. The width getter is
 * nullable, while the setter takes a plain double.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ISankeyXyFlowGraphicsShape : IGraphicsShape1, IWithStyle
    {
        IPoint _getStart();
        IPoint _getEnd();
        double? _getCurveWidth();

        void _setStart(IPoint value);
        void _setEnd(IPoint value);
        void _setCurveWidth(double value);
    }
}
