/*
 * Provides the shared base for merged-legend initializers, which hold one merged legend model and
 * the definitions merged into it. `_init` fixes the call order: subclasses first run `_setUp` and
 * then `_apply`. During `_apply` they can call the color helpers and `_adopterApply`. The color
 * helpers read only the first definition's plot definition.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;

    public abstract class _MergedLegendInitializer<TLegendDataModel, TLegendDefinition> : ILegendInitializer
        where TLegendDataModel : IMergedLegendDataModel
        where TLegendDefinition : ILegendDefinition
    {
        protected readonly TLegendDataModel _mergedLegend;

        protected readonly List<TLegendDefinition> _definitions;

        protected abstract void _setUp(IPlotAreaView plotAreaView);

        protected abstract void _apply(IPlotAreaView plotAreaView);

        public _MergedLegendInitializer(TLegendDataModel mergedLegend, List<TLegendDefinition> definitions)
        {
            this._mergedLegend = mergedLegend;
            this._definitions = definitions;
        }

        /// <summary>
        /// Setup runs before apply, so apply can rely on whatever state setup has built on the
        /// legend.
        /// </summary>
        public void _init(IPlotAreaView plotAreaView)
        {
            this._setUp(plotAreaView);
            this._apply(plotAreaView);
        }

        /// <summary>
        /// Hands the finished legend to its adopter, if any; legends without an adopter are left
        /// untouched.
        /// </summary>
        protected void _adopterApply(IPlotAreaView plotAreaView)
        {
            TLegendDataModel legend = this._mergedLegend;

            if (legend._getLegendAdopter() != null)
            {
                legend = this._mergedLegend;
                legend._getLegendAdopter()._apply(plotAreaView, this._mergedLegend);
            }
        }

        /// <summary>
        /// The plot definition's own color iterator takes precedence; the plot area view's iterator
        /// is the fallback when none is set.
        /// </summary>
        protected IColorIterator _getColorIterator(IPlotAreaView plotAreaView)
        {
            IColorIterator colorIterator = this._definitions[0]._getPlotDefinition()._getColorIterator();
            if (colorIterator == null)
            {
                colorIterator = plotAreaView._colorIterator;
            }

            return colorIterator;
        }

        /// <summary>
        /// Like the iterator, the value color provider comes only from the first definition.
        /// </summary>
        protected IValueColorProvider _getColorProvider()
        {
            return this._definitions[0]._getPlotDefinition()._valueColorProvider;
        }
    }
}
