/*
 * List definition nested under a layout definition. Schema lookup, config, plot area and legend
 * pick policy are all forwarded to that owning layout. The base class builds the child layouts on
 * demand from the plot and axis options.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _PointLayoutListDefinition : _BaseLayoutListDefinition<ILayoutDefinition>
    {

        /// <summary>
        /// The plot and axis options go to the base, which builds the child layouts from them on
        /// the first traversal.
        /// </summary>
        public _PointLayoutListDefinition(ILayoutDefinition owner, List<IPlotOption> plotOptions, List<IAxisOption> axisOptions) : base(owner, plotOptions, axisOptions)
        {
        }

        public override IDataSchema _findDataSchema(string name)
        {
            return _owner._findDataSchema(name);
        }

        public override IConfigOption _getDvConfigOption()
        {
            return _owner._getDvConfigOption();
        }

        public override IPlotAreaOption _getPlotAreaOption()
        {
            return _owner._getPlotAreaOption();
        }

        public override ILegendOptionPickPolicy _getLegendOptionPickPolicy()
        {
            return _owner._getLegendOptionPickPolicy();
        }
    }
}
