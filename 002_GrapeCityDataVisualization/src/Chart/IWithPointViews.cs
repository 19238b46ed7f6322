/*
 * Exposes a list of point views of a given type.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IWithPointViews<TPointView> where TPointView : class, IPointView
    {
        List<TPointView> _getPointViews();
    }
}
