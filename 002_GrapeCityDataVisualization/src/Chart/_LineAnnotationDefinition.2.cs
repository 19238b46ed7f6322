/*
 * Definition for line annotations over any line overlay option type. It exposes the option as
 * ILineOverlayOption, builds a cartesian line overlay view only for matching plots, and supplies
 * the line legend items builder.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _LineAnnotationDefinition<TOption> : _BaseAnnotationOverlayDefinition<TOption>, ILineAnnotationDefinition
        where TOption : class, ILineOverlayOption
    {
        public _LineAnnotationDefinition(IPlotDefinition plotDefinition, TOption option, ILegendSymbolViewBuilder legendSymbolViewBuilder = null)
            : base(plotDefinition, option, legendSymbolViewBuilder)
        {
        }

        public ILineOverlayOption _getLineOverlayOption()
        {
            return (ILineOverlayOption)this._option;
        }

        public override IOverlayView _buildOverlayView(IPlotView plotView)
        {
            // Only options whose type is exactly "line" get a view. Text cartesian plot views are
            // excluded, and any plot view that is not cartesian yields null.
            if (this._getLineOverlayOption().type == "line")
            {
                if (plotView as ITextCartesianPlotView == null)
                {
                    if (plotView as ICartesianPlotView != null)
                    {
                        return new _LineAnnotationCartesianOverlayView<ICartesianPlotView, TOption, _LineAnnotationDefinition<TOption>>(plotView as ICartesianPlotView, this);
                    }
                }
            }
            return null;
        }

        public override IOverlayLegendItemsBuilder _getLegendItemsBuilder()
        {
            return new _LineAnnotationOverlayLegendItemsBuilder();
        }
    }

}
