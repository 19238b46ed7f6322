/*
 * Gives access to the owning control.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IControlAsOwnerModel : IQueryInterface
    {
        IControl _getControl();
    }
}
