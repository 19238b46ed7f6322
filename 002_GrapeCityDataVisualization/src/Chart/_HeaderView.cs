/*
 * Draws a chart header, which is a title text inside a styled rectangle, and takes part in
 * measuring, layout, rendering and hit testing. Text and box settings come from two places: the
 * chart-wide config option is applied first and the header's own option second, and both the text
 * style and the box style are built once and cached. The text itself is measured, laid out and
 * drawn by a _TextView that is created on first use. _measure turns the width, height and
 * maxHeight options into a size to pass to the base measure, then overrides the size that comes
 * back.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _HeaderView : _RectangleView<IDvView>, IHeaderView
    {
        public _HeaderView(IDvView ownerView, GrapeCity.DataVisualization.Options.IHeaderOption option) : base(ownerView)
        {
            _option = option;
        }
        protected GrapeCity.DataVisualization.Options.IConfigOption _getDvConfigOption()
        {
            return this._owner._getDefinition()._dvConfigOption;
        }
        public IShape _shape()
        {
            // The shape is rebuilt from the current rectangle on every call, so it reflects the
            // latest layout.
            return new _RectangleShape(this._getRectangle().center.x, this._getRectangle().center.y, this._getRectangle().width, this._getRectangle().height, 0);
        }
        private string _getTitle()
        {
            return this._option.title;
        }
        protected override string _getClassName()
        {
            return "header";
        }
        /// <summary>
        /// The header's own textStyle.overflow is checked first, and the config textStyle.overflow
        /// only when the header leaves it unset. Ellipsis is handed to _toNonNullEnum for the case
        /// where both are unset.
        /// </summary>
        public TextOverflow _textOverflow()
        {
            TextOverflow? optionOverflow;
            if (this._option.textStyle == null)
            {
                optionOverflow = new TextOverflow?();
            }
            else
            {
                optionOverflow = this._option.textStyle.overflow;
            }
            TextOverflow? overflow = optionOverflow;
            if (!overflow.HasValue)
            {
                if (this._getDvConfigOption().textStyle != null)
                {
                    overflow = this._getDvConfigOption().textStyle.overflow;
                }
            }
            return _EnumExtension._toNonNullEnum<TextOverflow>(overflow, TextOverflow.Ellipsis);
        }
        /// <summary>
        /// This uses the same header-then-config lookup as _textOverflow, but the result may stay
        /// null when neither option sets an alignment.
        /// </summary>
        private HAlign? _getAlignment()
        {
            HAlign? optionAlignment;
            if (this._option.textStyle == null)
            {
                optionAlignment = new HAlign?();
            }
            else
            {
                optionAlignment = this._option.textStyle.alignment;
            }
            HAlign? alignment = optionAlignment;
            if (!alignment.HasValue)
            {
                if (this._getDvConfigOption().textStyle != null)
                {
                    alignment = this._getDvConfigOption().textStyle.alignment;
                }
            }
            return alignment;
        }
        private IStyle _getTextStyle()
        {
            // The style is built once and reused. The config text style is applied before the
            // header's text style, so the header option is applied last.
            if (this._textStyle == null)
            {
                double? none = new double?();
                IStyle style = _StyleUtility._buildStyle(none, null, none, null, none, null, new bool?());
                _OptionUtility._applyTextStyleOption(style, this._getDvConfigOption().textStyle);
                _OptionUtility._applyTextStyleOption(style, this._option.textStyle);
                this._textStyle = style;
            }
            return this._textStyle;
        }
        protected ITextView _textView()
        {
            // The text view is created on first use and kept, so measuring, layout, rendering and
            // hit testing all work on the same instance and its rectangle.
            if (this._textViewInstance == null)
            {
                this._textViewInstance = new _TextView(this, this._getTitle(), this._textOverflow(), this._option.padding, this._option.hAlign, this._option.vAlign, this._getTextStyle(), null, this._getAlignment(), null);
            }
            return this._textViewInstance;
        }
        public override IRectangleViewMetricsResult _measure(IRender render, ISize suggestedSize)
        {
            // An Auto width measures against double.MaxValue and keeps whatever width the base
            // measure returns. A Pixel width is used as given. A Percentage width is a fraction of
            // the suggested width; for example, 0.5 of 400 gives 200. Any other width keeps the
            // suggested width.
            double width = suggestedSize.width;
            bool autoWidth = false;
            IValueOption widthOption = this._option.width;
            if (widthOption != null)
            {
                if (widthOption.type == ValueOptionType.Enum)
                {
                    if (_EnumExtension._equalWithEnum<HeaderFooterWidthOptionType>(widthOption.value, HeaderFooterWidthOptionType.Auto))
                    {
                        width = double.MaxValue;
                        autoWidth = true;
                    }
                }
                else if (widthOption.type == ValueOptionType.Pixel)
                {
                    width = (double)widthOption.value;
                }
                else if (widthOption.type == ValueOptionType.Percentage)
                {
                    width = (double)widthOption.value * suggestedSize.width;
                }
            }
            double height = suggestedSize.height;
            bool fixedHeight = false;
            double maxHeight = double.MaxValue;
            IValueOption maxHeightOption = this._option.maxHeight;
            IValueOption heightOption = this._option.height;
            // When maxHeight is set, the height option is ignored. The resolved maxHeight then
            // serves as both the suggested height and the cap, and fixedHeight stays false.
            if (maxHeightOption == null)
            {
                if (heightOption != null)
                {
                    if (heightOption.type == ValueOptionType.Percentage)
                    {
                        height = (double)heightOption.value * suggestedSize.height;
                        fixedHeight = true;
                    }
                    else if (heightOption.type == ValueOptionType.Pixel)
                    {
                        height = (double)heightOption.value;
                        fixedHeight = true;
                    }
                }
            }
            else
            {
                if (maxHeightOption.type == ValueOptionType.Percentage)
                {
                    height = maxHeight = (double)maxHeightOption.value * suggestedSize.height;
                }
                else if (maxHeightOption.type == ValueOptionType.Pixel)
                {
                    height = maxHeight = (double)maxHeightOption.value;
                }
            }
            // The base measure gets the resolved size, and the results below correct its answer.
            IRectangleViewMetricsResult result = base._measure(render, DrawingFactory.buildSize(width, height));
            // Unless the width is Auto, the width resolved above replaces the measured width.
            if (!autoWidth)
            {
                result._size.width = width;
            }
            // The cap wins over a fixed height. For example, with a suggested height of 300 and a
            // maxHeight of 0.1, the cap is 30: a measured height of 45 becomes 30, while 20 stays
            // 20.
            if (result._size.height > maxHeight)
            {
                result._size.height = maxHeight;
            }
            else if (fixedHeight)
            {
                result._size.height = height;
            }
            return result;
        }
        protected override IRectangleViewMetricsResult _measureInnerContent(IRender render, ISize suggestedSize)
        {
            return this._textView()._measure(render, suggestedSize);
        }
        protected override void _layoutInnerContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            this._textView()._layout(render, rectangle, context);
        }
        protected override void _renderInnerContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            _HeaderView.RenderClosure closure = new _HeaderView.RenderClosure();
            // The clip region is built from a clone of the header rectangle, so the region does
            // not share the view's own rectangle object.
            IRectangle clipRectangle = this._getRectangle().clone();
            IClippingRegion region = _RegionBuilder.defaultRegionBuilder.buildRectangleRegion(clipRectangle.left, clipRectangle.top, clipRectangle.width, clipRectangle.height);
            closure.context = context;
            closure.view = this;
            // When the view's z-level is not the one being rendered, the text is drawn directly
            // without the clip group.
            if (this._zLevel != closure.context._currentZLevel)
            {
                this._textView()._render(render, closure.context);
                return;
            }
            // Inside the clip group, the closure draws the text with the context captured above.
            render.drawGroup(null, region, null, new CallbackGroupContentDraw(closure.renderText));
        }
        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            // Views on another z-level never report a hit.
            if (this._zLevel != currentZLevel)
            {
                return null;
            }
            IRectangle textRectangle = this._textView()._getRectangle();
            if (textRectangle != null)
            {
                if (textRectangle.contains(point))
                {
                    IHitTestResult result = new HitTestResult(point, this, this, Options.ElementType.Header, null);
                    if (prediction != null)
                    {
                        // A hit on the text that the prediction rejects returns null here and does
                        // not fall through to the base hit test.
                        if (!prediction.predicate(result))
                        {
                            return null;
                        }
                    }
                    return result;
                }
            }
            // Points outside the text rectangle, or any point when the text has no rectangle yet,
            // go to the base hit test.
            return base._hitTest(point, currentZLevel, prediction);
        }
        protected override IStyle _getStyle()
        {
            // The style is built once: no fill and the default border, then the config style, then
            // the header's own style.
            if (this._style == null)
            {
                double? none = new double? ();
                this._style = _StyleUtility._buildStyle(none, null, none, null, none, null, new bool? ());
                _StyleUtility._applyFill(this._style, _CssColor._none());
                _StyleUtility._applyStyle(this._style, _ViewUtility._defaultBorderStyle());
                _OptionUtility._applyStyleOption(this._style, this._getDvConfigOption().style);
                _OptionUtility._applyStyleOption(this._style, this._option.style);
            }
            return this._style;
        }
        /// <summary>
        /// This holds the view and render context so that drawGroup can call renderText later as
        /// its content callback.
        /// </summary>
        private sealed class RenderClosure
        {
            public _HeaderView view;
            public IRenderContext context;
            public RenderClosure()
            {
            }
            internal void renderText(IRender render)
            {
                this.view._textView()._render(render, this.context);
            }
        }
        public string title
        {
            get
            {
                return this._getTitle();
            }
        }
        public List<IShape> shapes
        {
            get
            {
                // A new one-element list is made on each read, so callers can change it without
                // affecting the view.
                List<IShape> shapeList = new List<IShape>();
                shapeList.Add(this._shape());
                return shapeList;
            }
        }
        public Options.ElementType type
        {
            get
            {
                return Options.ElementType.Header;
            }
        }
        public IViewModel parent
        {
            get
            {
                return _ViewUtility._findViewModel(this._owner);
            }
        }
        public override IQueryInterface queryInterface(string name)
        {
            // These five names return this header. Any other name goes to the base class.
            if (name == "IHeaderView" || name == "IHeaderFooterModel" || name == "IShapeModel" || name == "IViewModel" || name == "IModel")
            {
                return this;
            }
            return base.queryInterface(name);
        }
        protected readonly IHeaderOption _option;
        private ITextView _textViewInstance;
        private IStyle _textStyle;
    }
}
