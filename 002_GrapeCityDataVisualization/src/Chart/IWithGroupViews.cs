/*
 * Exposes a list of Cartesian group views of the given type.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IWithGroupViews<TGroupView> where TGroupView : class, ICartesianGroupView
    {
        List<TGroupView> _getGroupViews();
    }
}
