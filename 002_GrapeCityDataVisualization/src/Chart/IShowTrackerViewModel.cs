/*
 * View model that supplies its trackers and a containment test.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    internal interface IShowTrackerViewModel : IViewModel,IWithContains
    {
        List<ITracker> _tracker();
    }
}
