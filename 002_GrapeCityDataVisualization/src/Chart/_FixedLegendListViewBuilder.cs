/*
 * Turns legend views into one fixed list view for a single position, keeping only the views whose
 * own position equals the builder's. When no view matches, it returns null instead of an empty
 * list view.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    internal class _FixedLegendListViewBuilder : ILegendListViewBuilder
    {
        private readonly LegendPosition _position;

        public _FixedLegendListViewBuilder(LegendPosition position)
        {
            this._position = position;
        }

        public ILegendListView _buildLegendListView(ILegendLayerView legendLayerView, List<ILegendView> legendViews)
        {
            // The filtered list replaces the parameter, so only the matching views reach the list
            // view.
            legendViews = legendViews.filter(this._hasSamePosition);
            if (legendViews.Count > 0)
            {
                return new _FixedLegendListView(legendLayerView, legendViews, this._position);
            }

            // Null signals that this position has no legends, so callers need to check for it.
            return null;
        }

        private bool _hasSamePosition(ILegendView legendView)
        {
            return legendView._position() == this._position;
        }
    }
}
