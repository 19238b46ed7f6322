/*
 * Definition of a radial Sankey plot. The constructor reads the plot's config once and fixes two
 * geometry values: node thickness as a fraction of the radius, and the angular gap between nodes
 * in radians. It names "SankeyRadial" as its coordinate system. It creates the data model, which
 * is initialized before it is returned, and the plot view fed with that data.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _SankeyRadialPlotDefinition<TOwner> : _BaseSankeyPlotDefinition<TOwner>, ISankeyRadialPlotDefinition where TOwner : class, ILayoutDefinition
    {
        public _SankeyRadialPlotDefinition(TOwner layoutDefinition, IDataSchema schema, IPlotOption option
        ) : base(
            layoutDefinition,
            schema,
            option
        )
        {
            // Both values are read only here, so later changes to the config do not reach them.
            var config = _getSankeyPlotConfigOption();
            _nodeHeightInPercentageOfRadius = _getNodeHeightInPercentageOfRadius(config);
            _nodeGapInRadian = _getNodeGapInRadian(config);
        }

        private double _getNodeHeightInPercentageOfRadius(ISankeyPlotConfigOption config)
        {
            // The node band runs from innerRadius out to the full radius, so its thickness is the
            // remainder: innerRadius 0.3 gives 1 - 0.3 = 0.7 of the radius.
            var innerRadius = config.innerRadius;
            if (innerRadius != null)
            {
                return 1 - innerRadius.Value;    
            }

            // Without innerRadius, nodes take 0.9 of the radius, the same as an innerRadius of
            // 0.1.
            return 0.9;
        }


        /// <summary>
        /// padAngle is given in degrees; missing node settings or a missing padAngle both fall back
        /// to 1 degree, about 0.01745 radians.
        /// </summary>
        private double _getNodeGapInRadian(ISankeyPlotConfigOption config)
        {
            var node = config.node;
            if (node != null)
            {
                var padAngle = node.padAngle;
                if (padAngle != null)
                {
                    return _Utility._degreeToRadian(node.padAngle.Value);
                }
            }

            return _Utility._degreeToRadian(1);//default padAngle
        }

    private double _nodeHeightInPercentageOfRadiusValue;
    public double _nodeHeightInPercentageOfRadius  
    {
            get
            {
                return _nodeHeightInPercentageOfRadiusValue;
            }
            private set
            {
                _nodeHeightInPercentageOfRadiusValue = value;
            }
    }

    private double _nodeGapInRadianValue;
    public double _nodeGapInRadian
    {
        get
        {
            return _nodeGapInRadianValue;
        }
        private set
        {
            _nodeGapInRadianValue = value;
        }
    }

        /// <summary>
        /// This string must equal the coordinate system plugin's type so that the matching builder
        /// creates the radial coordinate system for this plot.
        /// </summary>
        public override string _getCoordinateSystemType()
        {
            return _SankeyRadialCoordinateSystemDefinition._type;
        }

        protected override IPlotView _createPlotView(IPlotListLayoutView ownerView, IPlotData plotData)
        {
            // The "as" cast passes null to the view when the data is not ISankeyPlotData.
            return new _SankeyRadialPlotView<IPlotListLayoutView>(ownerView, this, plotData as ISankeyPlotData);
        }

        protected override IPlotData _createPlotData(IDataSource dataSource)
        {
            var model = new _SankeyRadialPlotDataModel(this, dataSource);
            // The model is initialized before it is handed back, so callers receive it ready to
            // use.
            model._initialize();
            return model;
        }

    }
}
