/*
 * An axis tick label view that accepts a clipping region.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ILineAxisLabelView :
        IAxisTickLabelView
    {
        void _setClipping(IRegion clipping);
    }
}
