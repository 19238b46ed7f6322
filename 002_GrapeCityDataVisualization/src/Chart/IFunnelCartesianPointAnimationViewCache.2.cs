/*
 * Declares an animation cache for a funnel point. It holds the funnel point view, the left and
 * right points at the top, neck and bottom, and the widths at those three levels.
 */
namespace GrapeCity.DataVisualization.Chart
{
	public interface IFunnelCartesianPointAnimationViewCache : ICartesianPointAnimationViewCache
	{
		IFunnelCartesianPointView _getFunnelCartesianPointView();
		IPoint _getTopLeft();
		IPoint _getTopRight();
		IPoint _getNeckLeft();
		IPoint _getNeckRight();
		IPoint _getBottomLeft();
		IPoint _getBottomRight();
		double _getTopWidth();
		double _getNeckWidth();
		double _getBottomWidth();
	}
}
