
/*
 * Signature for scroll notifications, which pass the new value first and the old value second.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public delegate void ScrollCallback(double newValue, double oldValue);
}
