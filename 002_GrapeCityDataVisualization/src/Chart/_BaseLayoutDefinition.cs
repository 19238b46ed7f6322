/*
 * Base for a layout definition that keeps the plot options it is given and passes the config,
 * plot-area, legend pick policy, palette, value-color and symbol lookups to its owner, so a layout
 * uses its owner's settings. Subclasses supply plot traversal, the tooltip, data-schema lookup and
 * view creation.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// The owner constraint lists the interfaces whose getters are forwarded below, so any owner
    /// must be a reference type that can answer each of them.
    /// </summary>
    public abstract class _BaseLayoutDefinition<TOwnerDefinition> : _BaseDefinition<TOwnerDefinition>, ILayoutDefinition
        where TOwnerDefinition : class, IDefinition, IWithDvConfigOption, IWithPlotAreaOption, IWithLegendOptionPicker, IWithPaletteColorProvider, IWithValueColorProvider, IWithSymbolDefinitionProvider
    {
        public _BaseLayoutDefinition(TOwnerDefinition owner, List<IPlotOption> plotOptions) : base(owner)
        {
            // The list reference is stored as given, so later changes the caller makes to that
            // list are visible here.
            _plotOptions = plotOptions;
        }

        public List<IPlotOption> _plotOptions { get; private set; }

        public abstract void _traversePlotDefinition(ITraverseDefinitionCallBack<IPlotDefinition> callback);

        public abstract ITooltipDefinition _getTooltipDefinition();

        public IConfigOption _getDvConfigOption()
        {
            return _owner._getDvConfigOption();
        }

        public IPlotAreaOption _getPlotAreaOption()
        {
            return _owner._getPlotAreaOption();
        }

        public ILegendOptionPickPolicy _getLegendOptionPickPolicy()
        {
            return _owner._getLegendOptionPickPolicy();
        }

        public IPaletteColorProvider _getPaletteColorProvider()
        {
            return _owner._getPaletteColorProvider();
        }

        public IValueColorProvider _getValueColorProvider()
        {
            return _owner._getValueColorProvider();
        }

        public ISymbolDefinitionProvider _getSymbolDefinitionProvider()
        {
            return _owner._getSymbolDefinitionProvider();
        }

        public abstract IDataSchema _findDataSchema(string name);

        /// <summary>
        /// The owner view is the list view that will hold the result; _BaseLayoutListView passes
        /// itself.
        /// </summary>
        public abstract ILayoutView _createView(ILayoutListView ownerView);
    }
}
