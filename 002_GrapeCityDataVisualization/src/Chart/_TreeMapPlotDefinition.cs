/*
 * Defines a treemap plot: it resolves the header policy once when built, creates treemap plot
 * views for hierarchical data only, and reports the treemap plot and coordinate system type keys.
 * The header policy is stored and returned unchanged on each request.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _TreeMapPlotDefinition<TOwner> : _BaseHierarchicalPlotDefinition<TOwner>, ITreeMapPlotDefinition where TOwner : class, ILayoutDefinition
    {
        public _TreeMapPlotDefinition(TOwner layoutDefinition,
                          IDataSchema schema,
                          IPlotOption option) :
                          base(layoutDefinition, schema, option, null)
        {
            // Runs after the base constructor, using its plugin options and plugin collection; the
            // collection's fallback keeps _headerPolicy non-null.
            _headerPolicy = Chart._BuildInTreeMapHeaderPolicyBuilderCollection._default()._treeMapHeaderLayoutPolicy(_plotConfigOption.plugins, _pluginCollection);
        }

        /// <summary>
        /// Data that is not hierarchical yields null, so no view is created for it.
        /// </summary>
        protected override IPlotView _createPlotView(IPlotListLayoutView ownerView, IPlotData plotData)
        {
            return (plotData is IHierarchicalPlotData) ?
                        new _TreeMapPlotView<IPlotListLayoutView>(ownerView, this, plotData as IHierarchicalPlotData) :
                        null;
        }

        public override string _getType()
        {
            return _PlotTypeKeys._plotType_treemap;
        }

        public override string _getCoordinateSystemType()
        {
            return _ICoordinateSystemKeys._coordinateSystemType_treemap;
        }

        private ITreeMapHeaderPolicy _headerPolicy;
        public ITreeMapHeaderPolicy _getHeaderPolicy()
        {
            return _headerPolicy;
        }
    }
}
