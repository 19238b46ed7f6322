/*
 * Measures, lays out and draws a single text label of a rankflow plot. The base label view wraps
 * its text and option in a text view that is created once and then does the measuring and
 * rendering. The base class turns the option's overflow, alignment, style and angle into that
 * view's settings, and hides the label when it is flagged as overlapping or has no text. A caller
 * measures first, then calls _layout, which runs the subclass's _layoutContent. The title view
 * sizes its box and passes it to the shared default layout policy, which places the text view
 * inside or beside the given rectangle by position, placement and offset. Drawing then rotates the
 * text view about its center by the option's angle.
 */
using System;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// The title variant caps the label's width at the option's maxWidth and, when the option gives
    /// a height, forces the measured height to that value.
    /// </summary>
    public class _RankflowTitleView : _BaseRankflowLabelView<IRankflowPlotView>
    {
        public _RankflowTitleView(IRankflowPlotView ownerView, string title, Options.IRankflowPlotConfigTextOption titleOption) : base(ownerView,title, titleOption)
        {
        }

        /// <summary>
        /// The option's height replaces the suggested height both before and after the base
        /// measure, so the result reports it whatever the wrapped text needs; width is only
        /// narrowed, e.g. suggested 300 with maxWidth 200 measures at 200, while maxWidth 400
        /// leaves 300.
        /// </summary>
        public override IRectangleViewMetricsResult _measure(IRender render, ISize suggestedSize)
        {
            // Cloned so the overrides below do not change the caller's suggested size.
            var size = suggestedSize.clone();

            Double? height = _textOption?.height;
            Double? width = _textOption?.maxWidth;

            if (height != null) size.height = (Double)height;
            if (width != null) size.width = TypeScript.Math.min(size.width, (Double)width);

            var viewMetricsResult = base._measure(render, size);

            if (height != null) viewMetricsResult._size.height = (Double)height;

            return viewMetricsResult;
        }

        /// <summary>
        /// Example: a rectangle 300 wide, maxWidth 200 and text measuring 120 wide give width 200,
        /// the measured width is raised to 200, and the policy gets a 300-wide box as tall as the
        /// text, where the default Center position puts a 200-wide label at left + 50.
        /// </summary>
        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            Double? maxWidth = _textOption?.maxWidth;
            Double width = TypeScript.Math.min(rectangle.width, maxWidth == null ? Double.MaxValue : (Double)maxWidth);

            // Height is unbounded so the text view reports the height it needs at this width,
            // unless the option's height overrides it in _measure.
            var size = _measure(render, DrawingFactory.buildSize(width, Double.MaxValue))._size;

            // The label width is never less than the available width, so a centered label is
            // placed by the full allowed line width rather than the text's natural width.
            if (size.width < width)
            {
                size.width = width;
            }

            // The box keeps the full rectangle width but only the label's height and is anchored
            // at the rectangle's top, so a centered title sits at the top of a tall area, not in
            // its middle.
            IRectangle resultRectangle = DrawingFactory.buildRectangle(rectangle.left, rectangle.top, rectangle.width, size.height);
            _DefaultRankflowLabelViewLayoutPolicy._defaultLayoutPolicy._layoutRankflowLableView(render, resultRectangle, context, this, size);

        }
    }

    /// <summary>
    /// Shared base for rankflow labels; subclasses only decide how content is laid out through
    /// _layoutContent.
    /// </summary>
    public abstract class _BaseRankflowLabelView<TOwnerView> : _BaseView<TOwnerView>, IRankflowLabelView where TOwnerView : IView
    {
        protected readonly String _text;
        protected readonly Options.IRankflowPlotConfigTextOption _textOption;

        /// <summary>
        /// Null until a caller sets it through _setOverlap; only a value of true hides the label in
        /// _isVisible.
        /// </summary>
        private bool? _overlap = null;

        /// <summary>
        /// Created on the first _getTextView call and reused afterwards, so text, overflow,
        /// alignment and style are fixed from then on.
        /// </summary>
        private ITextView _textView = null;

        public _BaseRankflowLabelView(TOwnerView ownerView, String text, Options.IRankflowPlotConfigTextOption textOption) : base(ownerView)
        {
            this._text = text;
            this._textOption = textOption;
        }

        /// <summary>
        /// Falls back to Wrap when no overflow is configured.
        /// </summary>
        private Options.TextOverflow _getOverflow(Options.IRankflowPlotConfigTextOption textOption)
        {
            var overflow = textOption?.textStyle?.overflow;

            if (overflow != null)
            {
                return (Options.TextOverflow)overflow;
            }
            return Options.TextOverflow.Wrap;
        }

        private Options.HAlign? _getHorizontalAlign(Options.IRankflowPlotConfigTextOption textOption)
        {
            return textOption?.textStyle?.alignment;
        }

        private Double? _getAngle(Options.IRankflowPlotConfigTextOption textOption)
        {
            return textOption?.angle;
        }

        /// <summary>
        /// The style is built in layers applied in order: an empty style, then the default text
        /// style, then the option's text style and its label style.
        /// </summary>
        protected virtual IStyle _buildStyle(Options.IRankflowPlotConfigTextOption textOption)
        {
            Double? angle = null;
            var style = _StyleUtility._buildStyle(angle, null, null, null, null, null, null);
            _StyleUtility._applyAllStyle(style, _getDefaultStyle());

            if (textOption != null)
            {
                _OptionUtility._applyTextStyleOption(style, textOption.textStyle);
                _OptionUtility._applyDataLabelStyleFromStyleOption(style, _textOption.style);
            }

            return style;
        }

        protected virtual IStyle _getDefaultStyle()
        {
            return _ViewUtility._defaultTextStyle();
        }


        protected abstract void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context);



        /// <summary>
        /// Clips only when overflow is explicitly Wrap and the text view already exists, using its
        /// rectangle with negative width or height clamped to 0; an unset overflow, although
        /// _getOverflow treats it as Wrap, gives no clipping.
        /// </summary>
        protected override IRegion _getClipping()
        {
            var overflow = _textOption?.textStyle?.overflow;
            if (overflow != null)
            {
                var wrap = Options.TextOverflow.Wrap;
                if (overflow == wrap)
                {
                    if (_textView != null)
                    {
                        var rect = _textView._getRectangle();
                        return RegionBuilder.defaultRegionBuilder.buildRectangleRegion(rect.left, rect.top,
                            rect.width > 0 ? rect.width : 0, rect.height > 0 ? rect.height : 0);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// A true overlap flag hides the label before anything else; null or empty text hides it
        /// unless showNullRankflowLabel is set.
        /// </summary>
        public override bool _isVisible()
        {
            if (_getOverlap() != null && _getOverlap() == true) return false;

            var isVisible = base._isVisible();
            if (isVisible && (_text == null || _text == "") && !_textOption.showNullRankflowLabel)
            {
                return false;
            }

            return isVisible;
        }

        public Options.IRankflowPlotConfigTextOption _getTextOption()
        {
            return _textOption;
        }

        /// <summary>
        /// Builds the text view once from the current text and option; later calls return the same
        /// instance.
        /// </summary>
        public ITextView _getTextView()
        {
            if (_textView == null)
            {
                _textView = new _TextView(this,
                    this._text,
                    this._getOverflow(this._textOption),
                    null,
                    Options.HAlign.Center,
                    Options.VAlign.Center,
                    this._buildStyle(this._textOption),
                    null,
                    this._getHorizontalAlign(this._textOption),
                    null);
            }

            return this._textView;
        }

        public virtual IRectangleViewMetricsResult _measure(IRender render, ISize suggestedSize)
        {
            return this._getTextView()._measure(render, suggestedSize);
        }

        public void _layout(IRender render, IRectangle rectangle, IRenderContext context)
        {
            _layoutContent(render, rectangle, context);
        }

        /// <summary>
        /// The transform is set on every draw and cleared when the angle is null or 0, since the
        /// cached text view would otherwise keep the rotation from an earlier draw.
        /// </summary>
        protected override void _drawView(IRender render, IRenderContext context)
        {
            IMatrix matrix;
            var textView = this._getTextView();

            Double? angle = this._getAngle(this._textOption);

            if (angle != null && angle != 0)
            {
                var center = textView._getRectangle().center;

                // The angle is given in degrees and turned into radians; rotation is about the
                // center of the rectangle the text view was last laid out in.
                matrix = _MatrixUtility._buildRotateMatrix(_Utility._degreeToRadian((Double)angle), center);

                textView._transform = matrix;
            }
            else
            {
                textView._transform = null;
            }
            textView._render(render, context);
        }

        public bool? _getOverlap()
        {
            return _overlap;
        }

        public void _setOverlap(bool? value)
        {
            _overlap = value;
        }

        /// <summary>
        /// Returns the text view's rectangle as a shape with the same center, turned by the same
        /// angle used for drawing; a missing angle means no rotation.
        /// </summary>
        public IRectangleShape _getRotatedRectangle()
        {
            var rect = _getTextView()._getRectangle();
            var angle = _getAngle(_textOption);

            return new _RectangleShape(rect.center.x, rect.center.y,
                rect.width, rect.height, _Utility._degreeToRadian(angle == null ? 0 : (Double)angle));
        }

        public String _getText()
        {
            return _text;
        }
    }

    /// <summary>
    /// Stateless placement rule, shared through the static _defaultLayoutPolicy instance.
    /// </summary>
    public class _DefaultRankflowLabelViewLayoutPolicy : IRankflowLabelViewLayoutPolicy
    {
        public static readonly _DefaultRankflowLabelViewLayoutPolicy _defaultLayoutPolicy = new _DefaultRankflowLabelViewLayoutPolicy();

        /// <summary>
        /// Places the label's text view in a box of labelSize relative to rectangle; labelSize is
        /// used as given and not measured again here.
        /// </summary>
        public void _layoutRankflowLableView(IRender render, IRectangle rectangle, IRenderContext context, 
            IRankflowLabelView labelView, ISize labelSize)
        {
            IRectangle labelRect; ITextView labelContentView; IPoint labelPositionPoint;

            var textOption = labelView._getTextOption();

            labelContentView = labelView._getTextView();
            labelPositionPoint = rectangle.center;

            // With no option, offset 0, position Center and placement Left are used; Center and
            // End both ignore placement and offset.
            double offset = (textOption != null) ? textOption.offset : 0;

            Options.TextPosition position = (textOption != null && textOption.position != null)
                ? (Options.TextPosition)textOption.position : Options.TextPosition.Center;

            Options.Placement placement = (textOption != null) ? textOption.placement : Options.Placement.Left;

            if (position == Options.TextPosition.Center || position == Options.TextPosition.End)
            {
                // The rectangle is reused as is only when both sizes match exactly; otherwise a
                // labelSize box is centered on the rectangle's center.
                labelRect = (labelSize.width == rectangle.width && labelSize.height == rectangle.height) ? rectangle :
                    DrawingFactory.buildRectangle(labelPositionPoint.x - labelSize.width / 2, labelPositionPoint.y - labelSize.height / 2, labelSize.width, labelSize.height);
                labelContentView._layout(render, labelRect, context);
                return;
            }

            else if (placement == Options.Placement.Left)
            {
                // Left placement: Inner starts offset inside the left edge, any other position
                // ends offset outside it, both centered vertically; e.g. left 10, center y 50, a
                // 40x20 label and offset 5 give x 15 for Inner and x -35 otherwise, with y 40 in
                // both.
                if (position == Options.TextPosition.Inner)
                {
                    labelContentView._layout(render, DrawingFactory
                        .buildRectangle(rectangle.left + offset, 
                        labelPositionPoint.y - labelSize.height / 2, labelSize.width, labelSize.height), context);
                }
                else
                {
                    labelContentView._layout(render, DrawingFactory
                        .buildRectangle(rectangle.left - offset - labelSize.width, 
                        labelPositionPoint.y - labelSize.height / 2, labelSize.width, labelSize.height), context);
                }
            }

            else if (placement == Options.Placement.Right)
            {
                // Right placement mirrors Left: Inner ends offset before the right edge, otherwise
                // the label starts offset after it.
                if (position == Options.TextPosition.Inner)
                {
                    labelContentView._layout(render, DrawingFactory
                        .buildRectangle(rectangle.right - offset - labelSize.width,
                        labelPositionPoint.y - labelSize.height / 2, labelSize.width, labelSize.height), context);
                }
                else
                {
                    labelContentView._layout(render, DrawingFactory
                        .buildRectangle(rectangle.right + offset, 
                        labelPositionPoint.y - labelSize.height / 2, labelSize.width, labelSize.height), context);
                }
            }

            else if (placement == Options.Placement.Top)
            {
                // Top placement centers horizontally; Inner starts offset below the top edge,
                // otherwise the label ends offset above it.
                if (position == Options.TextPosition.Inner)
                {
                    labelContentView._layout(render, DrawingFactory
                        .buildRectangle(labelPositionPoint.x - labelSize.width / 2,
                        rectangle.top + offset, labelSize.width, labelSize.height), context);
                }
                else
                {
                    labelContentView._layout(render, DrawingFactory
                        .buildRectangle(labelPositionPoint.x - labelSize.width / 2, 
                        rectangle.top - offset - labelSize.height, labelSize.width, labelSize.height), context);
                }
            }
            else if (placement == Options.Placement.Bottom)
            {
                // Bottom placement: Inner ends offset above the bottom edge, otherwise the label
                // starts offset below it.
                if (position == Options.TextPosition.Inner)
                {
                    labelContentView._layout(render, DrawingFactory
                        .buildRectangle(labelPositionPoint.x - labelSize.width / 2, 
                        rectangle.bottom - offset - labelSize.height, labelSize.width, labelSize.height), context);
                }
                else
                {
                    labelContentView._layout(render, DrawingFactory
                        .buildRectangle(labelPositionPoint.x - labelSize.width / 2, 
                        rectangle.bottom + offset, labelSize.width, labelSize.height), context);
                }
            }
            else
            {
                if (position == Options.TextPosition.Inner)
                {
                    labelContentView._layout(render, DrawingFactory
                        .buildRectangle(labelPositionPoint.x - labelSize.width / 2, 
                        rectangle.bottom + offset, labelSize.width, labelSize.height), context);
                }
                else
                {
                    labelContentView._layout(render, DrawingFactory
                        .buildRectangle(labelPositionPoint.x - labelSize.width / 2, 
                        rectangle.top - offset - labelSize.height, labelSize.width, labelSize.height), context);
                }
            }
        }
    }
}
