using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Represents the SankeyRadial coordinate system view.
    /// </summary> 
    public class _SankeyRadialCoordinateSystemView<TDefinition> : _PolarCoordinateSystemView<TDefinition>, ISankeyRadialCoordinateSystemView
         where TDefinition : ISankeyRadialCoordinateSystemDefinition
    {
        /// <summary>
        /// Initialize a new instance of the coordinate system view.
        /// </summary>
        /// <param name="ownerView">the ownerview.</param>
        /// <param name="coordinateSystemDefinition"> coordinate system  definition.</param>
        public _SankeyRadialCoordinateSystemView(ILayoutView ownerView, TDefinition coordinateSystemDefinition) : base(ownerView, coordinateSystemDefinition)
        {
        }
        public ISankeyRadialPlotView _getSankeyPlotView()
        {
            return _getPlotViews().get(ds.a(0)) as ISankeyRadialPlotView;
        }
    }
}
