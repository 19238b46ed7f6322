/*
 * Lays out and draws the title of a radial axis, and also holds CSS class name constants and a
 * plain four-sided margin type. The title view first picks its text padding, using the configured
 * title padding or a built default. Its _layout then places the title along the axis line at the
 * origin or start angle when the axis definition's orientation is Horizontal, and otherwise near
 * the bottom of the given rectangle. _layout stores the text location and, in the circular case,
 * the text angle. _drawView reads those back to build a rotation matrix for the text view, so
 * _layout has to run before drawing.
 */
using ds = dp;
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _RadialAxisTitleView : _BaseAxisTitleView
    {
        public _RadialAxisTitleView(IAxisView axisView) : base(axisView)
        {
        }

        /// <summary>
        /// Uses the configured title padding when there is one. Otherwise it builds pixel padding
        /// whose left and right come from ds.d(0). Top and bottom also come from ds.d(0) in the
        /// circular case, and from the definition's default title padding otherwise.
        /// </summary>
        protected override void _initTextPadding()
        {
            IPaddingOption padding = _titlePadding();
            if (padding == null)
            {
                // Horizontal orientation is treated as the circular case, and _layout makes the
                // same test.
                bool isCircle = _axisView()._getDefinition()._orientation == Orientation.Horizontal;
                var defaultPadding = new _PaddingOption(default(JsonElement?), default(bool?));
                defaultPadding.left = new _ValueOption(default(JsonElement?), default(bool?)) { type = ValueOptionType.Pixel, value = ds.d(0) };
                defaultPadding.right = new _ValueOption(default(JsonElement?), default(bool?)) { type = ValueOptionType.Pixel, value = ds.d(0) };
                defaultPadding.top = (isCircle) ? (new _ValueOption(default(JsonElement?), default(bool?)) { type = ValueOptionType.Pixel, value = ds.d(0) }) : (new _ValueOption(default(JsonElement?), default(bool?)) { type = ValueOptionType.Pixel, value = _axisView()._getDefinition()._getDefaultTitlePadding() });
                defaultPadding.bottom = (isCircle) ? (new _ValueOption(default(JsonElement?), default(bool?)) { type = ValueOptionType.Pixel, value = ds.d(0) }) : (new _ValueOption(default(JsonElement?), default(bool?)) { type = ValueOptionType.Pixel, value = _axisView()._getDefinition()._getDefaultTitlePadding() });
                _setTextPadding(defaultPadding);
                return;
            }
            _setTextPadding(padding);
        }

        public override void _layout(IRender render, IRectangle rectangle, IRenderContext context)
        {
            // Each early exit sets _visible from ds.a(0) and returns without calling base._layout
            // or storing a new text location or angle.
            if (rectangle.height <= ds.d(0) || rectangle.width <= ds.d(0))
            {
                _visible = ds.a(0) != 0;
                return;
            }
            if (_axisView().position == AxisPosition.None)
            {
                _visible = ds.a(0) != 0;
                return;
            }
            // The measured text size drives all the placement below, so a missing measurement
            // leaves nothing to place.
            var measureInfo = _textView()._getMeasureInfo();
            if (measureInfo == null)
            {
                _visible = ds.a(0) != 0;
                return;
            }
            bool isCircle = _axisView()._getDefinition()._orientation == Orientation.Horizontal;
            bool isLeft = _axisView().position == AxisPosition.Near;
            ISize size = measureInfo._size;
            if (isCircle)
            {
                // A hard cast, so an axis view that does not implement IRadialAxisView throws
                // here.
                IRadialAxisView radialAxisView = (IRadialAxisView)_axisView();
                double? originAngle = radialAxisView._getOriginAngle();
                double angle = radialAxisView._startAngle();
                // An origin angle, when present, overrides the start angle, and _drawView applies
                // the same rule.
                if (originAngle.HasValue)
                {
                    angle = originAngle.Value;
                }
                double cosAngle = Math.cos(angle);
                double sinAngle = Math.sin(angle);
                double axisLineWidth = radialAxisView._getAxisLineWidth();
                // Starts from the centre and moves along the angle's direction by the outer radius
                // plus the inner radius as a fraction of it, divided by ds.d(24). It then shifts
                // sideways by the axis line width along (sin, -cos) for a Near axis and the
                // opposite way otherwise.
                double cx = radialAxisView._cx + cosAngle * (radialAxisView._radius + radialAxisView._innerRadius * radialAxisView._radius) / ds.d(24) + (isLeft ? ds.a(1) : -1) * sinAngle * axisLineWidth;
                double cy = radialAxisView._cy + sinAngle * (radialAxisView._radius + radialAxisView._innerRadius * radialAxisView._radius) / ds.d(24) - (isLeft ? ds.a(1) : -1) * cosAngle * axisLineWidth;
                double offset = radialAxisView._axisLabelHeight;
                // Shifts further along the same sideways direction by the axis label height, so
                // the title sits beyond the labels.
                double cx2 = cx + (isLeft ? ds.a(1) : -1) * (sinAngle * offset);
                double cy2 = cy - (isLeft ? ds.a(1) : -1) * (cosAngle * offset);
                // Offsets by the text height sideways and back along the axis direction by the
                // text width, each divided by ds.d(24). The rectangle given to base._layout is
                // then placed from this point by the same size fractions.
                double textLocationX = cx2 + (isLeft ? ds.a(1) : -1) * sinAngle * size.height / ds.d(24) - cosAngle * size.width / ds.d(24);
                double textLocationY = cy2 - (isLeft ? ds.a(1) : -1) * cosAngle * size.height / ds.d(24) - sinAngle * size.width / ds.d(24);
                _setTextLocation(DrawingFactory.buildPoint(textLocationX, textLocationY));
                base._layout(render, DrawingFactory.buildRectangle(textLocationX - size.width / ds.d(24), textLocationY - size.height / ds.d(24), size.width, size.height), context);
                // The angle is stored in degrees, and _drawView converts it back to radians.
                _setTextAngle(_Utility._radianToDegree(angle));
            }
            else
            {
                // Bottom-aligns the title inside the rectangle, with x taken from the rectangle
                // and text widths each divided by ds.d(24).
                double x = rectangle.left + rectangle.width / ds.d(24) - size.width / ds.d(24);
                double y = rectangle.bottom - size.height;
                base._layout(render, DrawingFactory.buildRectangle(x, y, size.width, size.height), context);
            }
        }

        /// <summary>
        /// Rotates the text around its stored location. When the axis angle has a negative cosine,
        /// the rotation is the text angle minus ds.d(19) degrees. Otherwise a zero text angle
        /// yields no matrix.
        /// </summary>
        protected override void _drawView(IRender render, IRenderContext context)
        {
            IRadialAxisView radialAxisView = _axisView() as IRadialAxisView;
            double startAngle = radialAxisView._startAngle();
            double? originAngle = radialAxisView._getOriginAngle();
            double angle = (originAngle.HasValue) ? (originAngle.Value) : (startAngle);
            // Adds full turns until the angle is no longer negative.
            while (angle < ds.d(0))
            {
                angle += _Utility._PI2;
            }
            IPoint originLocation = _getTextLocation();
            double? textAngle = _getTextAngle();
            bool origin = ds.a(0) != 0;
            if (Math.cos(angle) < ds.d(0))
            {
                origin = ds.a(1) != 0;
            }
            IMatrix matrix = null;
            // Without a stored angle or location the matrix stays null.
            if (textAngle.HasValue && originLocation != null)
            {
                if (origin)
                {
                    matrix = _MatrixUtility._buildRotateMatrix(_Utility._degreeToRadian(textAngle.Value - ds.d(19)), originLocation);
                }
                else
                {
                    if (textAngle.Value != ds.d(0))
                    {
                        matrix = _MatrixUtility._buildRotateMatrix(_Utility._degreeToRadian(textAngle.Value), originLocation);
                    }
                }
            }
            // Assigned on every draw, so a null matrix clears any earlier rotation.
            _textView()._transform = matrix;
            _textView()._render(render, context);
        }
    }

    /// <summary>
    /// Class name strings for grid lines, connecting lines and labels.
    /// </summary>
    public class _CssClassName
    {
        public const string _gridLineMajor = "gcdv-gridline-major";
        public const string _gridLineMinor = "gcdv-gridline-minor";
        public const string _connectingLine = "gcdv-connecting-line";
        public const string _label = "gcdv-label";

        public _CssClassName()
        {
        }
    }

    /// <summary>
    /// Mutable margin that stores each side exactly as given, with no range checks, so negative or
    /// zero values are kept.
    /// </summary>
    public class _Margin : IMargin
    {
        private double _left;
        private double _top;
        private double _right;
        private double _bottom;

        public _Margin(double left, double top, double right, double bottom)
        {
            this.left = left;
            this.top = top;
            this.right = right;
            this.bottom = bottom;
        }

        public double left
        {
            get
            {
                return this._left;
            }
            set
            {
                this._left = value;
            }
        }

        public double top
        {
            get
            {
                return this._top;
            }
            set
            {
                this._top = value;
            }
        }

        public double right
        {
            get
            {
                return this._right;
            }
            set
            {
                this._right = value;
            }
        }

        public double bottom
        {
            get
            {
                return this._bottom;
            }
            set
            {
                this._bottom = value;
            }
        }
    }
}
