/*
 * Group render element with its own style context, viewport, width and height, settable x and y
 * offsets, and flush and dirty operations.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IReferenceGroupRenderEngineElement : IGroupRenderEngineElement
    {
        IStyle styleContext { get; }

        IRectangle viewport { get; }

        double width { get; }

        double height { get; }

        double offsetX { get; set; }

        double offsetY { get; set; }

        void flush();

        void dirty();

    }
}
