/*
 * Grid line view at a tick value that can be unvisualized against the positions of the other
 * axis's lines.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IGridLineView : IView
    {
        double _tick { get; }
        void _unvisualizeGridline(List<double> otherAxisLinePositions);
    }
}
