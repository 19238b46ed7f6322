/*
 * Keeps one bar helper per Cartesian coordinate system view. The helper is created lazily and
 * cached on that view. It tracks cluster groups as a map from cluster name to an inner map of
 * entries. _resetClusterGroups clears the map and lets each bar plot view in the coordinate system
 * refill it. After that, _clusterCount and _cluster read the sizes, so the reset must run first
 * for the counts to mean anything.
 */
using GrapeCity.DataVisualization.TypeScript;
using System;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BarExtension
    {
        /// <summary>
        /// Returns null for a null view. Otherwise the first call stores a new extension on the
        /// view, and later calls return that same instance.
        /// </summary>
        public static _BarExtension _barExtension(ICartesianCoordinateSystemView ownerView)
        {
            if (ownerView == null)
                return null;
            var barExtension = ownerView._barExtension;
            if (barExtension == null)
            {
                ownerView._barExtension = barExtension = new _BarExtension(ownerView);
            }
            return barExtension;
        }

        #region data

        readonly ICartesianCoordinateSystemView _ownerView;
        _Map<string, _Map<string, Double>> _clusterGroups;
        #endregion

        #region interface
        public Double _clusterCount(string cluster)
        {
            if (this._clusterGroups._has(cluster))
            {
                return this._clusterGroups._get(cluster)._size;
            }

            // Unknown cluster names count as 0.
            return 0;
        }

        public Double _cluster()
        {
            Double totalWidth = 0;

            if (this._clusterGroups._size > 0)
            {
                var enumerator = this._clusterGroups._keys.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    var cluster = enumerator.Current;
                    // Adds up each cluster's entry count. For example, clusters holding 2 and 3
                    // entries give 5, and with no clusters the result stays 0.
                    totalWidth += this._clusterGroups._get(cluster)._size;
                }
            }

            return totalWidth;
        }

        public _BarExtension(ICartesianCoordinateSystemView ownerView)
        {
            this._ownerView = ownerView;
            this._clusterGroups = new _Map<string, _Map<string, Double>>();
        }

        public void _resetClusterGroups()
        {
            this._clusterGroups._clear();
            foreach (var plotView in this._ownerView._getPlotListView()._getPlotViews())
            {
                // Plot views that are not bar views are skipped and add no entries.
                if (plotView is IBarCartesianPlotView)
                {
                    (plotView as IBarCartesianPlotView)._resetClusterGroups(this._clusterGroups);
                }
            }
        }

        public bool showSymbol()
        {
            return false;
        }
        #endregion
    }
}
