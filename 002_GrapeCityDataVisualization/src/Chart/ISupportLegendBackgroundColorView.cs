/*
 * View whose legend background color can be read and set.
 */
namespace GrapeCity.DataVisualization.Chart
{
    internal interface ISupportLegendBackgroundColorView:IView
    {
        IColor _getLegendBackgroundColor();
        void _setLegendBackgroundColor(IColor color);
    }
}
