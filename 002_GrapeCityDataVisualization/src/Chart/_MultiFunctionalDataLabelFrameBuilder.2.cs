/*
 * Builds the frame that positions a data label next to its point. A new frame is made from the
 * point view and the option's connecting line style, then given the option's absolute and relative
 * rotation. The offset text is parsed into a coordinate value. Only when parsing returns a
 * non-null value are the frame's x and y offsets set; otherwise they keep the frame's own
 * defaults.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Options;

    public class _MultiFunctionalDataLabelFrameBuilder : IDataLabelFrameBuilder
    {
        private readonly IPointView _pointView;
        private readonly IMultiFunctionalDataLabelOption _multiFunctionalOption;

        public _MultiFunctionalDataLabelFrameBuilder(IPointView point, IMultiFunctionalDataLabelOption option)
        {
            this._pointView = point;
            this._multiFunctionalOption = option;
        }

        public GeneralPointDataLabelFrame _build()
        {
            GeneralPointDataLabelFrame dataLabelFrame = null;

            ICoordinateValue offsetCoordinateValue = null;
            var option = this._multiFunctionalOption;

            dataLabelFrame = new GeneralPointDataLabelFrame(this._pointView, this._multiFunctionalOption.connectingLineStyle);

            dataLabelFrame.rotate = option.angle;
            dataLabelFrame.relativeRotate = option.relativeAngle;
            offsetCoordinateValue = AnnotationLib._parseCoordinateValue(this._multiFunctionalOption.offset);

            if (offsetCoordinateValue != null)
            {
                dataLabelFrame.xOffset = offsetCoordinateValue.x;
                dataLabelFrame.yOffset = offsetCoordinateValue.y;
            }

            return dataLabelFrame;
        }
    }

}
