/*
 * Lays out reference line labels with a render and a render context.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IReferenceLineLabelLayout
    {
        void layout(IRender render, IRenderContext context);
    }
}
