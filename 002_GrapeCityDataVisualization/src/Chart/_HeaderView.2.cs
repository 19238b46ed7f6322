/*
 * Header view that measures, lays out, renders and hit-tests a single title text inside its
 * rectangle. Text overflow and alignment come from the header's own text style first and otherwise
 * from the config-wide text style. Both the text style and the box style are built once: config
 * options are applied first and header options after them. The text child view is created on first
 * use and reused. Measuring sizes the header from its width, height and maxHeight options and
 * hands the inner content to the text view.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _HeaderView : _RectangleView<IDvView>, IHeaderView
    {
        /// <summary>
        /// Created on first use by _textView and reused afterwards, so later changes to the title
        /// or text options are not picked up.
        /// </summary>
        private ITextView _textViewObject;
        protected readonly IHeaderOption _option;
        /// <summary>
        /// Merged text style, built once in _getTextStyle.
        /// </summary>
        private IStyle _textStyle;

        public _HeaderView(IDvView ownerView, IHeaderOption option) : base(ownerView) 
        {
            _option = option;
        }

        protected IConfigOption _getDvConfigOption()
        {
            // The config is read from the owner's definition on each call and is not cached.
            return _owner._getDefinition()._dvConfigOption;
        }

        public IShape _shape()
        {
            // The shape is rebuilt from the current rectangle on each call, centred on it with the
            // same width and height.
            return DrawingFactory.buildRectangleShape(_getRectangle().center.x, 
            _getRectangle().center.y, 
            _getRectangle().width, 
            _getRectangle().height);
        }

        private string _title()
        {
            return _option.title;
        }

        protected override string _getClassName()
        {
            return "";
        }

        public TextOverflow _textOverflow()
        {
            // The header's own overflow wins. The config-wide text style's overflow is used only
            // when the header's is null, and Trim is used when both are null.
            var textOverflow = _option.textStyle == null ? null : _option.textStyle.overflow;
            if (textOverflow == null)
            {
                if (_getDvConfigOption().textStyle != null)
                {
                    textOverflow = _getDvConfigOption().textStyle.overflow;
                }
            }
            return _EnumExtension._toNonNullEnum(textOverflow, TextOverflow.Trim);
        }

        private HAlign? _textAlignment()
        {
            // Same fallback as for overflow, but with no default: the result stays null when
            // neither style sets an alignment.
            var textAlignment = _option.textStyle == null ? null : _option.textStyle.alignment;
            if (textAlignment == null)
            {
                if (_getDvConfigOption().textStyle != null)
                {
                    textAlignment = _getDvConfigOption().textStyle.alignment;
                }
            }
            return textAlignment;
        }

        private IStyle _getTextStyle()
        {
            if (_textStyle == null)
            {
                // Starts from an empty style. The config text style is applied before the
                // header's, so values applied later from the header can override it.
                _textStyle = _StyleUtility._buildStyle(null, null, null, null, null, null, null);
                _OptionUtility._applyTextStyleOption(_textStyle, _getDvConfigOption().textStyle);
                _OptionUtility._applyTextStyleOption(_textStyle, _option.textStyle);

            }
            return _textStyle;

        }

        protected ITextView _textView() 
        {
            if (_textViewObject == null) 
            {
                _textViewObject = new _TextView(this, 
                    _title(), 
                    _textOverflow(), 
                    _option.padding,
                    _option.hAlign,
                    _option.vAlign,
                    _getTextStyle(),
                    null,
                    _textAlignment());
            }
            return _textViewObject;
        }

        public override IRectangleViewMetricsResult _measure(IRender render, ISize suggestedSize)
        {
            // Width starts at the suggested width. Value uses the number as given, and Percentage
            // scales the suggestion: 0.5 of a 400 suggestion gives 200.
            var width = suggestedSize.width;
            var maxWidthIsPercentage = false;
            var width1 = _option.width;
            if (width1 != null)
            {
                switch (width1.type)
                {
                    case NumberPercentageValueType.Auto:
                        // Only an Auto type with the Auto value removes the limit and keeps the
                        // measured width; an Auto type with any other value leaves the suggested
                        // width.
                        if (_EnumExtension._equalWithEnum<HeaderFooterWidthOptionType>(width1.value, HeaderFooterWidthOptionType.Auto))
                        {
                            width = double.MaxValue;
                            maxWidthIsPercentage = true;
                        }
                        break;
                    case NumberPercentageValueType.Value:
                        width = (double)width1.value;
                        break;
                    case NumberPercentageValueType.Percentage:
                        width = (double)width1.value * suggestedSize.width;
                        break;
                }
            }

            var height = suggestedSize.height;
            var specifiedHeight = false;
            var maxHeight = double.MaxValue;
            var height1 = _option.height;
            var maxHeight1 = _option.maxHeight;
            // A fixed or percentage height is used only when no maxHeight is set; when maxHeight
            // is present, height is ignored.
            if (maxHeight1 == null && height1 != null)
            {
                switch (height1.type)
                {
                    case NumberPercentageValueType.Value:
                        height = (double)height1.value;
                        specifiedHeight = true;
                        break;
                    case NumberPercentageValueType.Percentage:
                        height = (double)height1.value * suggestedSize.height;
                        specifiedHeight = true;
                        break;
                }
            }
            // maxHeight sets both the measuring height and the cap: Percentage 0.25 of a 200
            // suggestion gives 50 for both.
            if (maxHeight1 != null)
            {
                switch (maxHeight1.type)
                {
                    case NumberPercentageValueType.Value:
                        height = maxHeight = (double)maxHeight1.value;
                        break;
                    case NumberPercentageValueType.Percentage:
                        height = maxHeight = (double)maxHeight1.value * suggestedSize.height;
                        break;
                }
            }

            var result = base._measure(render, DrawingFactory.buildSize(width, height));

            // Except in the auto-width case, the result width is forced to the computed width,
            // whatever width the content measured.
            if (!maxWidthIsPercentage)
            {
                result._size.width = width;
            }

            // The cap beats a specified height: content taller than maxHeight is cut to it.
            // Otherwise a specified height replaces the measured one, even when it is smaller.
            // Without maxHeight the cap stays at double.MaxValue and never applies.
            if (result._size.height > maxHeight)
            {
                result._size.height = maxHeight;
            }
            else if (specifiedHeight)
            {
                result._size.height = height;
            }

            return result;
        }

        protected override IRectangleViewMetricsResult _measureInnerContent(IRender render, ISize suggestedSize)
        {
            return _textView()._measure(render, suggestedSize);
        }

        protected override void _layoutInnerContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            _textView()._layout(render, rectangle, context);
        }

        protected override void _renderInnerContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            // A clone of the header rectangle becomes the region of the drawn group.
            var rect = _getRectangle().clone();
            var region = RegionBuilder.defaultRegionBuilder.buildRectangleRegion(rect.left, rect.top, rect.width, rect.height);
            render.drawGroup(null, region, null, new CallbackGroupContentDraw((groupRender) =>
            {
                // The text is drawn only in the pass whose z level matches this view's.
                if (_zLevel == context._currentZLevel)
                {
                    _textView()._render(groupRender, context);
                }

            }));
        }


        /// <summary>
        /// Returns null on other z levels. A point inside the text rectangle gives an element hit
        /// on this header; if the prediction rejects that hit, null is returned without trying the
        /// base test. Points outside the text fall back to the base hit test.
        /// </summary>
        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            if (_zLevel != currentZLevel)
            {
                return null;
            }
            var _textRect=  this._textView()._getRectangle();
            if (_textRect!=null && _textRect.contains(point)){
              var hitTestResult=  new HitTestResult(point, this, this, ElementType.Element, null);
              if(prediction!= null && !prediction.predicate(hitTestResult)){
                  return null;
              }
              return hitTestResult;
            }
            return base._hitTest(point, currentZLevel, prediction);
        }

        protected override IStyle _getStyle()
        {
            if (_style == null)
            {
                // Starts with no fill and the default border, then applies the config style and
                // the header style in that order.
                _style = _StyleUtility._buildStyle(null, null, null, null, null, null, null);
                _StyleUtility._applyFill(_style, _CssColor._none());
                _StyleUtility._applyStyle(_style, _ViewUtility._defaultBorderStyle());
                _OptionUtility._applyStyleOption(_style, _getDvConfigOption().style);
                _OptionUtility._applyStyleOption(_style, _option.style);
            }
            return _style;
        }

        public string title => _title();

        /// <summary>
        /// Each read returns a new list holding a freshly built shape.
        /// </summary>
        public List<IShape> shapes => new List<IShape> { _shape() };

        public ElementType type => ElementType.Element;

        public IViewModel parent => _owner;

        public override IQueryInterface queryInterface(string name)
        {
            // Both the header name and the header-footer name return this view; other names go to
            // the base.
            if (name == "IHeaderView" || name == "IHeaderFooterView")
            {
                return this;
            }
            return base.queryInterface(name);
        }
    }
}
