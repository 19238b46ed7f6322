/*
 * Grid line view at a tick value; _unvisualizeGridline takes the line positions of the other axis.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;
using GrapeCity.DataVisualization.String;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IGridLineView : IView, IQueryInterface, IModelView, IViewWithHitTest, IViewModel, IModel
    {
        double _tick { get; }
        void _unvisualizeGridline(List<double> otherAxisLinePositions);
    }
}
