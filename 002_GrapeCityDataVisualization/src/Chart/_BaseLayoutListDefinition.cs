/*
 * Base for a definition that owns a list of layouts built on demand from its plot and axis
 * options. The first traversal asks _LayoutDefinitionListBuilder to build the layouts with this
 * object as their parent and caches them. Each traversal then hands every cached layout to the
 * callback in order. Palette, value-color and symbol providers come from the owner, while config,
 * plot-area, legend and schema lookups are left to subclasses.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseLayoutListDefinition<TOwnerDefinition> : _BaseDefinition<TOwnerDefinition>, ILayoutListDefinition
        where TOwnerDefinition : IDefinition, IWithPaletteColorProvider, IWithValueColorProvider, IWithSymbolDefinitionProvider
    {
        /// <summary>
        /// Null until the first traversal. After that it holds the cached layouts, which are not
        /// rebuilt even if the option lists change later.
        /// </summary>
        List<ILayoutDefinition> _layoutDefinitions;
        public _BaseLayoutListDefinition(TOwnerDefinition owner, List<IPlotOption> plotOptions, List<IAxisOption> axisOptions) : base(owner)
        {
            _plotOptions = plotOptions;
            _axisOptions = axisOptions;
        }

        public List<IPlotOption> _plotOptions { get; private set; }

        public List<IAxisOption> _axisOptions { get; private set; }

        public void _traverseLayoutDefinition(ITraverseDefinitionCallBack<ILayoutDefinition> callback)
        {
            if (_layoutDefinitions == null)
            {
                _layoutDefinitions = _LayoutDefinitionListBuilder.__layoutDefinitionListBuilder._buildLayoutDefinitions(this, _plotOptions, _axisOptions);
            }

            // Callbacks run synchronously in list order, so one that throws stops the remaining
            // layouts from being visited.
            foreach (var layoutDefinition in _layoutDefinitions)
            {
                callback.Invoke(layoutDefinition);
            }
        }

        public abstract IDataSchema _findDataSchema(string name);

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

        public abstract IConfigOption _getDvConfigOption();

        public abstract IPlotAreaOption _getPlotAreaOption();

        public abstract ILegendOptionPickPolicy _getLegendOptionPickPolicy();
    }
}
