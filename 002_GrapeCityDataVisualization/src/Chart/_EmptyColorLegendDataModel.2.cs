
/*
 * Single-entry legend model with no items that still answers as a color legend. Its initializer
 * does no set-up and only runs the adopter.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _EmptyColorLegendDataModel : _BaseSingleLegendDataModel<ILegendDefinition>, IColorLegend, IQueryInterface
    {
        public _EmptyColorLegendDataModel(ILegendDefinition definition)
         : base(definition)
        {
        }

        protected override ILegendInitializer _getDefaultLegendInitializer()
        {
            return new _EmptyLegendInitializer(this, _definition);
        }

        public IColorIterator _getColorIterator(IPlotAreaView plotAreaView)
        {
            // The plot definition's own color iterator comes first; the plot area view's iterator
            // is used only when the definition has none.
            var result = _definition._getPlotDefinition()._getColorIterator();
            if (result == null)
            {
                result = plotAreaView._colorIterator;
            }
            return result;
        }

        public override IQueryInterface queryInterface(string name)
        {
            if (name == "IColorLegend")
            {
                return this;
            }
            return base.queryInterface(name);
        }

    }
}
