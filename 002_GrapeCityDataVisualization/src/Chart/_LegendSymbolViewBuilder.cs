using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _LegendSymbolViewBuilder :
        ILegendSymbolViewBuilder
    {
        public _LegendSymbolViewBuilder(
            bool showSymbols = false,
            bool useSymbolStyle = true)
        {
            this._plotConfigOptionUsageEqualityComparer = new _PlotConfigOptionUsageEqualityComparer(
                showSymbols: showSymbols,
                useSymbolStyle: useSymbolStyle);
        }

        public IEqualityComparer<IPlotConfigOption>? _plotConfigOptionUsageEqualityComparer { get; private set; }

        public ILegendSymbolView? _buildLegendSymbolView(
            ILegendItemView legendItemView,
            IPlotDefinition plotDefinition)
        {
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

    public class _PlotConfigOptionUsageEqualityComparer :
        IEqualityComparer<IPlotConfigOption>
    {
        private readonly bool showSymbols;
        private readonly bool useSymbolStyle;

        public _PlotConfigOptionUsageEqualityComparer(
            bool showSymbols,
            bool useSymbolStyle)
        {
            this.showSymbols = showSymbols;
            this.useSymbolStyle = useSymbolStyle;
        }

        public bool Equals(IPlotConfigOption? a, IPlotConfigOption? b)
        {
            if (!this.showSymbols)
            {
                if (a!.type != b!.type)
                {
                    return false;
                }

                if (!this.useSymbolStyle)
                {
                    if (a is IStackedColumnPlotOption &&
                        b is IStackedColumnPlotOption)
                    {
                        {
                            var aa = a as IStackedColumnPlotOption;
                            var bb = b as IStackedColumnPlotOption;
                            if (aa!.column_style != bb!.column_style)
                            {
                                return false;
                            }
                            if (aa!.column_stackedLayout_style != bb!.column_stackedLayout_style)
                            {
                                return false;
                            }
                            if (aa!.column_stackedLayout_normalizationFactor !=
                                bb!.column_stackedLayout_normalizationFactor)
                            {
                                return false;
                            }
                        }
                    }
                    return true;
                }
                return false;
            }

            return true;
        }
    }
}
