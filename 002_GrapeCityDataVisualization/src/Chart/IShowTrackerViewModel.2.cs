/*
 * A show view model that also lists its trackers.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IShowTrackerViewModel : IShowViewModel, IViewModel, IModel, IQueryInterface
    {
        List<ITracker> _tracker();
    }
}
