/*
 * Assigns colors to cartesian series that have none, drawing from a color iterator. _apply walks
 * each cartesian plot view, then its groups, then their series. Series with identical identity
 * content reuse one color through a map that lasts as long as the instance. The iterator advances
 * once for each new identity.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _CartesianSeriesColorApplier
    {
        #region private members
        private readonly _Map<string, IColor> _seriesIdentityColorMap;
        private readonly IColorIterator _colorIterator;
        #endregion

        #region constructors
        public _CartesianSeriesColorApplier(IColorIterator colorIterator)
        {
            _seriesIdentityColorMap = new _Map<string, IColor>();
            _colorIterator = colorIterator;
        }
        #endregion

        #region public methods
        public void _apply(List<IPlotView> relatedPlotViews)
        {
            foreach (var plotView in relatedPlotViews)
            {
                if (plotView is ICartesianPlotView)
                {
                    (plotView as ICartesianPlotView)._traverseCartesianGroupView<ITraverseContext>(this._applyColorForGroup, null);
                }
            }
        }
        #endregion

        #region private methods
        private IColor _next()
        {
            return _colorIterator._next();
        }

        private void _applyColorForGroup(ICartesianGroupView groupView, ITraverseContext context)
        {
            groupView._traverseCartesianSeriesView<ITraverseContext>(this._applyColorForSeries, null);
        }

        private void _applyColorForSeries(ICartesianSeriesView seriesView, ITraverseContext context)
        {
            // A series is skipped if it has no points, already has a color, or carries a gradient
            // scale; skipped series neither use up an iterator color nor add a map entry.
            if (seriesView._getCartesianSeriesDataModel()._getCartesianPointsData().Count == 0 || seriesView.color != null || seriesView._getGradientColorScale() != null)
            {
                return;
            }

            var identity = seriesView._getIdentityContent();

            // For example, with two series whose identity is "A" in different groups, the first
            // misses the map, takes the next iterator color and stores it; the second finds it and
            // gets the same color.
            var color = _seriesIdentityColorMap._get(identity);
            if (color == null)
            {
                color = this._next();
                _seriesIdentityColorMap._set(identity, color);
            }

            seriesView.color = color;
        }
        #endregion
    }
}
