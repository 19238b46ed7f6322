namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// A listener that an element event handler proxy subscribed; it is handed back to unsubscribe it.
    /// </summary>
    public interface IEventListener
    {
    }
}
