/*
 * A view whose selected state can be read and updated.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ISelectingView:IView, IQueryInterface
    {
        bool _isSelected();
        void _updateSelected(bool value);
    }
}
