namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Provides an element event handler proxy interface.
    /// </summary>
    public interface IElementEventHandlerProxy
    {
        /// <summary>
        /// Subscribe events.
        /// </summary>
        /// <param name="events">Event to handle.</param>
        /// <param name="callback">Custom interactive event callback.</param>
        System.Collections.Generic.Dictionary<string, IEventListener> _subscribeEvents(System.Collections.Generic.List<string> events, IMotionEventCallback callback);

        /// <summary>
        /// Unsubscribe events.
        /// </summary>
        /// <param name="listeners">Listeners to unsubscribe.</param>
        void _unsubscribeEvents(System.Collections.Generic.Dictionary<string, IEventListener> listeners);
    }
}
