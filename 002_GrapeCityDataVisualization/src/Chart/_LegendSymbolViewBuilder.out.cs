// Copies kept out of the build, moved unchanged from _LegendSymbolViewBuilder.cs: the built copies stand in other files.
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Builds legend symbol views in one of two ways. Legends of the background-color type get a
    /// _BackgroundColorLegendSymbolView that uses the default background-color style builder. Every
    /// other legend is passed to the overridable _buildPlotLegendSymbolView.
    /// </summary>
    public class _LegendSymbolViewBuilder :
        ILegendSymbolViewBuilder
    {
        public _LegendSymbolViewBuilder(
            bool showSymbols = false,
            bool useSymbolStyle = true)
        {
            // The two flags go only into this comparer, which decides which plot configs count as
            // equal. Neither build method in this class reads them.
            this._plotConfigOptionUsageEqualityComparer = new _PlotConfigOptionUsageEqualityComparer(
                showSymbols: showSymbols,
                useSymbolStyle: useSymbolStyle);
        }

        public IEqualityComparer<IPlotConfigOption>? _plotConfigOptionUsageEqualityComparer { get; private set; }

        public ILegendSymbolView? _buildLegendSymbolView(
            ILegendItemView legendItemView,
            IPlotDefinition plotDefinition)
        {
            // The legend kind is read from the item's own data, so the choice between the two
            // paths depends on the item and not on the plot definition.
            var legend = legendItemView._data._getIItemizedLegendDataModel();
            if (_LegendUtility._isType(
                legend, 
                LegendType.BackgroundColor))
            {

                return new _BackgroundColorLegendSymbolView(
                    legendItemView,
                    null,
                    _BackgroundColorLegendStyleBuilder._defaultLegendSymbolStyleBuilder());

            }

            return this._buildPlotLegendSymbolView(
                           legendItemView, 
                           plotDefinition);
        }

        /// <summary>
        /// Subclasses override this to build plot-specific symbols. The base version returns a
        /// plain _LegendSymbolView with no color builder and no style builder.
        /// </summary>
        protected virtual ILegendSymbolView? _buildPlotLegendSymbolView(
            ILegendItemView legendItemView,
            IPlotDefinition plotDefinition)
        {
            return new _LegendSymbolView(
                legendItemView,
                null,
                null);
        }
    }
}
