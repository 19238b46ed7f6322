/*
 * Resolves the text style for a functional trendline item from a text style option.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ITrendlineExpressionTextStylePolicy
    {
        IStyle _getTextStyle(ITextStyleOption textStyleOption, IFunctionalTrendlineCartesianOverlayItemView trendlineItem);
    }
}
