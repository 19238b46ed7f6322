/*
 * Draws sunburst data labels, skipping any label whose point view has an empty model or is not
 * visible.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _SunburstDataLabelsRender : _DataLabelsRender
    {
        protected override void _renderDataLabel(IRender render, IRenderContext context, IDataLabelView label)
        {
            _SunburstPointView _sunburstPointView = (label as IDataPointLabelView)._getPointView() as _SunburstPointView;
            if (_sunburstPointView._isEmptyModel() || !_sunburstPointView._isVisible())
            {
                return;
            }

            IDisplayablePipeLine displayablePipeLine = _sunburstPointView.queryInterface("shape") as IDisplayablePipeLine;
            // Only the point view at index 0 of the pipeline returned for "shape" gets its label
            // drawn. A view at any other position draws nothing.
            if (displayablePipeLine._indexOf(_sunburstPointView) == 0)
            {
                label._render(render, context);
            }
        }
    }
}
