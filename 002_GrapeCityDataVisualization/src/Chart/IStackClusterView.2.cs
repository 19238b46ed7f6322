/*
 * A stack of Cartesian point views in a plot. It reports its visibility, its top and bottom points
 * and the sum over the stack.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IStackClusterView
    {
        bool _visible();

        ICartesianPlotView _plotView();

        List<ICartesianPointView> _points();

        ICartesianPointView _top();

        ICartesianPointView _bottom();

        double _sum();
    }
}
