/*
 * Size legend view whose content is a linear legend content view wrapping a trapezoid axis view;
 * rendering the legend content just renders that content view.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _TrapezoidLegendView : _BaseLegendView<ILinearSizeLegendDataModel>
    {
        public _TrapezoidLegendView(IPlotAreaView plotAreaView, ILinearSizeLegendDataModel data) : base(plotAreaView, data)
        {
        }

        protected override ILegendContentView _createContentView()
        {
            return new _LinearLegendContentView(this, new _TrapezoidLegendAxisView(this));
        }

        protected override void _renderLegendContent(IRender render, IRenderContext context)
        {
            this._contentView()._render(render, context);
        }
    }
}
