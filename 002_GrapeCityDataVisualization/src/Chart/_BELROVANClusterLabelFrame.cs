/*
 * Wraps a data label for a cluster and keeps the plot and the label option. It uses the plot to
 * resolve image shapes for the label content. During layout it switches the connecting line on
 * when the option asks for automatic lines. The label text is fixed at construction through a
 * closure over the given string.
 */
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Options;
    public class _BELROVANClusterLabelFrame : _BaseDataLabelFrame<IGCESLabelShapePrototype>
    {
        private string _shape;
        private readonly IPlotView _plot;
        private IGCESDataLabelOption _option;
        public _BELROVANClusterLabelFrame(IPlotView plot, string text, IGCESDataLabelOption option)
            : base(plot, () => text, option.connectingLineStyle)
        {
            this._plot = plot;
            this._option = option;
        }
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
                return _shape;
            }
            set
            {
                // Setting null always clears the image shape, even when the shape is already null.
                // A non-null value is resolved through the plot definition's image provider only
                // when it differs from the current shape.
                if (value == null || value != _shape)
                {
                    _shape = value;
                    if (value == null)
                    {
                        _getContent()._setImageShape(null);
                    }
                    else
                        _getContent()._setImageShape(_plot._getPlotDefinition()._imageProvider.getImageInfo(value));
                }
            }
        }
        public override void _layoutLabel(IRender render, IRenderContext context)
        {
            base._layoutLabel(render, context);
            // This only ever turns the line on after base layout; other line types leave whatever
            // the base layout decided.
            if (option.connectingLineType == ConnectingLineType.Auto)
            {
                showConnectingLine = true;
            }
        }

    }
}
