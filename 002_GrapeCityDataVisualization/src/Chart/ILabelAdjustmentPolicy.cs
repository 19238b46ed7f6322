/*
 * Adjusts a translatable label, given its rectangle and a limiting rectangle.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ILabelAdjustmentPolicy
    {
        void adjustLabel(ISupportTranslateLabelView label, IRectangle labelRectangle, IRectangle limitRectangle);
    }
}
