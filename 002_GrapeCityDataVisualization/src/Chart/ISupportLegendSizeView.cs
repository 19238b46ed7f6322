/*
 * View with a nullable legend size that can be read and set.
 */
namespace GrapeCity.DataVisualization.Chart
{
    internal interface ISupportLegendSizeView:IView
    {
        double? _getLegendSize();
        void _setLegendSize(double? size);
    }
}
