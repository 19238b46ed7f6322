/*
 * Calculation engine proxy that applies an action to a target view.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ITargetElementAction<TView> : ICalculationEngineProxy where TView : class, IView
    {
        void _apply(TView target);
    }
}
