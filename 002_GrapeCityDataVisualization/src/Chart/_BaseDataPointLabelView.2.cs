/*
 * Draws the data label for a single plot point and builds its style and text settings. Overflow
 * and alignment are looked up in this order: the point's text option, the label option, the plot
 * config, then the data visualization config. The style is built up in layers over a cached
 * default. `_layout` can rotate the text and trims the connecting line so it ends at the edge of
 * the rotated text box. `_drawView` then draws that line beneath the text.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseDataPointLabelView<TPointView> : _BaseDataLabelView<TPointView, IPlotConfigTextOption>, IDataPointLabelView
        where TPointView : IPointView
    {
        private IStyle _defaultStyle;
        private ILineGraphicsShape _connectingLine;

        protected readonly TPointView _pointView;
        public _BaseDataPointLabelView(TPointView ownerView, IDataLabelContent content, IPlotConfigTextOption option) : base(ownerView, content, option)
        {
            _pointView = ownerView;
        }

        /// <summary>
        /// A missing maxWidth becomes positive infinity, so the width is unbounded unless one is
        /// set.
        /// </summary>
        public double maxWidth
        {
            get
            {
                var maxWidth = __option.maxWidth;
                return maxWidth == null ? double.PositiveInfinity : (double)maxWidth;

            }
        }

        /// <summary>
        /// Uses the first overflow found in the lookup order and falls back to Clip.
        /// </summary>
        protected override TextOverflow _textOverflow()
        {
            var textStyle = _pointView._getTextOption().textStyle;
            TextOverflow? overflow = textStyle == null ? default(TextOverflow?) : textStyle.overflow;
            if (overflow == null)
            {
                if (__option.textStyle != null)
                {
                    overflow = __option.textStyle.overflow;
                }
            }

            var plotDefinition = _pointView._getPlotView()._getDefinition();

            if (overflow == null)
            {
                if (plotDefinition._plotConfigOption.textStyle != null)
                {
                    overflow = plotDefinition._plotConfigOption.textStyle.overflow;
                }
            }

            if (overflow == null)
            {
                if (plotDefinition._getDvConfigOption().textStyle != null)
                {
                    overflow = plotDefinition._getDvConfigOption().textStyle.overflow;
                }
            }

            return overflow._toNonNullEnum(TextOverflow.Clip);
        }

        /// <summary>
        /// Uses the same lookup order as overflow but has no fallback, so it returns null when no
        /// level sets an alignment.
        /// </summary>
        protected override HAlign? _textAlignment()
        {
            var textStyle = _pointView._getTextOption().textStyle;
            HAlign? align = textStyle == null ? default(HAlign?) : textStyle.alignment;
            if (align == null)
            {
                if (__option.textStyle != null)
                {
                    align = __option.textStyle.alignment;
                }
            }

            var plotDefinition = _pointView._getPlotView()._getDefinition();

            if (align == null)
            {
                if (plotDefinition._plotConfigOption.textStyle != null)
                {
                    align = plotDefinition._plotConfigOption.textStyle.alignment;
                }
            }

            if (align == null)
            {
                if (plotDefinition._getDvConfigOption().textStyle != null)
                {
                    align = plotDefinition._getDvConfigOption().textStyle.alignment;
                }
            }
            return align;

        }

        /// <summary>
        /// Layers applied in order: the default style, then text styles from the data visualization
        /// config, the plot config, the label option and the point's text option. The fill is then
        /// reset to none and taken from the config, plot area and point styles. Next come the
        /// default border, a stroke in the point color, and line styles from the config, the plot
        /// area and the label option.
        /// </summary>
        protected override IStyle _createStyle()
        {
            var style = _StyleUtility._buildStyle(null, null, null, null, null, null, null);
            _StyleUtility._applyAllStyle(style, _getDefaultStyle());

            _OptionUtility._applyTextStyleOption(style, _pointView._getPlotView()._getDefinition()._getDvConfigOption().textStyle);
            _OptionUtility._applyTextStyleOption(style, _pointView._getPlotView()._getDefinition()._plotConfigOption.textStyle);

            _OptionUtility._applyTextStyleOption(style, __option.textStyle);
            _OptionUtility._applyTextStyleOption(style, _pointView._getTextOption().textStyle);

            _StyleUtility._applyFill(style, _CssColor._none());

            _OptionUtility._applyFillStyleFromStyleOption(style, _pointView._getPlotView()._getDefinition()._getDvConfigOption().style);
            _OptionUtility._applyFillStyleFromStyleOption(style, _pointView._getPlotView()._getDefinition()._getPlotAreaOption().style);
            _OptionUtility._applyFillStyleFromStyleOption(style, _pointView._getTextOption().style);

            _StyleUtility._applyStyle(style, _ViewUtility._defaultBorderStyle());

            _StyleUtility._applyStroke(style, _defaultStrokeColor());

            _OptionUtility._applyLineStyleFromStyleOption(style, _pointView._getPlotView()._getDefinition()._getDvConfigOption().style);
            _OptionUtility._applyLineStyleFromStyleOption(style, _pointView._getPlotView()._getDefinition()._getPlotAreaOption().style);
            _OptionUtility._applyLineStyleFromStyleOption(style, __option.style);
            return style;
        }

        protected override IColor _defaultStrokeColor()
        {
            var pointView = _pointView;
            return pointView._getPointColor();
        }

        /// <summary>
        /// Built once and reused by every later style build for this label.
        /// </summary>
        protected IStyle _getDefaultStyle()
        {
            if (_defaultStyle == null)
            {
                _defaultStyle = _createDefaultStyle();
            }
            return _defaultStyle;
        }

        /// <summary>
        /// Base text of 14px in dark gray; the option layers in `_createStyle` can override it.
        /// </summary>
        protected virtual IStyle _createDefaultStyle()
        {
            var style = _StyleUtility._buildStyle(null, null, null, null, null, null, null);
            style.fontSize = "14px";
            style.textFill = "#323232";
            return style;
        }

        /// <summary>
        /// Returns Inside when no position is set.
        /// </summary>
        public TextPosition _position()
        {
            return __option.position._toNonNullEnum(TextPosition.Inside);
        }

        /// <summary>
        /// Returns Auto when no line position is set.
        /// </summary>
        public LinePosition _linePosition()
        {
            return _EnumExtension._toNonNullEnum<LinePosition>(__option.linePosition, LinePosition.Auto);
        }

        /// <summary>
        /// The connecting line is drawn first, so the text is painted over it, and only when there
        /// is text.
        /// </summary>
        protected override void _drawView(IRender render, IRenderContext context)
        {
            if (__text != null)
            {
                _renderConnectingLine(render, context);
            }

            base._drawView(render, context);
        }

        /// <summary>
        /// Draws only when a connecting line style is set and `_layout` has built a line.
        /// </summary>
        protected virtual void _renderConnectingLine(IRender render, IRenderContext context)
        {
            if (__option.connectingLineStyle == null || _connectingLine == null)
            {
                return;
            }

            render.drawGroup(null, null, null, (r) => { _connectingLine._draw(r); });
        }

        /// <summary>
        /// Changes the render's style only when a connecting line style is set, and uses the point
        /// color when that style has no stroke.
        /// </summary>
        protected void _applyConnectingLineStyle(IRender render)
        {
            var connectingLineStyle = __option.connectingLineStyle;
            if (connectingLineStyle != null)
            {
                var style = _StyleUtility._buildStyle(null, null, null, null, null, null, null);
                _OptionUtility._applyLineStyleFromStyleOption(style, connectingLineStyle);
                if (style.stroke == null)
                {
                    style.stroke = _defaultStrokeColor();
                }

                _StyleUtility._applyStyle(render, style);
            }
        }

        /// <summary>
        /// Defaults to a stroke of width 1 in the point color; the connecting line style then
        /// overrides these values.
        /// </summary>
        private IStyle _createLineStyle()
        {
            var style = _StyleUtility._buildStyle(null, null, null, null, null, null, null);
            style.stroke = _defaultStrokeColor();
            style.strokeWidth = 1;
            _OptionUtility._applyLineStyleFromStyleOption(style, __option.connectingLineStyle);
            return style;
        }

        public IPointView _getPointView()
        {
            return _pointView;
        }

        /// <summary>
        /// With an angle set, the degrees are turned into radians, for example 90 becomes π/2, and
        /// the text is rotated about its rectangle's center. The end point is then moved to the
        /// place where the segment from the start point to that center crosses an edge of the
        /// rotated box.
        /// </summary>
        public override void _layout(IRender render, IRectangle rectangle, IRenderContext context)
        {
            base._layout(render, rectangle, context);

            if (_startPoint != null && _endPoint != null)
            {
                var angle = __option.angle;
                if (angle != null)
                {
                    angle = _Utility._degreeToRadian(angle.Value);
                    _setTextAngle(angle);
                    _setTextLocation(_textView()._getRectangle().center);

                    var rotatedRect = _rotatedRectangle();
                    List<IPoint> points = rotatedRect.points;
                    IPoint center = rotatedRect.center;

                    IPoint intersection = null;
                    // Edge i runs from corner i to corner (i + 1) mod count, so with four corners
                    // the last edge goes from corner 3 back to corner 0. The loop stops at the
                    // first crossing found.
                    for (var i = 0; i < points.Count; i += 1)
                    {
                        var j = (i + 1) % points.Count;
                        intersection = _ShapeUtil.getSegmentsIntersection
                        (
                             points.@get(i)
                            , points.@get(j)
                            , _startPoint
                            , center
                        );

                        if (intersection != null)
                        {
                            break;
                        }
                    }
                    // When no edge is crossed this becomes null, and no new connecting line is
                    // built below.
                    _endPoint = intersection;
                }
            }

            // The line is built only when both ends are known, using the style from
            // `_createLineStyle`.
            if (_startPoint != null && _endPoint != null)
            {
                _connectingLine = new _LineGraphicsShape(
                  (double)_startPoint.x,
                  (double)_startPoint.y,
                  (double)_endPoint.x,
                  (double)_endPoint.y,
                  _createLineStyle()
                );
            }
        }
    }
}
