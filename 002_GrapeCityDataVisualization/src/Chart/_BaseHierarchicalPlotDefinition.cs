/*
 * Adapts the generic plot definition to hierarchical data by supplying three factory hooks: empty
 * hierarchical encodings, encodings built from options by the hierarchical builder, and a
 * hierarchical plot data model. The data model is initialized before it is returned, and the data
 * model type is reported as "hierarchical".
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseHierarchicalPlotDefinition<TOwner> : _BasePlotDefinition<TOwner, IHierarchicalEncodingsDefinition>, IHierarchicalPlotDefinition
        where TOwner : class, ILayoutDefinition
    {
        protected _BaseHierarchicalPlotDefinition(TOwner layoutDefinition, IDataSchema schema, IPlotOption option, ILegendSymbolViewBuilder legendSymbolViewBuilder)
            : base(layoutDefinition, schema, option, legendSymbolViewBuilder, null)
        {
        }

        protected override IHierarchicalEncodingsDefinition _createEmptyEncodingsDefinition()
        {
            // The three content lists (text, tooltip, extend) and the detail and value lists are
            // empty but never null, while every legend slot and the filter are null, so callers
            // can enumerate the lists without null checks.
            return new _HierarchicalEncodingsDefinition(this,
             new List<IHierarchicalFieldsDetailEncodingDefinition>(), new List<IAggregateValueEncodingDefinition>(),
             null, null, null, null, null, new List<IAggregateContentEncodingDefinition>(), new List<IAggregateContentEncodingDefinition>(), new List<IAggregateContentEncodingDefinition>(), null);
        }
        protected override IHierarchicalEncodingsDefinition _createEncodingsDefinition(IPlotEncodingsOption option)
        {
            return new _HierarchicalEncodingsDefinitionBuilder()._buildEncodingsDefinition(this, option);
        }

        protected override IPlotData _createPlotData(IDataSource dataSource)
        {
            // The model gets the shared plugin collection and must be initialized before anyone
            // reads from it, which is why _initialize runs here and not in the caller.
            var hierarchicalPlotData = new _HierarchicalPlotDataModel(this, dataSource, _pluginCollection);
            hierarchicalPlotData._initialize();
            return hierarchicalPlotData;
        }
        public override string _getDataModelType()
        {
            return "hierarchical";
        }
    }
}
