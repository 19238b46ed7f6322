/*
 * Flow geometry with a settable start point, end point and curve width; the curve width getter may
 * return null.
 */
namespace GrapeCity.DataVisualization.Chart
{
    internal interface ISankeyXyFlowGraphicsShape : IGraphicsShape
    {
        IPoint _getStart();
        IPoint _getEnd();
        double? _getCurveWidth();
        void _setStart(IPoint value);
        void _setEnd(IPoint value);
        void _setCurveWidth(double value);
    }
}
