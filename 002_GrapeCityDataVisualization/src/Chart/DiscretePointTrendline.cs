/*
 * Abstract base for trendlines that compute a polyline from paired x and y value lists;
 * queryInterface always returns null.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class DiscretePointTrendline: IQueryInterface
    {
        public abstract IPolyline _calc(List<double> xs, List<double> ys);

        public IQueryInterface queryInterface(string name)
        {
            return null;
        }
        
        protected DiscretePointTrendline()
        {
        }
    }
}
