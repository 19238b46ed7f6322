/*
 * Plugin that builds the legend symbol size policy. _buildLegendSymbolPolicy turns the plugin
 * option's arguments into an ILegendSymbolSizeOption and wraps it in a _LegendSymbolSizePolicy.
 * That policy answers 25 by 25 unless a width or height is set. The plugin registers under the
 * legend item symbol policy type with priority -7.
 */
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _DefaultLegendSymbolSizePlugin : ILegendItemSymbolPolicyBuilder, IQueryInterface, IPlugin
    {
        public static readonly _DefaultLegendSymbolSizePlugin defaultPlugin = new _DefaultLegendSymbolSizePlugin();
        public _DefaultLegendSymbolSizePlugin()
        {
            name = "_DefaultLegendSymbolSizePlugin";
            type = "LegendItemSymbolPolicy";
            priority = -7;
        }

        public ILegendItemSymbolPolicy _buildLegendSymbolPolicy(IConfigPluginOption option)
        {
            // A null option or null arguments leaves arg null; strict mode is then null, and the
            // size option is built from a null option.
            var arg = option?.arguments;
            bool? strictMode = arg is IOptionStrictMode ? ((IOptionStrictMode)arg)._strictMode : null;

            // Arguments that already implement ILegendSymbolSizeOption are used directly; anything
            // else is wrapped from its option() value.
            ILegendSymbolSizeOption legendSymbolSizeOption = arg is ILegendSymbolSizeOption ? (ILegendSymbolSizeOption)arg : new _LegendSymbolSizeOption(arg?.option(), strictMode);
            return new _LegendSymbolSizePolicy(legendSymbolSizeOption);
        }


        public string name { get; private set; }

        public string type { get; private set; }

        public double priority { get; private set; }

        public IQueryInterface queryInterface(string name)
        {
            // Both the builder interface name and the class name are answered; any other name
            // yields null.
            if (name == nameof(ILegendItemSymbolPolicyBuilder) ||
                name == nameof(_DefaultLegendSymbolSizePlugin)
                )
            {
                return this;
            }
            return null;
        }
    }
}

class _LegendSymbolSizePolicy : ILegendItemSymbolPolicy
{
    private readonly ILegendSymbolSizeOption _o;
    public _LegendSymbolSizePolicy(ILegendSymbolSizeOption option)
    {
        this._o = option;
    }
    public ISize _calculateSymbolSize()
    {
        // For example, width 40 with no height gives a size of 40 by 25, and a null option gives
        // 25 by 25.
        var ret = DrawingFactory.buildSize(25, 25);
        if (this._o != null)
        {
            if (this._o.height != null)
            {
                ret.height = this._o.height ?? 25;
            }
            if (this._o.width != null)
            {
                ret.width = this._o.width ?? 25;
            }
        }
        return ret;
    }
}
