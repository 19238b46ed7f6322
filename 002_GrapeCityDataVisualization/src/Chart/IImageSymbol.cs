/*
 * A symbol drawn from an image, described by its image info.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IImageSymbol : ISymbol
    {
        IImageInfo image { get; }
    }
}
