/*
 * Declares a callback that builds the list of adorner points for a view of type TView.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IAdornerLocationListBuilderCallback<TView> where TView : class, IView
    {
        List<IPoint> _buildAdornerLocations(TView view);
    }
}
