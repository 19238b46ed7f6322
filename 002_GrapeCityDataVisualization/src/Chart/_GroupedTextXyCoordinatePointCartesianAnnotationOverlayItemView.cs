/*
 * Implements a text annotation item that places itself by attaching to a host text item view
 * instead of by its own coordinate value. Binding goes through the host's attachment manager, and
 * the host's parent view is adopted only when the attach succeeds. The annotation is a
 * _RectangleBoxTextSymbolAnnotation built from the overlay's ITextGroupOverlayOption. Its text is
 * resolved either as an Excel-style expression or as bound values of the parent view, and
 * conditional rules may override its symbol. Styles are layered from a cached group style, fixed
 * text defaults, the internal style model, the option's text style and the item's own textStyle.
 * The layout helper fits the text box between an inner and an outer rotated rectangle.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public abstract class _GroupedTextXyCoordinatePointCartesianAnnotationOverlayItemView : GrapeCity.DataVisualization.Chart._XyCoordinateValueCartesianAnnotationOverlayItemView, GrapeCity.DataVisualization.Chart.IGroupedTextXyCoordinateValueCartesianAnnotationOverlayItemView
	{
		/// <summary>
		/// The item this one groups with. When it is null, every bind attempt returns false and the
		/// item attaches nowhere.
		/// </summary>
		private readonly GrapeCity.DataVisualization.Chart.ITextXyCoordinateValueCartesianAnnotationOverlayItemView _hostItemView = default(GrapeCity.DataVisualization.Chart.ITextXyCoordinateValueCartesianAnnotationOverlayItemView);
		public _GroupedTextXyCoordinatePointCartesianAnnotationOverlayItemView(GrapeCity.DataVisualization.Chart.IAnnotationCartesianOverlayView overlayView, GrapeCity.DataVisualization.Chart.ICartesianOverlayGroupView overlayGroupView, GrapeCity.DataVisualization.Chart.ITextXyCoordinateValueCartesianAnnotationOverlayItemView hostItemView) : base(overlayView, overlayGroupView)
		{
			this._hostItemView = hostItemView;
		}

		/// <summary>
		/// Reads and writes the annotation's symbol directly. This requires the annotation to be a
		/// _RectangleBoxTextSymbolAnnotation, because the helper's "as" cast gives null for any
		/// other type.
		/// </summary>
		public GrapeCity.DataVisualization.Options.ITextPlotTextSymbolOption symbol
		{
			get
			{
				return this._rectangleBoxTextSymbolAnnotation().symbol;
			}
			set
			{
				this._rectangleBoxTextSymbolAnnotation().symbol = value;
			}
		}

		public string text
		{
			get
			{
				// Passes the option's text to _innerProperty under the name "text", then turns the
				// result into a string or null. The value is read anew on each access.
				return _AnyTypeUtility._toStringOrNull(this._innerProperty("text", this._option().text, true));
			}
		}

		/// <summary>
		/// Stays null until textStyle is read. _customizeAnnotationStyle reads this field and not
		/// the property, so styling alone never creates it.
		/// </summary>
		private GrapeCity.DataVisualization.Options.ITextStyleOption __textStyle = default(GrapeCity.DataVisualization.Options.ITextStyleOption);

		public GrapeCity.DataVisualization.Options.ITextStyleOption textStyle
		{
			get
			{
				if (this.__textStyle == null)
				{
					this.__textStyle = new GrapeCity.DataVisualization.Options._TextStyleOption();
				}
				return this.__textStyle;
			}
		}

		/// <summary>
		/// Uses an "as" cast, so it yields null when the annotation is of another type.
		/// </summary>
		public GrapeCity.DataVisualization.Chart._RectangleBoxTextSymbolAnnotation _rectangleBoxTextSymbolAnnotation()
		{
			return this._annotation as GrapeCity.DataVisualization.Chart._RectangleBoxTextSymbolAnnotation;
		}

		/// <summary>
		/// Also uses an "as" cast, so it yields null when the definition's option is not a text
		/// group option.
		/// </summary>
		public GrapeCity.DataVisualization.Options.ITextGroupOverlayOption _option()
		{
			return this._getAnnotationOverlayView()._getAnnotationOverlayDefinition()._getAnnotationOverlayOption() as GrapeCity.DataVisualization.Options.ITextGroupOverlayOption;
		}

		/// <summary>
		/// Attaches this item to the host's attachment manager under the "overlay" key and reports
		/// whether that worked. The parent view is copied from the host only on success, so the
		/// text binding in _customizeAnnotation resolves against the host's parent.
		/// </summary>
		private bool __bindAttachmentManager()
		{
			if (this._hostItemView != null)
			{
				var attachmentManager = this._hostItemView._hostAttachmentManager();
				var ifput = this._bindAttachmentManager(attachmentManager, "overlay");
				if (ifput)
				{
					this.___parentView = this._hostItemView._getParentView();
				}
				return ifput;
			}
			return false;
		}

		/// <summary>
		/// The coordinate value is ignored, because the position comes from the host item and not
		/// from the value.
		/// </summary>
		public override void _bindCoordinateValue(GrapeCity.DataVisualization.Chart.ICoordinateValue coordinateValue)
		{
			this.__bindAttachmentManager();
		}

		public override void _bindPointView(GrapeCity.DataVisualization.Chart.ICartesianPointView pointView)
		{
			// This item is added to the point view's overlay item list only after a successful
			// attach, so a failed bind leaves the point view unchanged.
			if (this.__bindAttachmentManager())
			{
				GrapeCity.DataVisualization.TypeScript.ArrayExtension.push(pointView._overlayItemViews(),this);
			}
		}

		protected override GrapeCity.DataVisualization.Chart.IAnnotation _createAnnotation()
		{
			var textStyleOption = this._option().textStyle;
			// Overflow and alignment come from the option's textStyle and are each null when no
			// textStyle is set. The first two constructor arguments are passed as null.
			var textSymbolAnnotation1 = new GrapeCity.DataVisualization.Chart._RectangleBoxTextSymbolAnnotation(null, null, this._option().position, this._option().placement, textStyleOption == null ? default(GrapeCity.DataVisualization.Options.TextOverflow?) : textStyleOption.overflow, textStyleOption == null ? default(GrapeCity.DataVisualization.Options.HAlign?) : textStyleOption.alignment);
			{
				textSymbolAnnotation1.rotate = this._option().angle;
				textSymbolAnnotation1.symbol = this._option().symbol;
				textSymbolAnnotation1.fixedWidth = this._option().width;
			}
			return textSymbolAnnotation1;
		}

		public override void initialize()
		{
			base.initialize();
			// Sets the symbol from the option again once base initialization has finished.
			this._rectangleBoxTextSymbolAnnotation().symbol = this._option().symbol;
		}

		protected override void _customizeAnnotation(GrapeCity.DataVisualization.Chart.IAnnotation annotation)
		{
			var textBoxAnnotation = annotation as GrapeCity.DataVisualization.Chart._RectangleBoxTextSymbolAnnotation;
			var text = this.text;
			// Excel-style expressions are parsed and applied, and the method returns early so that
			// bound-value parsing does not run on them.
			if (GrapeCity.DataVisualization.Chart._OverlayExpression._isExcelExpression(text))
			{
				textBoxAnnotation._text(this._parseExcelExpression(text));
				return;
			}
			// Other text has its bound values resolved against the parent view, which is the
			// host's parent after a successful attach.
			textBoxAnnotation._text(GrapeCity.DataVisualization.Chart.AnnotationLib._parseTextBoundValues(this._getParentView(), text));
		}

		public override void _runConditionalFormatRules()
		{
			base._runConditionalFormatRules();
			var rectangleBoxTextSymbolAnnotation = this._rectangleBoxTextSymbolAnnotation();
			if (this._proxy() != null)
			{
				// Runs after the base rules. A "symbol" rule result overrides the annotation's
				// symbol, and a null value clears it. A null result, or no proxy at all, leaves
				// the current symbol as it is. A non-null value must be an
				// ITextPlotTextSymbolOption, or the cast throws.
				var result = this._proxy().get("symbol", true);
				if (result != null)
				{
					if (result.value == null)
					{
						rectangleBoxTextSymbolAnnotation.symbol = null;
					}
					else
					{
						rectangleBoxTextSymbolAnnotation.symbol = (GrapeCity.DataVisualization.Options.ITextPlotTextSymbolOption) result.value;
					}
				}
			}
		}

		protected override void _beforeAnnotationLayout()
		{
			var rectangle = this._owner._getPlotView()._rectangle();
			// Limits the text box width to the plot rectangle's current width before each layout.
			this._rectangleBoxTextSymbolAnnotation().maxWidth = rectangle.width;
		}

		/// <summary>
		/// Built once per item on first use. Later changes to the option's style are not picked up
		/// into this cache.
		/// </summary>
		private GrapeCity.DataVisualization.Chart.IStyle __internalCacheStyle = default(GrapeCity.DataVisualization.Chart.IStyle);

		private GrapeCity.DataVisualization.Chart.IStyle __prepareGroupOption()
		{
			if (this.__internalCacheStyle == null)
			{
				// Fixed default values are built first, and the option's style is then applied
				// over them.
				this.__internalCacheStyle = GrapeCity.DataVisualization.Chart._StyleUtility._buildStyle(null, "#333", null, "#666", 2, null, null);
				GrapeCity.DataVisualization.Chart._OptionUtility._applyStyleOption(this.__internalCacheStyle, this._option().style);
			}
			return this.__internalCacheStyle;
		}

		protected override void _customizeAnnotationStyle(GrapeCity.DataVisualization.Chart.IAnnotation annotation)
		{
			// Works on a clone so the cached group style is not changed. The sources are applied
			// in this order: the group style, a fixed text fill and font size, the internal style
			// model, the option's textStyle, and last the item's own textStyle.
			var annotationStyle = GrapeCity.DataVisualization.Chart._StyleCloneMaker._styleCloneMaker._cloneOf(this.__prepareGroupOption());
			annotationStyle.textFill = "#000000";
			annotationStyle.fontSize = "12";
			GrapeCity.DataVisualization.Chart._OptionUtility._applyStyleOption(annotationStyle, this._internalStyleOptionModel);
			GrapeCity.DataVisualization.Chart._OptionUtility._applyTextStyleOption(annotationStyle, this._option().textStyle);
			GrapeCity.DataVisualization.Chart._OptionUtility._applyTextStyleOption(annotationStyle, this.__textStyle);
			annotation._applyCustomStyle(annotationStyle);
		}

		public GrapeCity.DataVisualization.Chart._RectangleShape layoutWithInnerAndOutterRotateRect(GrapeCity.DataVisualization.Chart._RectangleShape inner, GrapeCity.DataVisualization.Chart._RectangleShape outter)
		{
			// Alignments, group alignment and placement all come from the current text group
			// option.
			var options = this._option();
			return this._layoutWithInnerAndOutterRotateRect(options.hAlign, options.vAlign, options.groupAlign, options.placement, inner, outter);
		}

		private GrapeCity.DataVisualization.Chart._RectangleShape _layoutWithInnerAndOutterRotateRect(GrapeCity.DataVisualization.Options.AnnotationAlign hAlign, GrapeCity.DataVisualization.Options.AnnotationAlign vAlign, GrapeCity.DataVisualization.Options.AnnotationAlign? autoGroupAlign, GrapeCity.DataVisualization.Options.Placement placement, GrapeCity.DataVisualization.Chart._RectangleShape innerRect, GrapeCity.DataVisualization.Chart._RectangleShape outterRect)
		{
			var textBoxAnnotation = this._rectangleBoxTextSymbolAnnotation();
			// When a group alignment is set, the horizontal alignment becomes that value and the
			// box takes a clone of the whole outer rectangle. In that case the vertical alignment
			// and the placement are not used.
			if (autoGroupAlign.HasValue)
			{
				textBoxAnnotation.hAlign = _EnumExtension._toNonNullEnum<GrapeCity.DataVisualization.Options.AnnotationAlign>(autoGroupAlign, hAlign);
				return outterRect.clone() as GrapeCity.DataVisualization.Chart._RectangleShape;
			}
			GrapeCity.DataVisualization.Chart.IPoint innerCenter = innerRect.center;
			GrapeCity.DataVisualization.Chart.IPoint startPoint = outterRect.center;
			GrapeCity.DataVisualization.Chart.ISize innerSize = innerRect.size;
			GrapeCity.DataVisualization.Chart.ISize outterSize = outterRect.size;
			// Vector between the two rectangle centres. Its dot product with a unit edge vector
			// gives how far the inner centre moves along that edge.
			GrapeCity.DataVisualization.Chart.IVector2d centerToInner = GrapeCity.DataVisualization.Chart._Vector2dFactory._buildVectorByTwoPoints(innerCenter.x, innerCenter.y, startPoint.x, startPoint.y);
			textBoxAnnotation.hAlign = hAlign;
			textBoxAnnotation.vAlign = vAlign;
			switch (placement)
			{
				case GrapeCity.DataVisualization.Options.Placement.Auto:
				case GrapeCity.DataVisualization.Options.Placement.Top:
				case GrapeCity.DataVisualization.Options.Placement.Bottom:
				{
					// Auto, Top and Bottom take the outer height and move the inner centre along
					// the inner rectangle's left edge. For unrotated rectangles that edge is
					// vertical, so the inner centre keeps its x value and only its y value shifts
					// by the projected length.
					innerSize.height = outterSize.height;
					GrapeCity.DataVisualization.Chart.IVector2d leftTopToBottom = GrapeCity.DataVisualization.Chart._Vector2dFactory._buildVectorByTwoPoints(innerRect.leftTop.x, innerRect.leftTop.y, innerRect.leftBottom.x, innerRect.leftBottom.y)._normalize(null);
					var centerProjectiveByLeftTopToBottom = GrapeCity.DataVisualization.Chart._Vector2dUtility._endPoint(innerCenter.x, innerCenter.y, leftTopToBottom, centerToInner._dot(leftTopToBottom));
					innerCenter = GrapeCity.DataVisualization.Chart.DrawingFactory.buildPoint(centerProjectiveByLeftTopToBottom._x, centerProjectiveByLeftTopToBottom._y);
					break;
				}
				case GrapeCity.DataVisualization.Options.Placement.Left:
				case GrapeCity.DataVisualization.Options.Placement.Right:
				{
					// Left and Right take the outer width and move the inner centre along the
					// inner rectangle's top edge. For unrotated rectangles only the x value
					// changes.
					innerSize.width = outterSize.width;
					GrapeCity.DataVisualization.Chart.IVector2d leftTopToRight = GrapeCity.DataVisualization.Chart._Vector2dFactory._buildVectorByTwoPoints(innerRect.leftTop.x, innerRect.leftTop.y, innerRect.rightTop.x, innerRect.rightTop.y)._normalize(null);
					var centerProjectiveByLeftTopToRight = GrapeCity.DataVisualization.Chart._Vector2dUtility._endPoint(innerCenter.x, innerCenter.y, leftTopToRight, centerToInner._dot(leftTopToRight));
					innerCenter = GrapeCity.DataVisualization.Chart.DrawingFactory.buildPoint(centerProjectiveByLeftTopToRight._x, centerProjectiveByLeftTopToRight._y);
					break;
				}
			}
			// Any other placement keeps the inner centre and size. The result always keeps the
			// inner rectangle's rotation angle.
			return new GrapeCity.DataVisualization.Chart._RectangleShape(innerCenter.x, innerCenter.y, innerSize.width, innerSize.height, innerRect.angle);
		}

		protected override object _getRuleActionObject(string overlayItemPropertyName)
		{
			if (overlayItemPropertyName == ("textStyle"))

			{
				return this.textStyle;
			}
			return base._getRuleActionObject(overlayItemPropertyName);
		}

		public override GrapeCity.DataVisualization.Chart.IQueryInterface queryInterface(string name)
		{
			// The lookup order is this class's own name, then the annotation's interfaces, then
			// the base lookup.
			if (name == "_GroupedTextXyCoordinatePointCartesianAnnotationOverlayItemView")
			{
				return this;
			}
			var annotationInterface = this._rectangleBoxTextSymbolAnnotation().queryInterface(name);
			if (annotationInterface != null)
			{
				return annotationInterface;
			}
			return base.queryInterface(name);
		}
	}
}
