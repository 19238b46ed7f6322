/*
 * Lays out and draws one axis label whose text is rotated about a center point. The caller sets
 * the location, center and degree before calling _layout. _layout measures the title with the
 * label style, builds a rotation matrix and stores a text shape. _drawView then draws that shape,
 * and draws nothing if no shape has been built.
 */
using GrapeCity.DataVisualization.Options;
using System;

namespace GrapeCity.DataVisualization.Chart
{
    public class _RadialParallelAxisLabelView : _ParallelAxisLabelView, IRadialParallelAxisLabelView
    {
        private ITextGraphicsShape _TextGraphicsShapeField;
        private IPoint _LocationField;
        private IPoint _CenterField;
        /// <summary>
        /// Rotation angle in degrees; _layout converts it to radians before building the matrix.
        /// </summary>
        private double _DegreeField;

        public _RadialParallelAxisLabelView(_AxisView axisView, string title, double tick)
            : base(axisView, title, tick)
        {
            _setDegree(0);
        }

        #region IRadialParallelAxisLableView
        public IPoint _getLocation()
        {
            return _LocationField;
        }
        public void _setLocation(IPoint value)
        {
            _LocationField = value;
        }

        public IPoint _getCenter()
        {
            return this._CenterField;
        }
        public void _setCenter(IPoint value)
        {
            this._CenterField = value;
        }

        public double _getDegree()
        {
            return this._DegreeField;
        }

        public void _setDegree(double value)
        {
            this._DegreeField = value;
        }

        #endregion

        #region ILableView
        public void _layout(IRender render, IRenderContext context)
        {
            IPoint location = _getLocation(); 
            var labelsPosition = _axisView()._option().labels;
            // No shape is built when labels are positioned at the center or no location has been
            // set; _drawView then draws only a shape left from an earlier layout, if any.
            if (labelsPosition != AxisPosition.Center && location != null)
            {
                String text = _title();
                IStyle textStyle = _getTextStyle();
                ISize size = _measureSingleLineString(render, text, textStyle)._size;
                IMatrix matrix = _MatrixUtility._buildRotateMatrix(_Utility._degreeToRadian(_getDegree()), _getCenter());
                // The box's y is location.y minus the measured height, so the text box ends at
                // location.y, and the matrix turns the whole box about the center.
                _TextGraphicsShapeField = new _TextGraphicsShape(text, location.x, location.y - size.height, size.width, size.height, textStyle, null, matrix);
            }
        }

        private IStyle _getTextStyle()
        {
            // Black and the default font size are the base, and any label style option on the axis
            // is applied over them.
            IStyle textstyle = _StyleUtility._buildStyle();
            textstyle.textFill = _Constants._DEFAULT_COLOR_BLACK;
            textstyle.fontSize = _Constants._DEFAULT_FONT_SIZE;
            _OptionUtility._applyTextStyleOption(textstyle, _axisView()._option().labelStyle);
            return textstyle;
        }

        private IRectangleViewMetricsResult _measureSingleLineString(IRender render, String line, IStyle textStyle)
        {
            // All styles are cleared and only the label style is applied before measuring, so the
            // size reflects that style alone; the transform is restored afterwards.
            render.beginTransform();
            _StyleUtility._clearAllStyle(render);
            _StyleUtility._applyAllStyle(render, textStyle);
            ISize size = render.measureSingleLineString(line);
            render.restoreTransform();
            return new _RectangleViewMetricsResult(size);
        }

        protected override void _drawView(IRender render, IRenderContext context)
        {
            if (_TextGraphicsShapeField == null)
            {
                return;
            }
            _TextGraphicsShapeField._draw(render);
        }
        #endregion
    }
}
