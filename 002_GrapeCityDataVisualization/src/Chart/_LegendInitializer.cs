/*
 * Shared base for legend initializers, holding the legend model and its definition. _init runs the
 * subclass's _setUp and then its _apply, so values gathered in _setUp are ready when _apply uses
 * them. Helpers let subclasses hand off to an optional legend adopter and resolve colors.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _LegendInitializer<TLegendDataModel, TLegendDefinition> : ILegendInitializer where TLegendDataModel : class, ISingleLegendDataModel where TLegendDefinition : class, ILegendDefinition
    {
        protected readonly TLegendDataModel _legend;
        protected readonly TLegendDefinition _definition;
        public _LegendInitializer(TLegendDataModel legend, TLegendDefinition definition)
        {
            _legend = legend;
            _definition = definition;
        }
        public void _init(IPlotAreaView plotAreaView)
        {
            _setUp(plotAreaView);
            _apply(plotAreaView);
        }
        protected abstract void _setUp(IPlotAreaView plotAreaView);
        protected abstract void _apply(IPlotAreaView plotAreaView);

        /// <summary>
        /// Does nothing when the legend has no adopter. Otherwise the adopter receives the plot
        /// area view and the legend model.
        /// </summary>
        protected void _adopterApply(IPlotAreaView plotAreaView)
        {
            if (_legend._getLegendAdopter() != null)
            {
                _legend._getLegendAdopter()._apply(plotAreaView, (ILegendDataModel)_legend);
            }
        }

        /// <summary>
        /// The plot definition's own color iterator takes precedence. The plot area view's iterator
        /// is used only when the definition returns null.
        /// </summary>
        protected IColorIterator _getColorIterator(IPlotAreaView plotAreaView)
        {
            var result = _definition._getPlotDefinition()._getColorIterator();
            if (result == null)
            {
                result = plotAreaView._colorIterator;
            }
            return result;
        }

        protected IValueColorProvider _getColorProvider()
        {
            return _definition._getPlotDefinition()._valueColorProvider;
        }
    }
}
