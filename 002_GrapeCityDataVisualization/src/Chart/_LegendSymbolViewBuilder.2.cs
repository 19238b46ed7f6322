/*
 * Chooses the symbol view drawn beside a legend item. Background-colour legends get a
 * _BackgroundColorLegendSymbolView with the default background style builder; all others go
 * through an overridable plot symbol path.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _LegendSymbolViewBuilder : ILegendSymbolViewBuilder
    {
        /// <summary>
        /// The two flags only configure the exposed equality comparer; symbol building itself does
        /// not read them.
        /// </summary>
        public _LegendSymbolViewBuilder(bool showSymbols = false, bool useSymbolStyle = true)
        {
            _plotConfigOptionUsageEqualityComparer = new PlotConfigOptionEqualityComparer(showSymbols, useSymbolStyle);
        }

        private IEqualityComparer<Options.IPlotConfigOption> _plotConfigOptionUsageEqualityComparer1;
        public IEqualityComparer<Options.IPlotConfigOption> _plotConfigOptionUsageEqualityComparer
        {
            get => _plotConfigOptionUsageEqualityComparer1;
            private set => _plotConfigOptionUsageEqualityComparer1 = value;
        }

        public ILegendSymbolView _buildLegendSymbolView(ILegendItemView legendItemView, IPlotDefinition plotDefinition)
        {
            // The check is made on the itemized model behind the item view, not on the item
            // itself.
            if (_LegendUtility._isType(legendItemView._data._getIItemizedLegendDataModel(), LegendType.BackgroundColor))
            {
                return new _BackgroundColorLegendSymbolView(legendItemView, null, _BackgroundColorLegendStyleBuilder._defaultLegendSymbolStyleBuilder());
            }
            return _buildPlotLegendSymbolView(legendItemView, plotDefinition);
        }

        /// <summary>
        /// The base version ignores plotDefinition and passes null for both remaining arguments.
        /// </summary>
        protected virtual ILegendSymbolView _buildPlotLegendSymbolView(ILegendItemView legendItemView, IPlotDefinition plotDefinition)
        {
            return new _LegendSymbolView(legendItemView, null, null);
        }
    }
}
