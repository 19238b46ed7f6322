/*
 * Declares an owner model that can hand back the control hosting it.
 */
namespace GrapeCity.DataVisualization.Chart
{
	public interface IControlAsOwnerModel : IQueryInterface
	{
		IControl _getControl();
	}
}
