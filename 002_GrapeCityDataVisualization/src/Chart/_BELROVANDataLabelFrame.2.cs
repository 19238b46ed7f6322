/*
 * Keeps a point's data-label option and an image shape name, and decides when the label's
 * connecting line is drawn. Setting the shape name looks up image info through the plot
 * definition's image provider and hands it to the label content; null clears the image. After the
 * base layout, the Auto connector type ties the line to the overlap result. Any connector is
 * dropped when its connection point lies inside the point's own view.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BELROVANDataLabelFrame : _PointDataLabelFrame<IGCESLabelShapePrototype>, IPointDataLabelFrame, IDataLabelFrame, IDataLabelView, IOverlapLabelView, ILabelView, IView, IQueryInterface, IViewModel, IModel, ISupportTranslateLabelView, IIdentityView
    {
        private string _shape;
        private IGCESDataLabelOption _option;

        public IGCESDataLabelOption option
        {
            get
            {
                return this._option;
            }
            set
            {
                this._option = value;
            }
        }

        public string shape
        {
            get
            {
                return this._shape;
            }
            set
            {
                // A repeated non-null name returns early, but null always reaches the content, so
                // clearing twice still resets the image.
                if (value != null)
                {
                    if (value == this._shape)
                        return;
                }
                this._shape = value;
                if (value == null)
                    this._getContent()._setImageShape(null);
                else
                    this._getContent()._setImageShape(this.___pointView._getPlotView()._getDefinition()._imageProvider.getImageInfo(value));
            }
        }

        public _BELROVANDataLabelFrame(IPointView point, IGCESDataLabelOption option)
          : base(point, option.connectingLineStyle)
        {
            this.option = option;
        }

        public override void _layoutLabel(IRender render, IRenderContext context)
        {
            base._layoutLabel(render, context);
            // With Auto, the connector line is shown only when the last layout found an
            // overlap.
            if (option.connectingLineType == ConnectingLineType.Auto)
                this.showConnectingLine = this._getOverlap() == true;
        }

        protected override bool _hasConntectLine()
        {
            if (base._hasConntectLine())
            {
                // The transform info is read as IAnchoredTransformInfo. The line is kept only when
                // pointContains reports that the connection point is outside the point view.
                IAnchoredTransformInfo anchoredTransformInfo = this._getMatrixTransformInfo() as IAnchoredTransformInfo;
                return !BELROVANLabelUtil.pointContains(this.___pointView, anchoredTransformInfo._getConnectionPoint());
            }
            return false;
        }
    }
}
