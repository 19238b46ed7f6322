/*
 * Base label view for one data point. It resolves text overflow and alignment by checking the
 * point's own text option, then this label's option, then the plot config, then the global config.
 * It builds its style by applying those same layers in the reverse order, so the most specific
 * layer wins. `_layout` runs the base layout, and when an angle is set it rotates the text about
 * its rectangle's center and moves the line's end to the edge of the rotated outline. The
 * resulting connecting line is cached and drawn before the text whenever a `connectingLineStyle`
 * is configured.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public abstract class _BaseDataPointLabelView<TPointView, TOption> : _BaseDataLabelView<TPointView, TOption>, IDataPointLabelView,IViewWithHitTest where TPointView : class, IPointView
		where TOption : class,IPlotConfigTextOption
	{
        /// <summary>
        /// Holds the same object passed to the base constructor, kept with its concrete
        /// `TPointView` type for the point-specific queries below.
        /// </summary>
        protected readonly TPointView _pointView;
		public _BaseDataPointLabelView(
			TPointView ownerView,
            IDataLabelContent content,
			TOption option
			) :base(ownerView,content,option)
		{
            _pointView = ownerView;
		}

        /// <summary>
        /// Falls back to 31 when the option leaves `maxWidth` null.
        /// </summary>
        public double maxWidth => __option.maxWidth ?? 31;

        protected override TextOverflow _textOverflow()
        {
            // The first non-null overflow wins, in order: point text option, this label's option,
            // plot config, global config.
            TextOverflow? textOverflow = this._pointView._getTextOption()?.textStyle?.overflow;
            if (textOverflow == null)
                textOverflow = this.__option.textStyle?.overflow;
            IPlotDefinition plotDefinition = this._pointView._getPlotDefinition();
            if (textOverflow == null)
                textOverflow = plotDefinition._plotConfigOption.textStyle?.overflow;
            if (textOverflow == null)
                textOverflow = plotDefinition._getDvConfigOption().textStyle?.overflow;
            // Clip is used when no layer sets an overflow.
            return textOverflow.HasValue ? textOverflow.Value : TextOverflow.Clip;
        }

        protected override HAlign? _textAlignment()
        {
            // Uses the same lookup order as `_textOverflow`, but yields null instead of a default
            // when no layer sets an alignment.
            HAlign? hAlign = this._pointView._getTextOption()?.textStyle?.alignment;
            if (hAlign == null)
                hAlign = this.__option.textStyle?.alignment;
            IPlotDefinition plotDefinition = this._pointView._getPlotDefinition();
            if (hAlign == null)
                hAlign = plotDefinition._plotConfigOption.textStyle?.alignment;
            if (hAlign == null)
                hAlign = plotDefinition._getDvConfigOption().textStyle?.alignment;
            if (!hAlign.HasValue)
                return new HAlign?();
            return hAlign;
        }

        protected override IStyle _createStyle()
        {
            // Starts from an empty style and layers text settings from general to specific, so
            // each later call overrides: default font, global, plot, this label's option, and
            // finally the point's text option.
            IStyle textStyle_overflow = (IStyle)_StyleUtility._buildStyle(new double?(), (string)null, new double?(), (string)null, new double?(), (string)null, new bool?());
            _StyleUtility._applyAllStyle(textStyle_overflow, this._getDefaultStyle());
            _OptionUtility._applyTextStyleOption(textStyle_overflow, _pointView._getPlotDefinition()?._getDvConfigOption().textStyle);
            _OptionUtility._applyTextStyleOption(textStyle_overflow, _pointView._getPlotDefinition()?._plotConfigOption.textStyle);
            _OptionUtility._applyTextStyleOption(textStyle_overflow, this.__option?.textStyle);
            _OptionUtility._applyTextStyleOption(textStyle_overflow, this._pointView._getTextOption()?.textStyle);
            // Fill is reset to none before the fill layers, so the label has no background unless
            // a style option supplies a fill.
            _StyleUtility._applyFill(textStyle_overflow, _CssColor._none());
            _OptionUtility._applyFillStyleFromStyleOption(textStyle_overflow, this._pointView._getPlotDefinition()?._getDvConfigOption().style);
            _OptionUtility._applyFillStyleFromStyleOption(textStyle_overflow, this._pointView._getPlotDefinition()?._getPlotAreaOption().style);
            _OptionUtility._applyFillStyleFromStyleOption(textStyle_overflow, _pointView._getTextOption()?.style);
            // Stroke starts from the default border style and the point color. Line styles then
            // come from the global, plot-area and this label's style options, not from the point's
            // text option.
            _StyleUtility._applyStyle(textStyle_overflow, _ViewUtility._defaultBorderStyle());
            _StyleUtility._applyStroke(textStyle_overflow, this._defaultStrokeColor());
            _OptionUtility._applyLineStyleFromStyleOption(textStyle_overflow, this._pointView._getPlotDefinition()?._getDvConfigOption().style);
            _OptionUtility._applyLineStyleFromStyleOption(textStyle_overflow, this._pointView._getPlotDefinition()?._getPlotAreaOption().style);
            _OptionUtility._applyLineStyleFromStyleOption(textStyle_overflow, this.__option?.style);
            return textStyle_overflow;
        }

        protected override IColor _defaultStrokeColor()
        {
            // Label borders and connecting lines default to the point's own color.
            return _pointView._getPointColor();
        }

        private IStyle __defaultStyle;
        private ILineGraphicsShape __connectingLine;
        /// <summary>
        /// Built on first use and cached, so an override of `_createDefaultStyle` runs at most once
        /// per instance.
        /// </summary>
        protected IStyle _getDefaultStyle()
        {
            if (this.__defaultStyle == null)
                this.__defaultStyle = this._createDefaultStyle();
            return this.__defaultStyle;
        }

        protected virtual IStyle _createDefaultStyle()
        {
            // Arial at 11pt with no font style set.
            return _StyleUtility._buildTextStyle("Arial", new FontStyle?(), "11pt");
        }
        /// <summary>
        /// Inside when the option's position is null.
        /// </summary>
        public TextPosition _position() => _EnumExtension._toNonNullEnum(this.__option.position, TextPosition.Inside);

        public LinePosition _linePosition()
        {
            // The option's `linePosition` is wrapped as nullable to fit `_toNonNullEnum`.
            return _EnumExtension._toNonNullEnum(new LinePosition?(this.__option.linePosition), LinePosition.Auto);
        }

        protected override void _drawView(IRender render, IRenderContext context)
        {
            // The line is drawn first so the text paints over it, and it is skipped entirely when
            // there is no text.
            if (__text != null)
                this._renderConnectingLine(render, context);
            base._drawView(render, context);
        }

        protected virtual void _renderConnectingLine(IRender render, IRenderContext context)
        {
            var connectingLineStyle = this.__option.connectingLineStyle;
            // Both the style and the cached line are required, and the line only exists once
            // `_layout` has found both endpoints.
            if (connectingLineStyle == null)
                return;
            if (this.__connectingLine == null)
                return;
            render.drawGroup("labelConnectingLine", null, null, new CallbackGroupContentDraw(this.__renderConnectingLine));
        }

        protected void _applyConnectingLineStyle(IRender render)
        {
            IStyleOption style1 = this.__option.connectingLineStyle;
            if (style1 == null)
                return;
            // Line settings come only from `connectingLineStyle`, and the point color fills in
            // when that option leaves `stroke` unset.
            IStyle style2 = _StyleUtility._buildStyle();
            _OptionUtility._applyLineStyleFromStyleOption(style2, style1);
            if (style2.stroke == null)
                style2.stroke = this._defaultStrokeColor();
            _StyleUtility._applyStyle(render, style2);
        }
        

        public IPointView _getPointView() => _pointView;

        public override void _layout(IRender render, IRectangle rectangle, IRenderContext context)
        {
            base._layout(render, rectangle, context);
            // Rotation is applied only when both endpoints exist and the option sets an angle.
            if(this._startPoint != null && this._endPoint != null)
            {
                var angle = this.__option.angle;
                if(angle != null)
                {
                    double angleInRadian = _Utility._degreeToRadian(angle.Value);
                    // The text is anchored at its rectangle's center before rotating, so the
                    // rotated outline turns about that center.
                    this._setTextLocation(this._textView()._getRectangle().center);
                    this._setTextAngle(angleInRadian);
                    var rectangleShape = this._rotatedRectangle();
                    var points = rectangleShape.points;
                    var center = rectangleShape.center;
                    IPoint intersectionOfSegment = null;
                    // Each edge of the rotated outline is tested, with the modulo wrapping the
                    // last point back to the first. For example, with 4 points the edge at index 3
                    // runs from `points[3]` to `points[0]`. The first edge crossed by the segment
                    // from the start point to the center becomes the new end point; if none is
                    // crossed, the end point becomes null.
                    long length = points.Count;
                    int index;
                    for (index = 0; index < length; ++index)
                    {
                        var next = (index + 1) % points.Count;
                        intersectionOfSegment  = _ShapeUtil.getSegmentsIntersection(points[index],points[next],this._startPoint,center);
                        if (intersectionOfSegment != null) break;
                    }
                    this._endPoint = intersectionOfSegment;
                }
            }
            // A line shape is built only when both endpoints are present after the optional
            // rotation step.
            if (this._startPoint != null && this._endPoint != null)
            {
                this.__connectingLine = new _LineGraphicsShape(
                    this._startPoint.x,
                    this._startPoint.y,
                    this._endPoint.x,
                    this._endPoint.y,
                    this._createConnectingLineStyle());
            }
        }

        private IStyle _createConnectingLineStyle()
        {
            var style = _StyleUtility._buildStyle();
            style.stroke = this._defaultStrokeColor();
            // Width starts at 0 and stroke at the point color, and anything set in
            // `connectingLineStyle` then overrides them.
            style.strokeWidth = new double?(0.0);
            _OptionUtility._applyLineStyleFromStyleOption(style, this.__option.connectingLineStyle);
            return style;
        }
        private void __renderConnectingLine(IRender render)
        {
            // Invoked through the `drawGroup` callback, which is only issued after
            // `_renderConnectingLine` has checked that the line exists.
            this.__connectingLine._draw(render);
        }
    }
}
