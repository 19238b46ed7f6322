/*
 * Error-bar overlay definition whose display defaults to Front. It builds a cartesian error-bar
 * overlay view for any cartesian plot view except a text cartesian plot view, and returns null
 * otherwise.
 */
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart
{
    public class _ErrorBarDefinition : _BaseOverlayDefinition<IErrorBarOption>
    {
        public _ErrorBarDefinition(IPlotDefinition plotDefinition, IErrorBarOption option) :
            base(plotDefinition, option, option.display._toNonNullEnum(OverlayDisplay.Front))
        {
        }

        public override IOverlayView _buildOverlayView(IPlotView plotView)
        {
            if(plotView as ITextCartesianPlotView == null)
            {
                if(plotView as ICartesianPlotView != null)
                {
                    return new _ErrorBarCartesianOverlayView<ICartesianPlotView, IErrorBarOption, _ErrorBarDefinition>(plotView as ICartesianPlotView, this);
                }
            }
            return null;
        }
    }
}
