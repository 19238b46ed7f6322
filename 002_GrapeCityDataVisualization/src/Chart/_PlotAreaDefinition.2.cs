/*
 * Holds the settings for one plot area: its option, the plot options and axes passed to the base
 * list definition, and an optional callback that replaces the default view. Schema and config
 * lookups go to the owning definition, and the legend pick policy is built once and reused.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _PlotAreaDefinition : _BaseLayoutListDefinition<IDvDefinition>, IPlotAreaDefinition
    {
        protected readonly IPlotAreaViewBuilderCallback<IPlotAreaDefinition> _plotAreaViewBuilderCallback;

        private ILegendOptionPickPolicy _legendOptionPickPolicyCache;

        /// <summary>
        /// Missing axes become an empty list so the base always receives a list.
        /// </summary>
        public _PlotAreaDefinition(IDvDefinition owner, IPlotAreaOption plotAreaOption, List<IPlotOption> plotOptions, IPlotAreaViewBuilderCallback<IPlotAreaDefinition> plotAreaViewBuilderCallback) : base(owner, plotOptions, plotAreaOption.axes != null ? plotAreaOption.axes : new List<IAxisOption>())
        {
            _plotAreaOption = plotAreaOption;
            _plotAreaViewBuilderCallback = plotAreaViewBuilderCallback;
        }

        private IPlotAreaOption _plotAreaOptionCache;

        public IPlotAreaOption _plotAreaOption
        {
            get
            {
                return _plotAreaOptionCache;
            }
            private set
            {
                _plotAreaOptionCache = value;
            }
        }

        /// <summary>
        /// A supplied callback alone decides the view; otherwise a _PlotAreaView is built from the
        /// same owner, definition and identity.
        /// </summary>
        public IPlotAreaView _createView(IDvView ownerView, string identity)
        {
            if(_plotAreaViewBuilderCallback != null)
            {
                return _plotAreaViewBuilderCallback(ownerView, this, identity);
            }
            return new _PlotAreaView(ownerView, this, identity);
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
            if (_legendOptionPickPolicyCache == null)
            {
                _legendOptionPickPolicyCache = new _LegendOptionPickPolicy(this);
            }
            return _legendOptionPickPolicyCache;
        }
    }
}
