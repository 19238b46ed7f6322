using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    internal class _HoverViewOrderComparer : IComparer<IView>
    {
        private readonly List<IComparer<IView>> _comparers;

        public _HoverViewOrderComparer(ICartesianPlotDefinition definition)
        {
            _comparers = new List<IComparer<IView>>();

            var hoverViewComparer = definition._hoverBehaviorPolicy._visualViewOrderComparer;
            if (hoverViewComparer != null)
            {
                _comparers.push(hoverViewComparer);
            }

            if (definition._getDvConfigOption().selectionMode != SelectionMode.None)
            {
                _comparers.push(_ViewTypeComparer.instance);
            }
            else
            {
                var clusterDetailEncodingDefinition = definition._getGenericEncodingsDefinition()._getClusterOrStackDetailEncodingDefinition();
                if (clusterDetailEncodingDefinition != null && clusterDetailEncodingDefinition._group == GroupType.overlay)
                {
                    _comparers.push(_ViewTypeComparer.instance);
                }
                else
                {
                    _comparers.push(_CartesianSeriesFirstOrderComparer.instance);
                }
            }
        }

        public double _compare(IView a, IView b)
        {
            foreach (var comparer in _comparers)
            {
                var rt = comparer._compare(a, b);
                if (rt != 0)
                {
                    return rt;
                }
            }
            return 0;
        }
    }
}
