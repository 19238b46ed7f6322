/*
 * Ties a chart point to a data-label option and an optional named image shape. Setting shape looks
 * the name up through the plot definition's image provider and passes the resulting image info to
 * the label content, while null clears the image. Layout runs the base frame first and then hides
 * the connecting line for the FIXED type.
 */
using GrapeCity.DataVisualization.Options;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BELROVANDataLabelFrame : _PointDataLabelFrame<IGCESLabelShapePrototype>, IPointDataLabelFrame
    {
        public IGCESDataLabelOption option { get; set; }

        private string m_shape;
        public string shape
        {
            get
            {
                return m_shape;
            }
            set
            {
                // Assigning the same non-null name again returns early, so the lookup runs only on
                // change, while null always clears the image.
                if (value != null && value == this.m_shape)
                {
                    return;
                }
                this.m_shape = value;

                if (value == null)
                {
                    _getContent()._setImageShape(null);
                    return;
                }
                _getContent()._setImageShape(___pointView._getPlotDefinition()._imageProvider.getImageInfo(value));
            }
        }

        public _BELROVANDataLabelFrame(
            IPointView point, IGCESDataLabelOption option) : base(point, option.connectingLineStyle)
        {
            this.option = option;
        }

        public override void _layoutLabel(IRender render, IRenderContext context)
        {
            base._layoutLabel(render, context);


            if (option.connectingLineType == ConnectingLineType.FIXED)
            {
                showConnectingLine = false;
            }
        }
        protected override bool _hasConntectLine()
        {
            if (base._hasConntectLine())
            {
                var transformInfo = _getMatrixTransformInfo() as IAnchoredTransformInfo;

                // A connection point that falls inside the point's own area gets no line.
                return _BelrovanLabelUtility.pointContains(___pointView, transformInfo._getConnectionPoint()) == false;
            }
            return false;
        }
    }
}
