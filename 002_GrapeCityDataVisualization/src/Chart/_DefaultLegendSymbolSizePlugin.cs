using GrapeCity.DataVisualization.Options;
using static GrapeCity.DataVisualization.TypeScript.ObjectUtil;

namespace GrapeCity.DataVisualization.Chart {
    public class _DefaultLegendSymbolSizePlugin : ILegendItemSymbolPolicyBuilder, IPlugin {
        public static readonly _DefaultLegendSymbolSizePlugin defaultPlugin = new _DefaultLegendSymbolSizePlugin();
        public _DefaultLegendSymbolSizePlugin() {
            this.name = "defaultLegendSymbolSizePlugin";
            this.type = "legendItemSymbolPolicy";
            this.priority = -7;
        }

        public string name { get; private set; }

        public string type { get; private set; }

        public double priority { get; private set; }

        public ILegendItemSymbolPolicy _buildLegendSymbolPolicy(IConfigPluginOption? option) {
            var arguments = option != null ? option.arguments : null;
            var strictMode = (arguments as IOptionStrictMode)?._strictMode;
            var symbolOption = (arguments is ILegendSymbolSizeOption) ? (ILegendSymbolSizeOption)arguments : new _LegendSymbolSizeOption(arguments?.option(), strictMode);
            return new _LegendItemSymbolPolicy(symbolOption);
        }

        public IQueryInterface? queryInterface(string name) {
            if (name == "" || name == "") {
                return this;
            }
            return null;
        }
    }
    class _LegendItemSymbolPolicy : ILegendItemSymbolPolicy {
        private readonly ILegendSymbolSizeOption _symbolSizeOption;

        public _LegendItemSymbolPolicy(ILegendSymbolSizeOption symbolSizeOption) {
            _symbolSizeOption = symbolSizeOption;
        }

        public ISize _calculateSymbolSize() {
            var symbolSize = DrawingFactory.buildSize(25, 25);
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
