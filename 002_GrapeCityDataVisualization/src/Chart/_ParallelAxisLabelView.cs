namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Represents a _ParallelAxisLabelView object that renders axis label for axis view.
    /// </summary>
    public class _ParallelAxisLabelView : _BaseView<_AxisView>, IParallelAxisLabelView
    {
        private IRectangle _labelRectangle;
        private readonly string _labelTitle;
        private readonly double _tickValue;

        /// <summary>
        /// creates a _ParallelAxisLabelView instance for the specified axis view and label title.
        /// </summary>
        /// <param name="axisView">The specified axis view.</param>
        /// <param name="title">The label title.</param>
        public _ParallelAxisLabelView(_AxisView axisView, string title, double tick) 
            : base(axisView)
        {
            this._labelRectangle = _Rectangle.ReadOnlyRect;
            this._labelTitle = title;
            this._tickValue = tick;
        }

        /// <summary>
        /// Gets the label rectangle.
        /// </summary>
        /// <returns>The label rectangle.</returns>
        public IRectangle _rectangle()
        {
            return this._labelRectangle;
        }

        /// <summary>
        /// Sets the label rectangle.
        /// </summary>
        /// <param name="value">The label rectangle.</param>
        protected void _updateRectangle(IRectangle value)
        {
            this._labelRectangle = value;
        }

        /// <summary>
        /// Gets the label title.
        /// </summary>
        /// <returns>The label title.</returns>
        public string _title()
        {
            return this._labelTitle;
        }

        /// <summary>
        /// Gets the label tick.
        /// </summary>
        /// <returns>The label tick.</returns>
        public double _tick()
        {
            return this._tickValue;
        }
        /// <summary>
        /// Gets _AxisView object.
        /// </summary>
        /// <returns>_AxisView object.</returns>
        protected _AxisView _axisView()
        {
            return this._owner;
        }

        public string _getText()
        {
            return _labelTitle;
        }

        public IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            return null;
        }
    }
}
