/*
 * Default legend view builder: an available linear data model becomes a _LinearLegendView, and an
 * available itemized model with at least one item becomes an _ItemizedLegendView; anything else
 * gets null.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _DefaultLegendViewBuilder : ILegendViewBuilder
    {
        public ILegendView _buildLegendView(IPlotAreaView plotAreaView, ILegendDataModel legend)
        {
            // An unavailable legend, or a model that is neither linear nor itemized, falls through
            // to null.
            if (legend._getAvailable())
            {
                if (legend is ILinearLegendDataModel linearLegend)
                {
                    return _createLinearLegendView(plotAreaView, linearLegend);
                }
                else if (legend is IItemizedLegendDataModel itemizedLegend)
                {
                    // An itemized legend with zero items produces no view at all rather than an
                    // empty one.
                    if (itemizedLegend._items().Count == 0)
                    {
                        return null;
                    }
                    return _createItemizedLegendView(plotAreaView, itemizedLegend);
                }
            }
            return null;
        }

        /// <summary>
        /// Virtual so subclasses can substitute the itemized view; the linear view cannot be
        /// overridden.
        /// </summary>
        protected virtual ILegendView _createItemizedLegendView(IPlotAreaView plotAreaView, IItemizedLegendDataModel legendModel)
        {
            return new _ItemizedLegendView(plotAreaView, legendModel);
        }

        protected ILegendView _createLinearLegendView(IPlotAreaView plotAreaView, ILinearLegendDataModel legendModel)
        {
            return new _LinearLegendView(plotAreaView, legendModel);
        }

        /// <summary>
        /// Answers only the "DefaultLegendViewBuilder" name with itself.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            if (name == "DefaultLegendViewBuilder")
            {
                return this;
            }
            return null;
        }
    }
}
