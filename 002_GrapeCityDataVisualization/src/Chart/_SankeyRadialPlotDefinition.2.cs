using GrapeCity.DataVisualization.Charts.Fsm.DataExploration.DataModel;
using GrapeCity.DataVisualization.Charts.Fsm.DataExploration.DataModel.Sankey;
using GrapeCity.DataVisualization.Infrastructure.Compatibility;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Represents the SankeyRadial plot definition.
    /// </summary>
    /// <typeparam name="TOwner">plot list layout definition.</typeparam>
    public class _SankeyRadialPlotDefinition<TOwner> : _BaseSankeyPlotDefinition<TOwner>, ISankeyRadialPlotDefinition
        where TOwner : ILayoutDefinition
    {
        /// <summary>
        /// Initialize a new instance of the plot definition.
        /// </summary>
        /// <param name="option">plot options.</param>
        /// <param name="schema">data schema.</param>
        /// <param name="layoutDefinition">plot list layout definition.</param>
        public _SankeyRadialPlotDefinition(TOwner layoutDefinition, IDataSchema schema, IPlotOption option) :
            base(layoutDefinition, schema, option)
        {
            var sankeyPlotOption = _getSankeyPlotConfigOption();

            _nodeHeightInPercentageOfRadius = _getNodeWidth(sankeyPlotOption); 
            _nodeGapInRadian = _getNodeGap(sankeyPlotOption);
        }
        
        double __nodeHeightInPercentageOfRadius;
        /// <summary>
        /// Gets or sets the percentage of node height in radius.
        /// </summary>
        /// <value>the percentage of node height in radius.</value>
        public double _nodeHeightInPercentageOfRadius
        {
            get =>  __nodeHeightInPercentageOfRadius;
            private set =>  __nodeHeightInPercentageOfRadius = value;
        }

        double __nodeGapInRadian;
        /// <summary>
        /// Gets or sets the node gap in radian.
        /// </summary>
        /// <value>the node gap in radian.</value>
        public double _nodeGapInRadian
        {
            get =>  __nodeGapInRadian;
            private set =>  __nodeGapInRadian = value;
        }

        /// <summary>
        /// Indicates the type of coordinate system.
        /// </summary>
        /// <returns></returns>
        public override string _getCoordinateSystemType()
        {
             return  dt.j("",59789 );
        }

        /// <summary>
        /// Create the SankeyRadial plot view.
        /// </summary>
        /// <param name="ownerView">plot list layout view.</param>
        /// <param name="plotData">plot data.</param>
        /// <returns>plot view.</returns>
        protected override IPlotView _createPlotView(IPlotListLayoutView ownerView, IPlotData plotData)
        {
            return new _SankeyRadialPlotView<IPlotListLayoutView>(ownerView, this, plotData as ISankeyPlotData);
        }

        /// <summary>
        /// Create SankeyRadial plot data.
        /// </summary>
        /// <param name="dataSource">data source.</param>
        /// <returns>plot data.</returns>
        protected override IPlotData _createPlotData(IDataSource dataSource)
        {
            var plotData = new _SankeyRadialPlotDataModel(this, dataSource, _pluginCollection);
            plotData._initialize();
            return plotData;
        }

        #region private    

        private double _getNodeWidth(ISankeyPlotConfigOption sankeyPlot)
        {
            var percentOption = sankeyPlot .innerRadius;
            if (percentOption.HasValue)
            {
                return ds.d(1) - (double)percentOption.Value;
            }

            return  ds.d(118);
        }

        private double _getNodeGap(ISankeyPlotConfigOption sankeyPlot )
        {
            var node = sankeyPlot.node;
            if (node!=null)
            {
                var padAngle = node.padAngle;
                if(padAngle.HasValue)
                {
                var angle = (double)padAngle.Value;
                return  _Utility._degreeToRadian( angle);
                }
            }

            return  _Utility._degreeToRadian( ds.d(1) );
        }
        #endregion 
    }
}
