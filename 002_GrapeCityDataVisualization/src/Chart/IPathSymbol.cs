/*
 * Symbol whose outline is given by a read-only path.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IPathSymbol : ISymbol
    {
        IPath path { get;  }
    }
}
