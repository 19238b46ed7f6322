// Copies kept out of the build, moved unchanged from view.cs: the built copies stand in other files.
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{

    public interface IAdornerSelectingView : ISelectingView
    {
        List<IPoint> _getAdornerLocations();
    }
}
