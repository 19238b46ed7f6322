/*
 * Declares a trendline overlay item view that also exposes a label view for its expressions.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public interface IFunctionalTrendlineCartesianOverlayItemView : ITrendlineCartesianOverlayItemView
	{
		IExpressionsLabelView _getExpressionsLabelView();
	}
}
