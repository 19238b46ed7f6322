using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Default layout of the data labels of a plot: every label lays itself out at its own position,
    /// in list order. Subclasses order or filter the labels, or place them otherwise.
    /// </summary>
    public class _PlotDataLabelViewListLayoutPolicy<TPlotView> : IPlotDataLabelViewListLayoutPolicy where TPlotView : class, IPlotView
    {
        protected readonly TPlotView _plotView;

        public _PlotDataLabelViewListLayoutPolicy(TPlotView plotView)
        {
            _plotView = plotView;
        }

        public virtual void _layoutDataLabelViewList(IRender render, List<IDataLabelView> labels, IRenderContext context)
        {
            foreach (var label in labels)
            {
                this._layoutDataLabel(render, label, context);
            }
        }

        protected virtual void _layoutDataLabel(IRender render, IDataLabelView label, IRenderContext context)
        {
            label._layoutLabel(render, context);
        }
    }
}
