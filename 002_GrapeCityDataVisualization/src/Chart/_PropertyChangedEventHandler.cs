/*
 * Declares the handler signature for a property change, which receives the sender and the property
 * name.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public delegate void _PropertyChangedEventHandler(_NotifyPropertyChange sender, string propertyName);
}
