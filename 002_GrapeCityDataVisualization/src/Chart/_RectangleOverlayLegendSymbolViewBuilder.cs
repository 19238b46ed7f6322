/*
 * Builds legend symbols for rectangle overlays. The builder draws an overlay rectangle symbol
 * styled by the legend item's own data model.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    internal class _RectangleOverlayLegendSymbolViewBuilder : ILegendSymbolViewBuilder
    {
        public _RectangleOverlayLegendSymbolViewBuilder()
        {
            _plotConfigOptionUsageEqualityComparer = null;
        }

        /// <summary>
        /// Returns null when the legend item's data is not an overlay legend item data model;
        /// otherwise the symbol takes its style builder from that model.
        /// </summary>
        public ILegendSymbolView _buildLegendSymbolView(ILegendItemView legendItemView, IPlotDefinition plotDefinition)
        {
            IOverlayLegendItemDataModel? dataModel = legendItemView._data as IOverlayLegendItemDataModel;
            if (dataModel != null)
            {
                ILegendSymbolStyleBuilder legendSymbolStyleBuilder = dataModel._getLegendSymbolStyleBuilder();
                return new _OverlayRectSymbol(legendItemView, legendSymbolStyleBuilder);
            }

            return null;
        }

        private IEqualityComparer<IPlotConfigOption>? _plotConfigOptionUsageEqualityComparerValue;

        /// <summary>
        /// The setter is private and the constructor sets the value to null, so it stays null
        /// unless this class assigns it.
        /// </summary>
        public IEqualityComparer<IPlotConfigOption> _plotConfigOptionUsageEqualityComparer
        {
            get { return _plotConfigOptionUsageEqualityComparerValue; }
            private set { _plotConfigOptionUsageEqualityComparerValue = value; }
        }
    }
}
