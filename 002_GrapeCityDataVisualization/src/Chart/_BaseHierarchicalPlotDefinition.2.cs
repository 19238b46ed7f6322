/*
 * Hierarchical plot definition: creates empty or option-built hierarchical encodings, and builds a
 * hierarchical data model over a data source, initializing it before returning it.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public abstract class _BaseHierarchicalPlotDefinition<TOwner> :
		_BasePlotDefinition<TOwner, IHierarchicalEncodingsDefinition>,
		IHierarchicalPlotDefinition where TOwner : ILayoutDefinition
	{
		protected override IHierarchicalEncodingsDefinition _createEmptyEncodingsDefinition()
		{
			// Detail, value, text, tooltip and extend lists start empty; color, shape, size,
			// background color, lightness and filter are null.
			return new _HierarchicalEncodingsDefinition(this, new(), new(), null, null, null, null, null, new(), new(),
				new(), null);
		}

		protected override IHierarchicalEncodingsDefinition _createEncodingsDefinition(IPlotEncodingsOption option)
		{
			return new _HierarchicalEncodingsDefinitionBuilder()._buildEncodingsDefinition(this, option);
		}

		protected override IPlotData _createPlotData(IDataSource dataSource)
		{
			var data = new _HierarchicalPlotDataModel(this, dataSource, _pluginCollection);
			data._initialize();
			return data;
		}

		public override string _getDataModelType()
		{
			return "hierarchical";
		}
	}
}
