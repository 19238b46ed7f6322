/*
 * Gives a bar line overlay a single style option.
 */
namespace GrapeCity.DataVisualization.Options
{
    public interface IBarLineOverlayOption : IOverlayOption
    {
        IStyleOption style { get; set; }
    }
}
