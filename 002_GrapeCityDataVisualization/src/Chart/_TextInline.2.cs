namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Represents a piece of text with its measured size and location.
    /// </summary>
    public class _TextInline
    {
        /// <summary>
        /// Constructor with text, size.
        /// </summary>
        public _TextInline(string text, ISize size)
        {
            this.text = text;
            this.size = size;
        }

        /// <summary>
        /// Gets or sets the text.
        /// </summary>
        /// <value>The text.</value>
        public string text
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the size.
        /// </summary>
        /// <value>The size.</value>
        public ISize size
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the location.
        /// </summary>
        /// <value>The location.</value>
        public IPoint location
        {
            // Not set by the constructor; it stays null until a layout assigns it.
            get;
            set;
        }
    }
}
