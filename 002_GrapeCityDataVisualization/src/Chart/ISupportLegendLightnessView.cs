/*
 * View with a nullable legend lightness that can be read and set.
 */
namespace GrapeCity.DataVisualization.Chart
{
    internal interface ISupportLegendLightnessView:IView
    {
        double? _getLegendLightness();
        void _setLegendLightness(double? lightness);
    }
}
