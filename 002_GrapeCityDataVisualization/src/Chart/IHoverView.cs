/*
 * A view whose hover state can be read and updated.
 */
namespace GrapeCity.DataVisualization.Chart
{
	public interface IHoverView : IView
	{
		bool _isHover();
		void _updateHover(bool value);
	}
}
