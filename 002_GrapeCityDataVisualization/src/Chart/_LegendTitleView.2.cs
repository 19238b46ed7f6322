/*
 * Measures, lays out, renders and hit-tests the title row of a legend. The title text comes from
 * the owning legend view, and all drawing goes to one text view that is created on first use. The
 * text style, overflow and alignment are resolved from the same sources: this legend's own
 * options, the plot area's legend option, the config legend option, and the plot-area and config
 * text styles. The text view and its style are built once and cached, so the option values they
 * read stay fixed from then on. Measure, layout and render calls are all passed on to that cached
 * text view.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;

    /// <summary>
    /// Owned by a legend view, which supplies the title text and the option object that every style
    /// lookup starts from.
    /// </summary>
    public class _LegendTitleView : _RectangleLayoutView<ILegendView>, ILegendTitleView
    {
        /// <summary>
        /// Null until _textView is first called, then reused for every later measure, layout,
        /// render and shape query.
        /// </summary>
        private ITextView _text = null;
        /// <summary>
        /// Holds the merged style from _getTextStyle; once it is set, it is never rebuilt.
        /// </summary>
        private IStyle _textStyle = null;

        public ElementType type
        {
            get
            {
                return ElementType.LegendTitle;
            }
        }

        public IViewModel parent
        {
            get
            {
                return this._legendView();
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
                // Reads the text view's rectangle, not this view's own rectangle, so the single
                // shape follows the text's last layout and is centred on it.
                var rectangle = this._textView()._getRectangle();
                var rectangleShape = new _RectangleShape(rectangle.center.x, rectangle.center.y, rectangle.width,
                    rectangle.height, 0);
                return new List<IShape>() {rectangleShape};
            }
        }

        public _LegendTitleView(ILegendView legendView) : base(legendView)
        {
        }

        public ILegendView _legendView()
        {
            return this._owner;
        }

        /// <summary>
        /// Starts from a style with no font size and applies up to ten sources. The five text
        /// styles come first: config, plot area, config legend, plot-area legend, and this legend.
        /// The title styles for config legend, plot-area legend and this legend follow, so the
        /// title settings are applied after every general text setting.
        /// </summary>
        private IStyle _getTextStyle()
        {
            IStyle style;
            if (this._textStyle == null)
            {
                double? fontSize = null;
                style = _StyleUtility._buildStyle(fontSize);
                // Both the plot-area legend option and the config legend option may be null, and
                // the checks below skip them in that case.
                var plotAreaDefinition = this._legendView()._getPlotAreaView()._getDefinition();
                var globalLegendOption = plotAreaDefinition._plotAreaOption.legend;
                var dvConfigOptionLegend = plotAreaDefinition._getDvConfigOption().legend;
                _OptionUtility._applyTextStyleOption(style, plotAreaDefinition._getDvConfigOption().textStyle);
                _OptionUtility._applyTextStyleOption(style, plotAreaDefinition._plotAreaOption.textStyle);

                if (dvConfigOptionLegend != null)
                {
                    if (dvConfigOptionLegend.textStyle != null)
                    {
                        _OptionUtility._applyTextStyleOption(style,
                            dvConfigOptionLegend.textStyle);
                    }
                }

                if (globalLegendOption != null)
                {
                    if (globalLegendOption.textStyle != null)
                    {
                        _OptionUtility._applyTextStyleOption(style, globalLegendOption.textStyle);
                    }
                }

                // This closes the text-style pass; the title-style pass below repeats the config
                // legend, plot-area legend and own-legend order.
                _OptionUtility._applyTextStyleOption(style, this._legendView()._option.textStyle);

                if (dvConfigOptionLegend != null)
                {
                    if (dvConfigOptionLegend.titleStyle != null)
                    {
                        _OptionUtility._applyTextStyleOption(style,
                            dvConfigOptionLegend.titleStyle);
                    }
                }

                if (globalLegendOption != null)
                {
                    if (globalLegendOption.titleStyle != null)
                    {
                        _OptionUtility._applyTextStyleOption(style, globalLegendOption.titleStyle);
                    }
                }

                _OptionUtility._applyTextStyleOption(style, this._legendView()._option.titleStyle);

                this._textStyle = style;
            }

            return this._textStyle;
        }

        /// <summary>
        /// Returns the first non-null overflow, most specific source first: this legend's title
        /// style, then the plot-area legend title style, then the config legend title style. The
        /// same three text styles come next, then the plot-area text style and the config text
        /// style. For example, with no title styles and only the plot-area text style setting an
        /// overflow, the first six checks leave res null and the seventh supplies the value. If
        /// nothing is set, Clip is passed as the fallback.
        /// </summary>
        public TextOverflow _textOverflow()
        {
            var plotAreaDefinition = this._legendView()._getPlotAreaView()._getDefinition();
            var globalLegendOption = plotAreaDefinition._plotAreaOption.legend;
            var dvConfigLegendOption = plotAreaDefinition._getDvConfigOption().legend;
            var legendOption = this._legendView()._option;
            TextOverflow? res = null;

            if (legendOption.titleStyle != null)
            {
                res = legendOption.titleStyle.overflow;
            }

            if (res == null && globalLegendOption != null && globalLegendOption.titleStyle != null)
            {
                res = globalLegendOption.titleStyle.overflow;
            }

            if (res == null && dvConfigLegendOption != null && dvConfigLegendOption.titleStyle != null)
            {
                res = dvConfigLegendOption.titleStyle.overflow;
            }

            if (res == null && legendOption.textStyle != null)
            {
                res = legendOption.textStyle.overflow;
            }

            if (res == null && globalLegendOption != null && globalLegendOption.textStyle != null)
            {
                res = globalLegendOption.textStyle.overflow;
            }

            if (res == null && dvConfigLegendOption != null && dvConfigLegendOption.textStyle != null)
            {
                res = dvConfigLegendOption.textStyle.overflow;
            }

            if (res == null && plotAreaDefinition._plotAreaOption.textStyle != null)
            {
                res = plotAreaDefinition._plotAreaOption.textStyle.overflow;
            }

            if (res == null && plotAreaDefinition._getDvConfigOption().textStyle != null)
            {
                res = plotAreaDefinition._getDvConfigOption().textStyle.overflow;
            }

            return res._toNonNullEnum(TextOverflow.Clip);
        }

        /// <summary>
        /// Walks the same eight sources in the same order as _textOverflow, but has no fallback, so
        /// it returns null when no source sets an alignment.
        /// </summary>
        private HAlign? _getTextAlignment()
        {
            var plotAreaDefinition = this._legendView()._getPlotAreaView()._getDefinition();
            var globalLegendOption = plotAreaDefinition._plotAreaOption.legend;
            var dvConfigLegendOption = plotAreaDefinition._getDvConfigOption().legend;
            var legendOption = this._legendView()._option;
            HAlign? res = null;

            if (legendOption.titleStyle != null)
            {
                res = legendOption.titleStyle.alignment;
            }

            if (res == null && globalLegendOption != null && globalLegendOption.titleStyle != null)
            {
                res = globalLegendOption.titleStyle.alignment;
            }

            if (res == null && dvConfigLegendOption != null && dvConfigLegendOption.titleStyle != null)
            {
                res = dvConfigLegendOption.titleStyle.alignment;
            }

            if (res == null && legendOption.textStyle != null)
            {
                res = legendOption.textStyle.alignment;
            }

            if (res == null && globalLegendOption != null && globalLegendOption.textStyle != null)
            {
                res = globalLegendOption.textStyle.alignment;
            }

            if (res == null && dvConfigLegendOption != null && dvConfigLegendOption.textStyle != null)
            {
                res = dvConfigLegendOption.textStyle.alignment;
            }

            if (res == null && plotAreaDefinition._plotAreaOption.textStyle != null)
            {
                res = plotAreaDefinition._plotAreaOption.textStyle.alignment;
            }

            if (res == null && plotAreaDefinition._getDvConfigOption().textStyle != null)
            {
                res = plotAreaDefinition._getDvConfigOption().textStyle.alignment;
            }

            return res;
        }

        /// <summary>
        /// The title, overflow, style and alignment are resolved only when this first runs. The
        /// fixed HAlign.Left and VAlign.Middle are passed alongside the resolved alignment, which
        /// may be null.
        /// </summary>
        public ITextView _textView()
        {
            if (this._text == null)
            {
                this._text = new _TextView(this, this._getTitle(), this._textOverflow(), null, HAlign.Left, VAlign.Middle, this._getTextStyle(), null, this._getTextAlignment(), null);
            }

            return this._text;
        }

        protected override string _getClassName()
        {
            return "_LegendTitleView";
        }

        private string _getTitle()
        {
            return this._legendView()._getTitle();
        }

        protected override IPaddingOption _paddings()
        {
            return _PaddingUtility._buildPadding();
        }

        /// <summary>
        /// When overflow is Clip, the caller's suggested size is discarded and the text is measured
        /// against a fixed 31 by 31 size. Every other overflow mode measures against the size the
        /// caller offered.
        /// </summary>
        protected override IRectangleViewMetricsResult _measureInnerContent(IRender render, ISize suggestedSize)
        {
            if (this._textOverflow() == TextOverflow.Clip)
            {
                suggestedSize = DrawingFactory.buildSize(31, 31);
            }
            
            return this._textView()._measure(render, suggestedSize);
        }

        /// <summary>
        /// This is the only place the text view receives its area, because the render step below
        /// passes no rectangle.
        /// </summary>
        protected override void _layoutInnerContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            this._textView()._layout(render, rectangle, context);
        }

        protected override void _renderInnerContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            this._textView()._render(render, context);
        }

        public string _getText()
        {
            return this._getTitle();
        }

        /// <summary>
        /// Answers only for the z-level being tested. A point inside this view's rectangle yields a
        /// LegendTitle result with this view as both element and owner. A supplied prediction can
        /// reject that result, and then null is returned without asking the base class. Points
        /// outside the rectangle, or tests made before any rectangle exists, fall through to the
        /// base hit test.
        /// </summary>
        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            if (this._zLevel != currentZLevel)
            {
                return null;
            }

            var rectangle = this._getRectangle();
            if (rectangle != null)
            {
                if (rectangle.contains(point))
                {
                    IHitTestResult res = new HitTestResult(point, this, this, ElementType.LegendTitle, null);

                    if (prediction != null)
                    {
                        if (prediction == null || !prediction.predicate(res))
                        {
                            return null;
                        }
                    }

                    return res;
                }
            }

            return base._hitTest(point, currentZLevel, prediction);

        }

        /// <summary>
        /// Both listed names return this instance; every other name is resolved by the base class.
        /// </summary>
        public override IQueryInterface queryInterface(string name)
        {
            if (name == "ILegendView" || name == "ILegendTitleView")
            {
                return this;
            }

            return base.queryInterface(name);
        }
    }
}
