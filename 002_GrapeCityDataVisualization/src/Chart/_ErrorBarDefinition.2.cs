/*
 * Definition for an error-bar overlay, wrapping an IErrorBarOption whose display defaults to Both
 * when unset. _buildOverlayView creates a _ErrorBarCartesianOverlayView only under three
 * conditions: the option type is the error-bar overlay type, the plot view is cartesian but not a
 * text cartesian view, and the variability calculator builder returns a calculator. Otherwise it
 * returns null.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ErrorBarDefinition : _BaseOverlayDefinition<IErrorBarOption>, IErrorBarDefinition
    {
        public _ErrorBarDefinition(IPlotDefinition plotDefinition, IErrorBarOption option) : base(plotDefinition, option, _EnumExtension._toNonNullEnum(option.display, OverlayDisplay.Both)) { }

        public IErrorBarOption _getErrorBarOption()
        {
            return _option;
        }

        public override IOverlayView _buildOverlayView(IPlotView plotView)
        {
            if (_option.type == ChartResources.ErrorBarOverlayType)
            {
                if (!(plotView is ITextCartesianPlotView) && plotView is ICartesianPlotView)
                {
                    var errorBarVaribilityCB = new _ErrorBarVaribilityCalculatorBuilder(this);
                    var varibilityCalculator = errorBarVaribilityCB.build();
                    // Without a variability calculator no view is created, and the method falls
                    // through to null.
                    if (varibilityCalculator != null)
                    {
                        return new _ErrorBarCartesianOverlayView(plotView as ICartesianPlotView, varibilityCalculator, this);
                    }
                }
            }

            return null;
        }
    }
}
