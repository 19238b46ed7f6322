/*
 * Label view that can be shifted by dx and dy.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ISupportTranslateLabelView:ILabelView
    {
        void _translate(double dx, double dy);
    }
}
