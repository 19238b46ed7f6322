/*
 * Symbol that carries image info.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IImageSymbol : ISymbol
    {
        IImageInfo image { get; }
    }
}
