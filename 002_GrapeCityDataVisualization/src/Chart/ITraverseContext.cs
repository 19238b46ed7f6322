/*
 * Traversal state shared with callbacks through a settable cancel flag and a settable index.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ITraverseContext
    {
        bool _cancel { get; set; }
        int _index { get; set; }
    }
}
