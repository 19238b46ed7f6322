/*
 * A view that carries a settable _intervalHidden flag.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IIntervalHiddenView : IView
    {
        bool _intervalHidden { get; set; }
    }
}
