using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Base of the builders of legend symbol styles. It gives the style options that every point view
    /// (or series view) related to a legend item shares, so the symbol can take them over; the point
    /// styles are compared with the comparer the builder creates for the symbol.
    /// </summary>
    public abstract class _BaseLegendSymbolStyleBuilder : ILegendSymbolStyleBuilder
    {
        public abstract IStyle _buildLegendSymbolStyle(ILegendSymbolView legendSymbolView, IRenderContext context, bool isSymbol);

        /// <summary>
        /// Comparer deciding whether two related point views have the same style.
        /// </summary>
        protected virtual IEqualityComparer<IDataPointStyleOption> _createLegendSymbolPointViewStyleComparer(ILegendSymbolView legendSymbolView)
        {
            return _DefaultLegendSymbolPointViewStyleComparer._defaultLegendSymbolPointStyleComparer;
        }

        /// <summary>
        /// The style of the related point views when they all have the same one, otherwise null.
        /// </summary>
        protected IDataPointStyleOption _getRelatedPointViewsStyle(ILegendSymbolView legendSymbolView)
        {
            var comparer = _createLegendSymbolPointViewStyleComparer(legendSymbolView);
            var styles = new List<IDataPointStyleOption>();
            foreach (var pointView in _getRelatedPointViews(legendSymbolView))
            {
                styles.Add(pointView.style);
            }
            return _getSharedOption(styles, (a, b) => comparer._equalsWith(a, b));
        }

        protected ISelectionStyleOption _getRelatedPointViewsSelectedStyle(ILegendSymbolView legendSymbolView)
        {
            return _LegendUtility._getRelatedPointViewsSelectedStyle(legendSymbolView);
        }

        protected ISelectionStyleOption _getRelatedPointViewsUnselectedStyle(ILegendSymbolView legendSymbolView)
        {
            return _LegendUtility._getRelatedPointViewsUnselectedStyle(legendSymbolView);
        }

        /// <summary>
        /// The data point style of the series of the related point views when they all have the same
        /// one, otherwise null.
        /// </summary>
        protected IDataPointStyleOption _getRelatedSeriesViewsStyle(ILegendSymbolView legendSymbolView)
        {
            var comparer = _createLegendSymbolPointViewStyleComparer(legendSymbolView);
            var styles = new List<IDataPointStyleOption>();
            foreach (var seriesView in _getRelatedSeriesViews(legendSymbolView))
            {
                styles.Add(seriesView._getDataPointStyleOption());
            }
            return _getSharedOption(styles, (a, b) => comparer._equalsWith(a, b));
        }

        protected ISelectionStyleOption _getRelatedSeriesViewsSelectedStyle(ILegendSymbolView legendSymbolView)
        {
            var comparer = _createLegendSymbolPointViewStyleComparer(legendSymbolView);
            var styles = new List<ISelectionStyleOption>();
            foreach (var seriesView in _getRelatedSeriesViews(legendSymbolView))
            {
                styles.Add(seriesView._getSelectedStyleOption());
            }
            return _getSharedOption(styles, (a, b) => _selectionStyleEquals(comparer, a, b));
        }

        protected ISelectionStyleOption _getRelatedSeriesViewsUnselectedStyle(ILegendSymbolView legendSymbolView)
        {
            var comparer = _createLegendSymbolPointViewStyleComparer(legendSymbolView);
            var styles = new List<ISelectionStyleOption>();
            foreach (var seriesView in _getRelatedSeriesViews(legendSymbolView))
            {
                styles.Add(seriesView._getUnselectedStyleOption());
            }
            return _getSharedOption(styles, (a, b) => _selectionStyleEquals(comparer, a, b));
        }

        private static List<IPointView> _getRelatedPointViews(ILegendSymbolView legendSymbolView)
        {
            var item = legendSymbolView._legendItemView()._data as IDataPointLegendItemDataModel;
            return item != null ? item._getRelatedPointViews() : new List<IPointView>();
        }

        /// <summary>
        /// The series views of the related point views, each once; empty when a point has no series view.
        /// </summary>
        private static List<ISeriesView> _getRelatedSeriesViews(ILegendSymbolView legendSymbolView)
        {
            var seriesViews = new List<ISeriesView>();
            foreach (var pointView in _getRelatedPointViews(legendSymbolView))
            {
                var seriesView = _ViewUtility._toSeriesView(pointView.parent);
                if (seriesView == null)
                {
                    return new List<ISeriesView>();
                }
                if (!seriesViews.Contains(seriesView))
                {
                    seriesViews.Add(seriesView);
                }
            }
            return seriesViews;
        }

        private static bool _selectionStyleEquals(IEqualityComparer<IDataPointStyleOption> comparer, ISelectionStyleOption a, ISelectionStyleOption b)
        {
            if (ReferenceEquals(a, b))
            {
                return true;
            }
            if (a == null || b == null)
            {
                return false;
            }
            return comparer._equalsWith(a, b) && a.adorners == b.adorners;
        }

        /// <summary>
        /// The first option when every other one equals it; null for none or for a difference.
        /// </summary>
        private static T _getSharedOption<T>(List<T> options, Func<T, T, bool> equals) where T : class
        {
            if (options.Count == 0)
            {
                return null;
            }
            var result = options[0];
            for (var i = 1; i < options.Count; i++)
            {
                if (!equals(result, options[i]))
                {
                    return null;
                }
            }
            return result;
        }
    }
}
