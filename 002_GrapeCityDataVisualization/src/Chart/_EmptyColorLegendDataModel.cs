/*
 * Single legend model with no items that still answers as a colour legend. It is set up by
 * _EmptyLegendInitializer and supplies a colour iterator to callers that query IColorLegend.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    [Hidden]
    public class _EmptyColorLegendDataModel : _BaseSingleLegendDataModel<ILegendDefinition>, IColorLegend
    {
        public _EmptyColorLegendDataModel(ILegendDefinition definition) : base(definition)
        {
        }

        protected override ILegendInitializer _getDefaultLegendInitializer()
        {
            return new _EmptyLegendInitializer(this, _definition);
        }

        public IColorIterator _getColorIterator(IPlotAreaView plotAreaView)
        {
            // The plot definition's own iterator is preferred, and the plot area view's iterator
            // is used only when that is null.
            var result = this._definition._getPlotDefinition()._getColorIterator();
            if (result == null)
            {
                result = plotAreaView._colorIterator;
            }
            return result;
        }

        /// <summary>
        /// The model answers the IColorLegend query itself and passes every other name to the base
        /// class.
        /// </summary>
        public override IQueryInterface queryInterface(string name)
        {
            if (name == _ColorLegendConstants.queryInterface_IColorLegend)
            {
                return this;
            }
            return base.queryInterface(name);
        }
    }
}
