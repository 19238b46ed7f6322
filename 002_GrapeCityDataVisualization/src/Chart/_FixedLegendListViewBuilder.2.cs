/*
 * Builds the list view for one edge from only the legends whose own position matches that edge. It
 * returns null when none match, which the layer view treats as no list on that side, so an edge
 * with no legends takes no space.
 */
using GrapeCity.DataVisualization.Chart.Primitive;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    internal class _FixedLegendListViewBuilder : ILegendListViewBuilder
    {
        private readonly LegendPosition _position;
        public _FixedLegendListViewBuilder(LegendPosition position)
        {
            _position = position;
        }
        public ILegendListView _buildLegendListView(ILegendLayerView legendLayerView, List<ILegendView> legendViews)
        {
            legendViews = ArrayExtension.filter(legendViews, (legendView) => { return (legendView._position() == _position); }
            );
            return ((legendViews).Count > (0)) ? new _FixedLegendListView(legendLayerView, legendViews, _position) : null;
        }
    }
}
