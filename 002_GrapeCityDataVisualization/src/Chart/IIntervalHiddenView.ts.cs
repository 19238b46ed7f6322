/*
 * View with a settable flag marking it as hidden by interval.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IIntervalHiddenView : IView
    {
        bool _intervalHidden { get; set; }
    }
}
