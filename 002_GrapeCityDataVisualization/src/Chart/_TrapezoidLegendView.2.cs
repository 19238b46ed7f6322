/*
 * A linear size legend whose content is a _LinearLegendContentView built around a
 * _TrapezoidLegendAxisView. Rendering the legend content renders that content view.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _TrapezoidLegendView : _LegendView<ILinearSizeLegendDataModel>
    {
        public _TrapezoidLegendView(IPlotAreaView plotAreaView, ILinearSizeLegendDataModel data) : base(plotAreaView, data)
        {
        }

        protected override ILegendContentView _createContentView()
        {
            var _legendAxisView = new _TrapezoidLegendAxisView(this);
            return new _LinearLegendContentView(this, _legendAxisView);
        }

        protected override void _renderLegendContent(IRender render, IRenderContext context)
        {
            this._contentView()._render(render, context);
        }
    }
}
