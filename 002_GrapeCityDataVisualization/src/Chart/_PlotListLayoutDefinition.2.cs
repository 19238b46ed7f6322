/*
 * Adapts the shared plot-list layout definition to an owner of type ILayoutListDefinition:
 * construction is handed straight to the base class, and data schemas are looked up through that
 * owner.
 */
using System.Collections.Generic;

using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _PlotListLayoutDefinition : _BasePlotListLayoutDefinition<ILayoutListDefinition>
    {
        public _PlotListLayoutDefinition(ILayoutListDefinition owner, List<IPlotOption> plotOptions, List<IAxisOption> axisOptions, ILayoutViewBuilderCallback<IPlotListLayoutDefinition> layoutViewBuilderCallback) : base(owner, plotOptions, axisOptions, layoutViewBuilderCallback)
        {
        }

        public override IDataSchema _findDataSchema(string name)
        {
            return _owner._findDataSchema(name);
        }
    }
}
