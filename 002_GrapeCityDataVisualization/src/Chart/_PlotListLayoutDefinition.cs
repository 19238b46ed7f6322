/*
 * Defines the layout of a plot list from plot options, axis options and a view builder callback,
 * all passed to the base class. Schema lookups by name go to the owning layout list definition
 * rather than being resolved here.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    ///<summary>
    ///_PlotListLayoutDefinition
    ///</summary>
    public class _PlotListLayoutDefinition : _BasePlotListLayoutDefinition<ILayoutListDefinition>
    {
        /// <summary>
        ///constructor
        /// </summary>
        ///<param name="owner"></param>
        ///<param name="plotOptions"></param>
        ///<param name="axisOptions"></param>
        ///<param name="layoutViewBuilderCallback"></param>
        public _PlotListLayoutDefinition(ILayoutListDefinition owner, List<IPlotOption> plotOptions, List<IAxisOption> axisOptions, ILayoutViewBuilderCallback<IPlotListLayoutDefinition> layoutViewBuilderCallback) : base(owner, plotOptions, axisOptions, layoutViewBuilderCallback) { }


        ///<inheritdoc/>
        public override IDataSchema _findDataSchema(string name)
        {
            // The owner's result is returned as is, so a name resolves here just as it does in the
            // owning list definition.
            return _owner._findDataSchema(name);
        }
    }
}
