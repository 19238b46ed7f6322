/*
 * Lays out a reference line label with a renderer and render context.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IReferenceLineLabelLayout
    {
        void layout(IRender render, IRenderContext context);
    }
}
