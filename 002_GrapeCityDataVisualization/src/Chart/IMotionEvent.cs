namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Options;

    /// <summary>
    /// Motion event object
    /// </summary>
    public interface IMotionEvent
    {
        MotionEventAction action { get; }

        double x { get; }

        double y { get; }

        bool contains(IRectangle rectangle);
    }

	/// <summary>
	/// IMotionEvent event callback delegate.
	/// </summary>
	public delegate void IMotionEventCallback(IMotionEvent evt);
}
