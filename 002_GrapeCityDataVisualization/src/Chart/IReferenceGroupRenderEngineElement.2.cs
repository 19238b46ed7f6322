/*
 * Group render element with a style context, viewport and size, moved by settable x and y offsets,
 * plus flush and dirty calls.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IReferenceGroupRenderEngineElement : IGroupRenderEngineElement
    {
        IStyle styleContext { get; }
        IRectangle viewport { get; }
        double width { get; }
        double height { get;  }
        double offsetX { get; set; }
        double offsetY { get; set; }

        void flush();
        void dirty();
    }
}
