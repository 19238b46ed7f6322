/*
 * Initializer for the empty color legend: set-up builds nothing, so applying it only hands the
 * legend to the adopter.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _EmptyLegendInitializer : _LegendInitializer<_EmptyColorLegendDataModel, ILegendDefinition>
    {
        public _EmptyLegendInitializer(_EmptyColorLegendDataModel legend, ILegendDefinition definition)
            : base(legend, definition)
        {
        }

        protected override void _setUp(IPlotAreaView plotAreaView)
        {
            
        }

        protected override void _apply(IPlotAreaView plotAreaView)
        {
            _adopterApply(plotAreaView);
        }
    }
}
