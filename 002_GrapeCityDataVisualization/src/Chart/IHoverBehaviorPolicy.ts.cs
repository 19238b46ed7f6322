/*
 * Tells whether hovering changes the visual order of views and gives the comparer that defines
 * that order.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IHoverBehaviorPolicy

    {
        IComparer<IView> _visualViewOrderComparer { get; }
        bool _changeVisualViewOrder { get; }
    }
}
