/*
 * Builds and draws one rotated text label for an axis of a radial parallel plot. Callers set the
 * location, center and degree first. _layout then measures the title with the axis label style and
 * stores a text shape rotated about the center. _drawView later draws that stored shape, and it
 * draws nothing until a layout has produced one.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _RadialParallelAxisLabelView : _ParallelAxisLabelView, IRadialParallelAxisLabelView
    {
        public _RadialParallelAxisLabelView(_AxisView axisView, string title, double tick)
          : base(axisView, title, tick)
        { }

        ITextGraphicsShape _shape;

        IPoint _location;
        public IPoint _getLocation()
        {
            return _location;
        }

        public void _setLocation(IPoint value)
        {
            _location = value;
        }

        IPoint _center;
        public IPoint _getCenter()
        {
            return _center;
        }

        public void _setCenter(IPoint value)
        {
            _center = value;
        }

        /// <summary>
        /// The angle is in degrees and is converted to radians for the rotation; the default of 0
        /// leaves the label unrotated.
        /// </summary>
        double _degree = 0;
        public double _getDegree()
        {
            return _degree;
        }

        public void _setDegree(double value)
        {
            _degree = value;
        }

        public void _layout(IRender render, IRenderContext context)
        {
            IPoint location = _getLocation();
            var labelPosition = _axisView()._option().labels;
            // Hidden labels or an unset location produce no new shape.
            if (labelPosition == AxisPosition.None || location == null)
                return;

            string title = _title();
            IStyle style = _buildStyle();
            ISize size = _measureSize(render, title, style)._size;

            IMatrix matrix = _MatrixUtility._buildRotateMatrix(_Utility._degreeToRadian(_getDegree()), _getCenter());
            // The text box is raised by its own height so that its bottom edge sits at location.y;
            // for example, location (100, 50) with a label 12 high gives a box from y 38 to y 50.
            _shape = new _TextGraphicsShape(title, location.x, location.y - size.height, size.width, size.height, style, null, matrix);
        }

        IStyle _buildStyle()
        {
            // Starts from the default text style and then overlays the labelStyle from the axis
            // option.
            IStyle style = _StyleUtility._buildTextStyle(null);
            _OptionUtility._applyTextStyleOption(style, _axisView()._option().labelStyle);

            return style;
        }

        IRectangleViewMetricsResult _measureSize(IRender render, string title, IStyle style)
        {
            // Measuring is wrapped in beginTransform and restoreTransform so that the style
            // changes made here do not carry over into later drawing.
            render.beginTransform();
            _StyleUtility._applyAllStyle(render, style);
            _StyleUtility._clearAllStyle(render);
            ISize size = render.measureSingleLineString(title);
            render.restoreTransform();

            return new _RectangleViewMetricsResult(size);
        }

        protected override void _drawView(IRender render, IRenderContext context)
        {
            if (_shape == null)
                return;

            _shape._draw(render);
        }
    }
}
