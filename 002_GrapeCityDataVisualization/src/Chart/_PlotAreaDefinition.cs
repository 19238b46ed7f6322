/*
 * Defines a plot area from its option and the plot options. It passes the axes to the base list
 * definition and forwards data-schema and config lookups to the owning definition. It also creates
 * the plot area view for a given index and creates the legend option pick policy on first request.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Options;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Chart
{
    public class _PlotAreaDefinition : _BaseLayoutListDefinition<IDvDefinition>, IPlotAreaDefinition
    {
        private ILegendOptionPickPolicy _legendOptionPickPolicy;

        public _PlotAreaDefinition(IDvDefinition owner, IPlotAreaOption plotAreaOption, List<IPlotOption> plotOptions) : base(owner, plotOptions,
         plotAreaOption.axes != null ? plotAreaOption.axes : new List<IAxisOption>() )
        {
            _plotAreaOption = plotAreaOption;
        }

        /// <summary>
        /// 基础选项继承
        /// </summary>
        public IPlotAreaOption _plotAreaOption { get; private set; }

        public IPlotAreaView _createView(IDvView ownerView, int index)
        {
            return new _PlotAreaView(ownerView, this, index);
        }

        public override IDataSchema _findDataSchema(string name)
        {
            return _owner._findDataSchema(name);
        }

        public override IConfigOption _getDvConfigOption()
        {
            return _owner._dvConfigOption;
        }

        public override IPlotAreaOption _getPlotAreaOption()
        {
            return _plotAreaOption;
        }

        public override ILegendOptionPickPolicy _getLegendOptionPickPolicy()
        {
            // Created on first request and reused afterwards; the policy is bound to this
            // definition.
            if (_legendOptionPickPolicy==null)
            {
                _legendOptionPickPolicy = new _LegendOptionPickPolicy(this);
            }
            return _legendOptionPickPolicy;
        }
    }
}
