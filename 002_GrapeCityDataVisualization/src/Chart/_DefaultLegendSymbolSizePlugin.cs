/*
 * Works out a legend symbol size from an option, starting at 25 × 25 and replacing each dimension
 * that the option sets.
 */
using GrapeCity.DataVisualization.Options;
using static GrapeCity.DataVisualization.TypeScript.ObjectUtil;

namespace GrapeCity.DataVisualization.Chart {
    class _LegendItemSymbolPolicy : ILegendItemSymbolPolicy {
        private readonly ILegendSymbolSizeOption _symbolSizeOption;

        public _LegendItemSymbolPolicy(ILegendSymbolSizeOption symbolSizeOption) {
            _symbolSizeOption = symbolSizeOption;
        }

        public ISize _calculateSymbolSize() {
            var symbolSize = DrawingFactory.buildSize(25, 25);
            // A null option leaves the 25 × 25 default; width and height are overridden
            // separately, so a width of 40 with no height gives 40 × 25.
            if(_symbolSizeOption != null) {
                if (_symbolSizeOption.height.HasValue) {
                    symbolSize.height = _symbolSizeOption.height.Value;
                }
                if (_symbolSizeOption.width.HasValue) {
                    symbolSize.width = _symbolSizeOption.width.Value;
                }
            }
            return symbolSize;
        }
    }
}
