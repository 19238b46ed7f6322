/*
 * A view whose selected state can be queried and updated.
 */
namespace GrapeCity.DataVisualization.Chart
{
    internal interface ISelectingView : IView
    {
        bool _isSelected();

        void _updateSelected(bool value);
    }
}
