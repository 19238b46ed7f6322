/*
 * View that holds the data labels of a plot and can hit test them.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IDataLabelContainerView : IView,IPlotAdditionView,IIdentityView, IViewWithHitTest, IWithLabelViewTraversal
    {
        IDataLabelDefinition _getDataLabelDefinition();
        /// <summary>
        /// Reports how overlapping labels are handled, as an options enum.
        /// </summary>
        Options.OverlappingLabels _getOverlappingLabels();
    }
}
