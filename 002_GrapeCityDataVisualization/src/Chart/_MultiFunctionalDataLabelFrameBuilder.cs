/*
 * Builds the frame that positions one point's data label from the multi-functional option. The
 * frame receives the point, the connecting line style, and the relative and absolute rotation. It
 * also gets an x/y offset when the option's offset parses to a coordinate.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _MultiFunctionalDataLabelFrameBuilder : IDataLabelFrameBuilder
    {
        readonly IPointView _point;
        readonly IMultiFunctionalDataLabelOption _option;
        public _MultiFunctionalDataLabelFrameBuilder(IPointView point, IMultiFunctionalDataLabelOption option)
        {
            this._point = point;
            this._option = option;
        }
        public _GeneralPointDataLabelFrame _build()
        {
            _GeneralPointDataLabelFrame frame = default(_GeneralPointDataLabelFrame);
            ICoordinateValue offset = null;
            var option = _option;
            frame = new _GeneralPointDataLabelFrame(_point, _option.connectingLineStyle);
            frame.relativeRotate = option.relativeAngle;
            frame.rotate = option.angle;
            // When parsing gives null, the frame keeps whatever offsets its constructor set.
            offset = _AnnotationLib._parseCoordinateValue(_option.offset);
            if (offset != null)
            {
                frame.xOffset = offset.x;
                frame.yOffset = offset.y;
            }
            return frame;
        }
    }
}
