namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// cartesian text definition
    /// </summary>
    /// <typeparam name="TOwner">Layout definition type</typeparam>
    public class _TextCartesianPlotDefinition<TOwner> : _BaseCartesianPlotDefinition<TOwner>, ITextCartesianPlotDefinition where TOwner : ILayoutDefinition
    {
        /// <summary>
        /// override for new encoding definition builder
        /// </summary>
        /// <param name="option">Option of plot encoding</param>
        /// <returns>Encoding definition for cartesian plot</returns>
        protected override ICartesianEncodingsDefinition _createEncodingsDefinition(GrapeCity.DataVisualization.Options.IPlotEncodingsOption option)
        {
            return new _TextEncodingsDefinitionBuilder()._buildEncodingsDefinition(this, option);
        }

        /// <summary>
        /// Create a new plot view to display definition
        /// </summary>
        /// <param name="ownerView">Owner view which own created plot view</param>
        /// <param name="plotData">Plot data for display</param>
        /// <returns>Text plot view</returns>
        protected override IPlotView _createPlotView(IPlotListLayoutView ownerView, IPlotData plotData)
        {
            if (plotData is ICartesianPlotData)
            {
                return new _TextCartesianPlotView<IPlotListLayoutView>(ownerView, this, plotData as ICartesianPlotData);
            }
            return null;
        }

        public override bool _supportMirror()
        {
            return true;
        }

        public override string _getCoordinateSystemType()
        {
            if (this._getGenericEncodingsDefinition()._getMirrorDetailEncodingDefinition() == null)
            {
                return "cartesian";
            }
            else
            {
                return "mirrorCartesian";
            }
        }
    }
}
