/*
 * Point attachment info that extends _PointAttachInfo with a swapped flag, x and y positions and a
 * radial angle, each freely settable. The constructor passes the point and its four direction
 * vectors straight to the base and sets nothing else.
 */
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BELROVANPointAttachmenInfo: _PointAttachInfo
    {
        bool _swapped;
        double _xPosition;
        double _yPosition;
        double _radialAngle;
        public bool swapped { get =>_swapped; set{_swapped = value; } }
        public double xposition { get =>_xPosition; set=>_xPosition = value; }
        public double yposition { get =>_yPosition; set=>_yPosition = value; }
        public double radialAngle { get => _radialAngle; set=>_radialAngle = value; }
        public _BELROVANPointAttachmenInfo(IPoint point, IVector2d xDir, IVector2d yDir, IVector2d xOffsetDir, IVector2d yOffsetDir) : base(point, xDir, yDir, xOffsetDir, yOffsetDir)
        {
            
        }
    }
}
