namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Provides an element proxy interface.
    /// </summary>
    public interface IElementProxy
    {
        /// <summary>
        /// set cursor
        /// </summary>
        void _setCursor(string cursor);

        /// <summary>
        /// get the element bounds
        /// </summary>
        IRectangle _getBoundingClientRect();
    }
}
