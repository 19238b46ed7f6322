// Copies kept out of the build, moved unchanged from _DefaultLegendSymbolSizePlugin.cs: the built copies stand in other files.
using GrapeCity.DataVisualization.Options;
using static GrapeCity.DataVisualization.TypeScript.ObjectUtil;

namespace GrapeCity.DataVisualization.Chart
{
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

        /// <summary>
        /// With a null option, the arguments and strict mode are null and a new size option is
        /// built from null. Arguments that already are a size option are used as they are. Each
        /// call returns a new policy object.
        /// </summary>
        public ILegendItemSymbolPolicy _buildLegendSymbolPolicy(IConfigPluginOption? option) {
            var arguments = option != null ? option.arguments : null;
            var strictMode = (arguments as IOptionStrictMode)?._strictMode;
            var symbolOption = (arguments is ILegendSymbolSizeOption) ? (ILegendSymbolSizeOption)arguments : new _LegendSymbolSizeOption(arguments?.option(), strictMode);
            return new _LegendItemSymbolPolicy(symbolOption);
        }

        /// <summary>
        /// Apart from the name match, this returns null.
        /// </summary>
        public IQueryInterface? queryInterface(string name) {
            if (name == "" || name == "") {
                return this;
            }
            return null;
        }
    }
}
