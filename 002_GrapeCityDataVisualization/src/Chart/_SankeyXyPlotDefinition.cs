/*
 * Defines the Cartesian Sankey plot. It reads the node gap and node width from the plot config
 * once, at construction, and pairs itself with the XY coordinate system, a _SankeyXyPlotView and a
 * _SankeyXyPlotDataModel.
 */
namespace GrapeCity.DataVisualization.Chart
{
	using GrapeCity.DataVisualization.Options;

	public class _SankeyXyPlotDefinition<TOwner> : _BaseSankeyPlotDefinition<TOwner>, ISankeyXyPlotDefinition 
		where TOwner: class, ILayoutDefinition
	{
		public _SankeyXyPlotDefinition(TOwner layoutDefinition, IDataSchema schema,IPlotOption option) : base(layoutDefinition, schema, option)
		{
			var sankeyPlotConfigOption = this._getSankeyPlotConfigOption();
			// A missing node section or a missing value falls back to 29 for the gap and 46 for
			// the width.
			this._nodeGap = this._getNodeGap(sankeyPlotConfigOption);
			this._nodeWidth = this._getNodeWidth(sankeyPlotConfigOption);
		}

		protected override IPlotView _createPlotView(IPlotListLayoutView ownerView, IPlotData plotData)
		{
			// Plot data that is not an ISankeyPlotData reaches the view as null because of the as
			// cast.
			return new _SankeyXyPlotView<IPlotListLayoutView>(ownerView, this, plotData as ISankeyPlotData);
		}

		protected override IPlotData _createPlotData(IDataSource dataSource)
		{
			var plotData = new _SankeyXyPlotDataModel(this, dataSource);
			plotData._initialize();
			return plotData;
		}

		public double _nodeGap { get; private set; }

		public double _nodeWidth { get; private set; }

		public override string _getCoordinateSystemType()
		{
			return _XyCoordinateSystemDefinition._type;
		}

		private double _getNodeGap(ISankeyPlotConfigOption option)
		{
			return _Utility._toNonNullNumber(option.node?.nodeGap,29);
		}

		private double _getNodeWidth(ISankeyPlotConfigOption option)
		{
			return _Utility._toNonNullNumber(option.node?.width, 46);
		}
	}
}
