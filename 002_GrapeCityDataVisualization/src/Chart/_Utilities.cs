/*
 * Shows a chart footer: one block of title text inside a rectangle that is measured, laid out,
 * drawn and hit-tested. Each setting is read from the footer's own option first and falls back to
 * the chart-wide config option. Measuring turns the width, height and maxHeight options into a
 * suggested size, lets the base view measure the text view inside it, then fixes or caps the
 * result. The text view and both styles are built on first use and reused afterwards.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.String;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{

    public class _FooterView : _RectangleView<IDvView>, IFooterView, IView, IQueryInterface, IRectangleView, IRectangleLayoutView, IViewWithHitTest, IRectangleViewMetrics, IHeaderFooterModel, IViewModel, IModel, IShapeModel
    {
        /// <summary>
        /// Created on the first _textView call and then kept, so later option changes do not reach
        /// it.
        /// </summary>
        private ITextView _cachedTextView;

        private IStyle _cachedTextStyle;

        protected readonly IFooterOption _option;

        public _FooterView(IDvView ownerView, IFooterOption option) : base(ownerView)
        {
            this._option = option;
        }

        protected IConfigOption _getDvConfigOption()
        {
            return _owner._getDefinition()._dvConfigOption;
        }

        public IShape _shape()
        {
            return new _RectangleShape(_getRectangle().center.x, _getRectangle().center.y, _getRectangle().width, _getRectangle().height, 0.0);
        }

        private string _getTitle()
        {
            return _option.title;
        }

        protected override string _getClassName()
        {
            return "footer";
        }

        public TextOverflow _textOverflow()
        {
            // The footer's own overflow wins; the config's overflow is read only when the footer
            // gives none, and Wrap is used when neither does.
            TextOverflow? result = ((_option.textStyle != null) ? _option.textStyle.overflow : null);
            if (!result.HasValue && _getDvConfigOption().textStyle != null)
            {
                result = _getDvConfigOption().textStyle.overflow;
            }
            return _EnumExtension._toNonNullEnum<TextOverflow>(result, TextOverflow.Wrap);
        }

        private HAlign? _getTextAlignment()
        {
            // Same fallback as overflow, but with no default, so a null alignment goes on to the
            // text view.
            HAlign? result = ((_option.textStyle != null) ? _option.textStyle.alignment : null);
            if (!result.HasValue && _getDvConfigOption().textStyle != null)
            {
                result = _getDvConfigOption().textStyle.alignment;
            }
            return result;
        }

        private IStyle _getTextStyle()
        {
            if (_cachedTextStyle == null)
            {
                IStyle result = _StyleUtility._buildStyle();
                // Config first, footer second, so any property set in both ends up with the
                // footer's value.
                _OptionUtility._applyTextStyleOption(result, _getDvConfigOption().textStyle);
                _OptionUtility._applyTextStyleOption(result, _option.textStyle);
                _cachedTextStyle = result;
            }
            return _cachedTextStyle;
        }

        protected ITextView _textView()
        {
            if (_cachedTextView == null)
            {
                // The title, overflow, padding, alignment and style are read only now, at first
                // use.
                _cachedTextView = new _TextView(this, this._getTitle(), this._textOverflow(), _option.padding, _option.hAlign, _option.vAlign, this._getTextStyle(), null, this._getTextAlignment(), null);
            }
            return _cachedTextView;
        }

        public override IRectangleViewMetricsResult _measure(IRender render, ISize suggestedSize)
        {
            // Width starts as the suggested width. Auto gives the text unbounded room and keeps
            // whatever width it measures; Pixel is taken as is; Percentage is a fraction, e.g. 0.5
            // of 800 gives 400.
            double num = suggestedSize.width;
            bool flag = false;
            IValueOption width = _option.width;
            if (width != null)
            {
                if (width.type == ValueOptionType.Enum)
                {
                    if (_EnumExtension._equalWithEnum<HeaderFooterWidthOptionType>(width.value, HeaderFooterWidthOptionType.Auto))
                    {
                        num = double.MaxValue;
                        flag = true;
                    }
                }
                else if (width.type == ValueOptionType.Pixel)
                {
                    num = (double)width.value;
                }
                else if (width.type == ValueOptionType.Percentage)
                {
                    num = (double)width.value * suggestedSize.width;
                }
            }
            // Height is used only when maxHeight is absent and then fixes the final height.
            // maxHeight instead sets both the suggested height and the cap num3, so content may
            // come out shorter but never taller.
            double num2 = suggestedSize.height;
            double num3 = double.MaxValue;
            bool flag2 = false;
            IValueOption height = _option.height;
            IValueOption maxHeight = _option.maxHeight;
            if (maxHeight == null && height != null)
            {
                if (height.type == ValueOptionType.Percentage)
                {
                    num2 = (double)height.value * suggestedSize.height;
                    flag2 = true;
                }
                else if (height.type == ValueOptionType.Pixel)
                {
                    num2 = (double)height.value;
                    flag2 = true;
                }
            }
            else if (maxHeight != null)
            {
                if (maxHeight.type == ValueOptionType.Percentage)
                {
                    num2 = num3 = ((double)maxHeight.value * suggestedSize.height);
                }
                else if (maxHeight.type == ValueOptionType.Pixel)
                {
                    num2 = num3 = (double)maxHeight.value;
                }
            }
            // Except for Auto width, the measured width is replaced by the resolved width, so the
            // footer takes that width whatever the text needs.
            IRectangleViewMetricsResult rectangleViewMetricsResult = base._measure(render, DrawingFactory.buildSize(num, num2));
            if (!flag)
            {
                rectangleViewMetricsResult._size.width = num;
            }
            // Example: maxHeight of 50 px with text measuring 70 gives 50, and text measuring 30
            // stays 30; a height of 40 px gives 40 either way.
            if (rectangleViewMetricsResult._size.height > num3)
            {
                rectangleViewMetricsResult._size.height = num3;
            }
            else if (flag2)
            {
                rectangleViewMetricsResult._size.height = num2;
            }
            return rectangleViewMetricsResult;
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
            // The clip uses the footer's own laid-out rectangle, not the rectangle passed in.
            IRectangle rectangle2 = _getRectangle().clone();
            IClippingRegion clippingRegion = _RegionBuilder.defaultRegionBuilder.buildRectangleRegion((double?)rectangle2.left, (double?)rectangle2.top, (double?)rectangle2.width, (double?)rectangle2.height);
            // Off the footer's z level the text is drawn without the clip; on it the text is drawn
            // in a group clipped to the footer rectangle.
            if (_zLevel != context._currentZLevel)
            {
                _textView()._render(render, context);
                return;
            }
            render.drawGroup(null, clippingRegion, null, (IRender a) => _textView()._render(a, context));
        }

        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            // Only the footer's own z level can produce a hit.
            if (_zLevel != currentZLevel)
            {
                return null;
            }
            IRectangle rectangle = _getRectangle();
            if (rectangle != null && rectangle.contains(point))
            {
                IHitTestResult hitTestResult = new HitTestResult(point, this, this, ElementType.Footter, null);
                // A prediction that rejects the footer hit gives null and does not fall back to
                // the base hit test.
                if (prediction != null && !prediction.predicate(hitTestResult))
                {
                    return null;
                }
                return hitTestResult;
            }
            // Points outside the rectangle, or a rectangle not yet laid out, go to the base class.
            return base._hitTest(point, currentZLevel, prediction);
        }

        protected override IStyle _getStyle()
        {
            // Built once: no fill, the default border, then the config style, then the footer
            // style, with later layers overriding earlier ones.
            if (_style == null)
            {
                _style = _StyleUtility._buildStyle();
                _StyleUtility._applyFill(_style, _CssColor._none());
                _StyleUtility._applyStyle(_style, _ViewUtility._defaultBorderStyle());
                _OptionUtility._applyStyleOption(_style, _getDvConfigOption().style);
                _OptionUtility._applyStyleOption(_style, _option.style);
            }
            return _style;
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
                // Each read gives a new list holding one shape built from the current rectangle.
                return new List<IShape>
                {
                    this._shape()
                };
            }
        }

        public ElementType type
        {
            get
            {
                return ElementType.Footter;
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
            // These names return the footer itself; other names go to the base view.
            if (name == "footerView" || name == "headerFooterModel" || name == "viewModel" || name == "shape" || name == "styleModel")
            {
                return this;
            }
            return base.queryInterface(name);
        }
    }
}
