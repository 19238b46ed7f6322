/*
 * Draws cartesian symbol labels with the axis clip, but leaves out the base check on whether the
 * point is visible.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _CartesianSymbolDataLabelsRender : _CartesianDataLabelsRender
    {
        public _CartesianSymbolDataLabelsRender(ICartesianPlotView plotView) : base(plotView)
        {

        }

        protected override void _renderDataLabel(IRender render, IRenderContext context, IDataLabelView label)
        {
            label._render(render, context);
        }
    }
}
