/*
 * Base for the initializers of merged legends: it holds the merged legend model and its
 * definitions, and _init runs the subclass's _setUp and then its _apply on a plot area view.
 * Helpers give subclasses the legend adopter step and the color sources, which are taken from the
 * first definition's plot definition.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _MergedLegendInitializer<TLegendDataModel, TLegendDefinition>
    : ILegendInitializer
    where TLegendDataModel : class, IMergedLegendDataModel
    where TLegendDefinition : class, ILegendDefinition
    {
        protected readonly TLegendDataModel _mergedLegend;
        protected readonly List<TLegendDefinition> _definitions;
        protected abstract void _setUp(IPlotAreaView plotAreaView);
        protected abstract void _apply(IPlotAreaView plotAreaView);

        public _MergedLegendInitializer(
            TLegendDataModel mergedLegend,
            List<TLegendDefinition> definitions
        )
        {
            _mergedLegend = mergedLegend;
            _definitions = definitions;
        }

        public void _init(IPlotAreaView plotAreaView)
        {
            _setUp(plotAreaView);
            _apply(plotAreaView);
        }

        protected void _adopterApply(IPlotAreaView plotAreaView)
        {
            // The adopter step is optional, and nothing happens when the legend has no adopter.
            if (_mergedLegend._getLegendAdopter() != null)
            {
                _mergedLegend._getLegendAdopter()
                ._apply(plotAreaView, (ILegendDataModel)_mergedLegend);
            }
        }
        protected IColorIterator _getColorIterator(IPlotAreaView plotAreaView)
        {
            var result = _definitions.get(0)
            ._getPlotDefinition()
                ._getColorIterator();
            // A plot definition without its own color iterator falls back to the one on the plot
            // area view.
            if (result == null)
            {
                result = plotAreaView._colorIterator;
            }

            return result;
        }
        protected IValueColorProvider _getColorProvider()
        {
            return _definitions.get(0)
                ._getPlotDefinition()
                ._valueColorProvider;
        }
    }
}
