/*
 * A stack of Cartesian point views with a visibility flag, an owning plot view, its points, its
 * top and bottom points, and their total sum.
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
