/*
 * Label for a parallel axis, holding a title and a numeric tick fixed at construction. Its
 * rectangle starts as _Rectangle.ReadOnlyRect until a subclass sets it through _updateRectangle.
 */
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ParallelAxisLabelView : _BaseView<_AxisView>, IParallelAxisLabelView
    {
        private IRectangle _rect = _Rectangle.ReadOnlyRect;
        private readonly string _labelTitle;
        private readonly double _labelTick;

        public _ParallelAxisLabelView(_AxisView axisView, string title, double tick) : base(axisView)
        {
            _labelTitle = title;
            _labelTick = tick;
        }

        public IRectangle _rectangle()
        {
            return _rect;
        }

        protected void _updateRectangle(IRectangle value)
        {
            _rect = value;
        }

        public string _title()
        {
            return _labelTitle;
        }

        public double _tick()
        {
            return _labelTick;
        }

        protected _AxisView _axisView()
        {
            return _owner;
        }

        /// <summary>
        /// The displayed text is the title; the tick value plays no part in it.
        /// </summary>
        public string _getText()
        {
            return _labelTitle;
        }
    }
}
