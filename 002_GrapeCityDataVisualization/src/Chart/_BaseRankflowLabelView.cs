/*
 * Builds a rankflow label as one lazily created text view made from the label text and its text
 * option. Measuring goes straight to that text view, while placing it is left to subclasses
 * through _layoutContent. Drawing turns the text view about its center when the option sets a
 * non-zero angle. Visibility also depends on an overlap flag stored through _setOverlap, and on
 * whether empty text may be shown.
 */
using System;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public abstract class _BaseRankflowLabelView<TOwnerView> : _BaseView<TOwnerView>, IRankflowLabelView, IOverlapLabelView, ILabelView, IView, IQueryInterface, IViewWithHitTest where TOwnerView : class, IView
	{
		public _BaseRankflowLabelView(TOwnerView ownerView, string text, IRankflowPlotConfigTextOption textOption)
			: base(ownerView)
		{
			this._text = text;
			this._textOption = textOption;
		}

		TextOverflow _getTextOveflow(IRankflowPlotConfigTextOption textOption)
		{
			// If the option or its text style is missing, the overflow falls back to the enum's
			// default value.
			return textOption?.textStyle?.overflow ?? default(TextOverflow);
		}
		Nullable<HAlign> _getTextAlignment(IRankflowPlotConfigTextOption textOption)
		{
			return textOption?.textStyle?.alignment;
		}
		double? _getTextRotate(IRankflowPlotConfigTextOption textOption)
		{
			return textOption?.angle;
		}

		protected readonly string _text;

		protected readonly IRankflowPlotConfigTextOption _textOption;


		private bool? _overlap;

		protected virtual IStyle _buildStyle(IRankflowPlotConfigTextOption textOption)
		{
			IStyle result = _StyleUtility._buildStyle();
			// The default text style goes in first, so that the option's text style and style
			// override it afterwards.
			_StyleUtility._applyAllStyle(result, this._getDefaultStyle());

			if (textOption != null)
			{
				_OptionUtility._applyTextStyleOption(result, textOption.textStyle);
				_OptionUtility._applyDataLabelStyleFromStyleOption(result, this._textOption.style); // 指定修饰子style
			}
			return result;
		}

		protected virtual IStyle _getDefaultStyle()
		{
			return _ViewUtility._defaultTextStyle();
		}

		protected abstract void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context);

		public virtual IRectangleViewMetricsResult _measure(IRender render, ISize suggestedSize)
		{
			return this._getTextView()._measure(render, suggestedSize);
		}

		public void _layout(IRender render, IRectangle rectangle, IRenderContext context)
		{
			this._layoutContent(render, rectangle, context);
		}

		protected override void _drawView(IRender render, IRenderContext context)
		{
			IMatrix mat; var textView = this._getTextView();

			var rotAngle = this._getTextRotate(this._textOption);
			// A null or zero angle clears the transform, so a rotation set by an earlier draw does
			// not remain; for example, 90 degrees becomes a rotation of π/2 radians about the text
			// rectangle's center.
			if (rotAngle != null && rotAngle != 0)
			{
				var rectangle = textView._getRectangle();
				IPoint point = rectangle.center; mat = _MatrixUtility._buildRotateMatrix(_Utility._degreeToRadian(rotAngle.Value), point);
				textView._transform = (mat);
			}
			else {
				textView._transform = null;
			}

			textView._render(render, context);
		}

		public Nullable<bool> _getOverlap()
		{
			return this._overlap;
		}

		public void _setOverlap(bool? value)
		{
			this._overlap = value;
		}

		public IRectangleShape _getRotatedRectangle()
		{
			var textView = this._getTextView();
			var rectangle = textView._getRectangle();
			double? rotAngle = this._getTextRotate(this._textOption);
			// A null angle counts as 0, so the shape is then the unrotated text rectangle.
			return new _RectangleShape(rectangle.center.x, rectangle.center.y, rectangle.width, rectangle.height, _Utility._degreeToRadian(_Utility._toNonNullNumber(rotAngle, 0)));
		}

		public string _getText()
		{
			return this._text;
		}

		/// <summary>
		/// Labels never report a hit.
		/// </summary>
		public IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
		{
			return null;
		}

		public IRankflowPlotConfigTextOption _getTextOption()
		{
			return this._textOption;
		}

		public ITextView _getTextView()
		{
			// The text view is created once and cached; its style comes from the readonly option,
			// so later calls reuse the same view.
			if (this._textView == null)
			{
				this._textView = new _TextView(this, this._text, this._getTextOveflow(this._textOption), null, HAlign.Center, VAlign.Middle, this._buildStyle(this._textOption), null, this._getTextAlignment(this._textOption), null);
			}
			return this._textView;
		}

		private ITextView _textView;

		protected override IRegion _getClipping()
		{
			TextOverflow? textOverflow = this._textOption?.textStyle?.overflow;
			// When the option or its text style is missing, textOverflow is null, which does not
			// equal the default value, so no clipping is applied.
			if (textOverflow == default(TextOverflow))
			{
				if (this._textView != null)
				{
					var rect = this._textView._getRectangle();
					// Clips to the text rectangle, and a negative width or height is clamped to 0.
					return _RegionBuilder.defaultRegionBuilder.buildRectangleRegion(rect.left, rect.top, rect.width > 0 ? rect.width : 0, rect.height > 0 ? rect.height : 0);
				}
			}

			return null;
		}

		public override bool _isVisible()
		{
			var overlap = this._getOverlap();
			if (overlap != null)
			{
				// An overlap flag of true hides the label even if the base view would show it.
				if (overlap.Value)
				{
					return false;
				}
			}

			bool visible = base._isVisible();
			if (visible)
			{
				// 当设RankflowLabel为空时，默认会不用显示。如果此时显示也没有什么意义
				if (this._text != null && this._text == "")
				{
					return this._textOption.showNullRankflowLabel;
				}
			}
			return visible;
		}
	}
}
