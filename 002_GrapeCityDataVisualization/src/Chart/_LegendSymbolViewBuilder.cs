/*
 * Decides whether two plot config options count as the same under two flags. When showSymbols is
 * true, every pair matches. Otherwise the types must agree, and useSymbolStyle being true makes no
 * pair match. When both options are stacked column options, their column style, stacked layout
 * style and normalization factor must also agree.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{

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

        public bool _equalsWith(IPlotConfigOption? a, IPlotConfigOption? b)
        {
            if (!this.showSymbols)
            {
                // a and b are dereferenced without null checks, so neither may be null here.
                if (a!.type != b!.type)
                {
                    return false;
                }

                if (!this.useSymbolStyle)
                {
                    // Example: two stacked column options of the same type that differ only in
                    // normalization factor give false, while two same-type options of another kind
                    // give true.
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
