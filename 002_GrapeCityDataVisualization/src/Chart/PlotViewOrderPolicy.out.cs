// Copies kept out of the build, moved unchanged from PlotViewOrderPolicy.cs: the built copies stand in other files.
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BasePlotViewOrderPolicy<TOwnerView> : IPlotViewOrderPolicy where TOwnerView : class, ICoordinateSystemView, IWithPlotViews
    {
        protected readonly TOwnerView _coordinateSystemView;
        public abstract void _apply();

        public _BasePlotViewOrderPolicy(TOwnerView coordinateSystemView)
        {
            _coordinateSystemView = coordinateSystemView;
        }
    }
}
