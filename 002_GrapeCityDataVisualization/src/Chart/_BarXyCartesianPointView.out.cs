// Copies kept out of the build, moved unchanged from _BarXyCartesianPointView.cs: the built copies stand in other files.
using GrapeCity.DataVisualization.Chart.Style;
using GrapeCity.DataVisualization.Drawing;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{

    public interface IBarXyCartesianPointView : IBarCartesianPointView, IWithSwapAxes, IWithAxisMode, IXyCartesianPointModel, IRectangleView, IGraphicsShapeView, IBarGraphicsShape
    {
    }
}
