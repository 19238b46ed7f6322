/*
 * Initializer for the empty colour legend: _setUp does nothing and _apply only runs the adopter,
 * so no items or point mappings are ever created.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    [Hidden]
    public class _EmptyLegendInitializer : _LegendInitializer<_EmptyColorLegendDataModel, ILegendDefinition>
    {
        public _EmptyLegendInitializer(_EmptyColorLegendDataModel legend, ILegendDefinition definition) : base(legend, definition)
        {
        }
        protected override void _setUp(IPlotAreaView plotAreaView)
        {

        }


        protected override void _apply(IPlotAreaView plotAreaView)
        {
            this._adopterApply(plotAreaView);
        }

    }
}
