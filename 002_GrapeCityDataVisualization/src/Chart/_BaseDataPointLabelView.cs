/*
 * Abstract base for a label tied to a single point view. Its overflow and alignment settings fall
 * back from the point's text option to this label's option, then the plot config, then the dv
 * config. Its style is built by layering defaults and options. After base layout, when start and
 * end points exist and an angle is set, _layout rotates the text and moves the end point onto the
 * edge of the rotated text box. It then builds the connecting line, which _drawView paints before
 * the text.
 */
namespace GrapeCity.DataVisualization.Chart
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using GrapeCity.DataVisualization.String;
	using GrapeCity.DataVisualization.TypeScript;
	using GrapeCity.DataVisualization.Options;



	public abstract class _BaseDataPointLabelView<TPointView, TOption> : _BaseDataLabelView<TPointView, TOption>, IDataPointLabelView
		where TPointView : class, IPointView
		where TOption : class, IPlotConfigTextOption
	{
		/// <summary>
		/// Built once by _getDefaultStyle and reused by every later _createStyle call.
		/// </summary>
		private IStyle _defaultStyle;
		/// <summary>
		/// Set only in _layout, when both a start point and an end point exist; while it is null,
		/// _renderConnectingLine draws nothing.
		/// </summary>
		private ILineGraphicsShape _connectingLine;
	

		protected readonly TPointView _pointView;


		public _BaseDataPointLabelView(TPointView ownerView, IDataLabelContent content, TOption option)
			: base(ownerView, content, option)
		{
			this._pointView = ownerView;
		}
		/// <summary>
		/// Falls back to 30 when the option gives no maxWidth.
		/// </summary>
		public double maxWidth { 
			get {
				var width = this.__option.maxWidth;
				if (width == null) return 30;
				return width.Value;
			}
		}
		/// <summary>
		/// Checks the point's text option, this label's option, the plot config and then the dv
		/// config, keeping the first overflow that is set; if all are null, the result is Clip.
		/// </summary>
		protected override TextOverflow _textOverflow()
		{
			var overflow = this._pointView._getTextOption().textStyle == null ? (TextOverflow?) null : this._pointView._getTextOption().textStyle.overflow;
			if (overflow == null) {
				if (this.__option.textStyle != null) overflow = this.__option.textStyle.overflow;
			}
			var plotDefinition = this._pointView._getPlotDefinition();
			if (overflow == null) {
				if (plotDefinition._plotConfigOption.textStyle != null) overflow = plotDefinition._plotConfigOption.textStyle.overflow;
			}
			if (overflow == null) {
				if (plotDefinition._getDvConfigOption().textStyle != null) overflow = plotDefinition._getDvConfigOption().textStyle.overflow;
			}
			return _EnumExtension._toNonNullEnum(overflow, TextOverflow.Clip);
		}
		/// <summary>
		/// Uses the same lookup chain as _textAlignment's overflow twin but has no default, so it
		/// returns null when no level sets an alignment.
		/// </summary>
		protected override HAlign? _textAlignment()
		{
			var alignment = this._pointView._getTextOption().textStyle == null ? (HAlign?) null : this._pointView._getTextOption().textStyle.alignment;
			if (alignment == null) {
				if (this.__option.textStyle != null) alignment = this.__option.textStyle.alignment;
			}
			var plotDefinition = this._pointView._getPlotDefinition();
			if (alignment == null) {
				if (plotDefinition._plotConfigOption.textStyle != null) alignment = plotDefinition._plotConfigOption.textStyle.alignment;
			}
			if (alignment == null) {
				if (plotDefinition._getDvConfigOption().textStyle != null) alignment = plotDefinition._getDvConfigOption().textStyle.alignment;
			}
			return alignment;
		}
		/// <summary>
		/// Layers text styles from the broadest to the narrowest: dv config, plot config, label
		/// option, then point text option. It then resets the fill to none and applies fills from
		/// the dv, plot area and point text styles. Next come the default border, a stroke in the
		/// point's color, and line styles from the dv, plot area and label option styles, so later
		/// settings override earlier ones.
		/// </summary>
		protected override IStyle _createStyle()
		{
			var style = _StyleUtility._buildStyle(null, null, null, null, null, null, null);
			_StyleUtility._applyAllStyle(style, this._getDefaultStyle());
			_OptionUtility._applyTextStyleOption(style, this._pointView._getPlotDefinition()._getDvConfigOption().textStyle);
			_OptionUtility._applyTextStyleOption(style, this._pointView._getPlotDefinition()._plotConfigOption.textStyle);
			_OptionUtility._applyTextStyleOption(style, this.__option.textStyle);
			_OptionUtility._applyTextStyleOption(style, this._pointView._getTextOption().textStyle);
			_StyleUtility._applyFill(style, _CssColor._none());
			_OptionUtility._applyFillStyleFromStyleOption(style, this._pointView._getPlotDefinition()._getDvConfigOption().style);
			_OptionUtility._applyFillStyleFromStyleOption(style, this._pointView._getPlotDefinition()._getPlotAreaOption().style);
			_OptionUtility._applyFillStyleFromStyleOption(style, this._pointView._getTextOption().style);
			_StyleUtility._applyStyle(style, _ViewUtility._defaultBorderStyle());
			_StyleUtility._applyStroke(style, this._defaultStrokeColor());
			_OptionUtility._applyLineStyleFromStyleOption(style, this._pointView._getPlotDefinition()._getDvConfigOption().style);
			_OptionUtility._applyLineStyleFromStyleOption(style, this._pointView._getPlotDefinition()._getPlotAreaOption().style);
			_OptionUtility._applyLineStyleFromStyleOption(style, this.__option.style);
			return style;
		}
		protected override IColor _defaultStrokeColor()
		{
			return this._pointView._getPointColor();
		}
		protected IStyle _getDefaultStyle()
		{
			if (this._defaultStyle == null) {
				this._defaultStyle = this._createDefaultStyle();
			}
			return this._defaultStyle;
		}
		/// <summary>
		/// Subclasses can override this to supply a different default text style.
		/// </summary>
		protected virtual IStyle _createDefaultStyle()
		{
			return _StyleUtility._buildTextStyle(null, null, dq.j("Cqe2I", 63135), dq.j("SUKTl5", 61162));
		}
		/// <summary>
		/// Inside when the option sets no position.
		/// </summary>
		public TextPosition _position()
		{
			return _EnumExtension._toNonNullEnum(this.__option.position, TextPosition.Inside);
		}
		/// <summary>
		/// Auto is the fallback when no line position is given.
		/// </summary>
		public LinePosition _linePosition()
		{
			return _EnumExtension._toNonNullEnum(new LinePosition?(this.__option.linePosition), LinePosition.Auto);
		}
		/// <summary>
		/// The connecting line is drawn first, and only when there is text, so the text drawn by
		/// the base class sits over the line.
		/// </summary>
		protected override void _drawView(IRender render, IRenderContext context)
		{
			if (this.__text != null) this._renderConnectingLine(render, context);
			base._drawView(render, context);
		}
		/// <summary>
		/// Draws nothing unless a connecting line style is set and _layout has built the line.
		/// </summary>
		protected virtual void _renderConnectingLine(IRender render, IRenderContext context)
		{
			if (this.__option.connectingLineStyle == null || this._connectingLine == null) return;
			render.drawGroup(dq.j("GPuHaW", 63071), null, null, new CallbackGroupContentDraw(groupRender => {
				this._connectingLine._draw(groupRender);
			}));
		}
		/// <summary>
		/// Changes the render only when a connecting line style is set; a style without a stroke
		/// takes the point's color.
		/// </summary>
		protected void _applyConnectingLineStyle(IRender render)
		{
			IStyle style = null;
			var lineStyleOption = this.__option.connectingLineStyle;
			if (lineStyleOption != null) {
				style = _StyleUtility._buildStyle(null, null, null, null, null, null, null);
				_OptionUtility._applyLineStyleFromStyleOption(style, lineStyleOption);
				if (style.stroke == null) style.stroke = this._defaultStrokeColor();
				_StyleUtility._applyStyle(render, style);
			}
		}
		public IPointView _getPointView()
		{
			return this._pointView;
		}
		/// <summary>
		/// When an angle is set, the base layout's end point is replaced: the text is rotated about
		/// its rectangle's center, and the end point becomes the point where the segment from the
		/// start point to the rotated center crosses the box's edge.
		/// </summary>
		public override void _layout(IRender render, IRectangle rectangle, IRenderContext context)
		{
			base._layout(render, rectangle, context);
			if (this._startPoint != null) {
				if (this._endPoint != null) {
					double? angle = this.__option.angle;
					if (angle != null) {
						// The option's angle is given in degrees and is converted to radians
						// before the text is rotated.
						angle = _Utility._degreeToRadian(angle.Value);
						this._setTextAngle(angle);
						this._setTextLocation(this._textView()._getRectangle().center);
						IPoint intersection = null;
						List<IPoint> points = null;
						IPoint center = null;
						{
							_RectangleShape rotated = this._rotatedRectangle();
							points = rotated.points;
							center = rotated.center;
							// Each edge joins a corner to the next one, wrapping around; with four
							// corners, i = 3 pairs with 0. The first crossing found ends the
							// search, and if no edge crosses, the end point becomes null and no
							// line is built.
							for (int i = 0; i < points.Count; i++) {
								int next = (i + 1) % (points.Count);
								intersection = _ShapeUtil.getSegmentsIntersection(points[i], points[next], this._startPoint, center);
								if (intersection != null) break;
							}
							this._endPoint = intersection;
						}
					}
				}
			}
			// Checked again because the angle step above may have set the end point to null.
			if (this._startPoint != null) {
				if (this._endPoint != null) {
					this._connectingLine = new _LineGraphicsShape(this._startPoint.x, this._startPoint.y, this._endPoint.x, this._endPoint.y, this._createLineStyleForConnectingLine(), null, null);
				}
			}
		}
		/// <summary>
		/// Defaults to the point's color with width 0 until the connecting line style option
		/// overrides them.
		/// </summary>
		private IStyle _createLineStyleForConnectingLine()
		{
			var style = _StyleUtility._buildStyle(null, null, null, null, null, null, null);
			style.stroke = this._defaultStrokeColor();
			style.strokeWidth = new double? (0);
			_OptionUtility._applyLineStyleFromStyleOption(style, this.__option.connectingLineStyle);
			return style;
		}
	}
}
