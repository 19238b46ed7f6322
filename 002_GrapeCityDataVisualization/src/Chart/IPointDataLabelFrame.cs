/*
 * Data label frame for a point that can return the point view it belongs to.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IPointDataLabelFrame : IDataLabelFrame, IDataLabelView, IView, IQueryInterface, IOverlapLabelView,
        ILabelView, IViewWithHitTest, ISupportTranslateLabelView, IIdentityView
    {
        IPointView _pointView();
    }
}
