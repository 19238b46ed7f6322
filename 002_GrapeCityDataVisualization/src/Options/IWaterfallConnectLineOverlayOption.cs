/*
 * Declares an overlay option that carries one style for the connector lines.
 */
namespace GrapeCity.DataVisualization.Options
{
    public interface IWaterfallConnectLineOverlayOption : IOverlayOption
    {
        IStyleOption connectorLineStyle { get; set; }

    }
}
