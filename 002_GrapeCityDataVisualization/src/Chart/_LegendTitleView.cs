/*
 * Wraps a legend's title in a single text view that is created on first use and then measured,
 * laid out and rendered on the legend's behalf. The owner is always the legend view passed to the
 * constructor, and it supplies the title text and the legend's own options. The text style is
 * built once, by layering text and title style options from the global config, the plot area and
 * the legend. Overflow and alignment are resolved on their own by checking the same sources in the
 * reverse order and taking the first value that is set. The view also exposes one rectangle shape
 * for its text, answers hit tests inside its rectangle at its own z level, and answers interface
 * queries by name.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _LegendTitleView
        : _RectangleLayoutView<ILegendView>, ILegendTitleView, IView, IQueryInterface, IRectangleView, IRectangleViewMetrics,
          IRectangleLayoutView, ILabelView, IViewWithHitTest, ILegendTitleModel, IViewModel, IModel, IShapeModel
    {
        /// <summary>
        /// Created by the first call to _textView and reused afterwards. Title, overflow, style and
        /// alignment are read only at that moment, so later changes to the legend's options do not
        /// reach this instance.
        /// </summary>
        private ITextView _titleTextView;
        /// <summary>
        /// Merged title style, built on the first call to _titleStyle and returned from then on.
        /// </summary>
        private IStyle _titleStyleCache;

        public ElementType type
        {
            get { return ElementType.LegendTitle; }
        }

        public IViewModel parent
        {
            get { return _ViewUtility._findViewModel(_owner); }
        }

        public string title
        {
            get { return _getTitle(); }
        }

        public List<IShape> shapes
        {
            // Returns a one-element list with a rectangle shape centred on the text view's
            // rectangle and sized to match it. Reading this property creates the text view if it
            // does not exist yet.
            get
            {
                IRectangle rect = _textView()._getRectangle();
                _RectangleShape shape = new _RectangleShape(rect.center.x, rect.center.y, rect.width, rect.height, 0);
                return new List<IShape> { shape };
            }
        }

        public ILegendView _legendView()
        {
            return _owner;
        }

        private IStyle _titleStyle()
        {
            // Applies options from the broadest to the most specific: config, then plot area, then
            // the legend itself. This is done first for textStyle and then for titleStyle. It is
            // the reverse of the order in which _textOverflow and _titleAlignment look values up.
            if (_titleStyleCache == null)
            {
                IPlotAreaDefinition definition = _legendView()._getPlotAreaView()._getDefinition();
                IGlobalLegendOption plotAreaLegend = definition._plotAreaOption.legend;
                IGlobalLegendOption configLegend = definition._getDvConfigOption().legend;

                // Starts from a style with every part left unset, so only the options applied
                // below contribute.
                IStyle style = _StyleUtility._buildStyle(null, null, null, null, null, null, null);
                _OptionUtility._applyTextStyleOption(style, definition._getDvConfigOption().textStyle);
                _OptionUtility._applyTextStyleOption(style, definition._plotAreaOption.textStyle);

                // The config-level and plot-area-level legend options are optional, and each is
                // skipped when it or its style is absent.
                if (configLegend != null && configLegend.textStyle != null)
                {
                    _OptionUtility._applyTextStyleOption(style, configLegend.textStyle);
                }
                if (plotAreaLegend != null && plotAreaLegend.textStyle != null)
                {
                    _OptionUtility._applyTextStyleOption(style, plotAreaLegend.textStyle);
                }
                _OptionUtility._applyTextStyleOption(style, _legendView()._option.textStyle);

                if (configLegend != null && configLegend.titleStyle != null)
                {
                    _OptionUtility._applyTextStyleOption(style, configLegend.titleStyle);
                }
                if (plotAreaLegend != null && plotAreaLegend.titleStyle != null)
                {
                    _OptionUtility._applyTextStyleOption(style, plotAreaLegend.titleStyle);
                }
                _OptionUtility._applyTextStyleOption(style, _legendView()._option.titleStyle);

                _titleStyleCache = style;
            }
            return _titleStyleCache;
        }

        public TextOverflow _textOverflow()
        {
            IPlotAreaDefinition definition = _legendView()._getPlotAreaView()._getDefinition();
            ILegendOption option = _legendView()._option;
            IGlobalLegendOption plotAreaLegend = definition._plotAreaOption.legend;
            IGlobalLegendOption configLegend = definition._getDvConfigOption().legend;

            // First non-null wins, in this order: the legend's titleStyle, the plot-area legend
            // titleStyle, the config legend titleStyle, then the same three textStyles, then the
            // plot-area textStyle and the config textStyle. For example, if the config legend
            // titleStyle sets an overflow and the legend's own textStyle sets another, the title
            // style value wins because title styles are checked first.
            TextOverflow? overflow = option.titleStyle != null ? option.titleStyle.overflow : null;
            if (!overflow.HasValue && plotAreaLegend != null && plotAreaLegend.titleStyle != null)
            {
                overflow = plotAreaLegend.titleStyle.overflow;
            }
            if (!overflow.HasValue && configLegend != null && configLegend.titleStyle != null)
            {
                overflow = configLegend.titleStyle.overflow;
            }
            if (!overflow.HasValue && option.textStyle != null)
            {
                overflow = option.textStyle.overflow;
            }
            if (!overflow.HasValue && plotAreaLegend != null && plotAreaLegend.textStyle != null)
            {
                overflow = plotAreaLegend.textStyle.overflow;
            }
            if (!overflow.HasValue && configLegend != null && configLegend.textStyle != null)
            {
                overflow = configLegend.textStyle.overflow;
            }
            if (!overflow.HasValue && definition._plotAreaOption.textStyle != null)
            {
                overflow = definition._plotAreaOption.textStyle.overflow;
            }
            if (!overflow.HasValue && definition._getDvConfigOption().textStyle != null)
            {
                overflow = definition._getDvConfigOption().textStyle.overflow;
            }
            // Falls back to TextOverflow.None when no source sets an overflow.
            return _EnumExtension._toNonNullEnum<TextOverflow>(overflow, TextOverflow.None);
        }

        /// <summary>
        /// Uses the same lookup order as _textOverflow, but returns null instead of a default when
        /// nothing is set. That null is passed straight to the text view.
        /// </summary>
        private HAlign? _titleAlignment()
        {
            IPlotAreaDefinition definition = _legendView()._getPlotAreaView()._getDefinition();
            ILegendOption option = _legendView()._option;
            IGlobalLegendOption plotAreaLegend = definition._plotAreaOption.legend;
            IGlobalLegendOption configLegend = definition._getDvConfigOption().legend;

            HAlign? alignment = option.titleStyle != null ? option.titleStyle.alignment : null;
            if (!alignment.HasValue && plotAreaLegend != null && plotAreaLegend.titleStyle != null)
            {
                alignment = plotAreaLegend.titleStyle.alignment;
            }
            if (!alignment.HasValue && configLegend != null && configLegend.titleStyle != null)
            {
                alignment = configLegend.titleStyle.alignment;
            }
            if (!alignment.HasValue && option.textStyle != null)
            {
                alignment = option.textStyle.alignment;
            }
            if (!alignment.HasValue && plotAreaLegend != null && plotAreaLegend.textStyle != null)
            {
                alignment = plotAreaLegend.textStyle.alignment;
            }
            if (!alignment.HasValue && configLegend != null && configLegend.textStyle != null)
            {
                alignment = configLegend.textStyle.alignment;
            }
            if (!alignment.HasValue && definition._plotAreaOption.textStyle != null)
            {
                alignment = definition._plotAreaOption.textStyle.alignment;
            }
            if (!alignment.HasValue && definition._getDvConfigOption().textStyle != null)
            {
                alignment = definition._getDvConfigOption().textStyle.alignment;
            }
            return alignment;
        }

        public ITextView _textView()
        {
            if (_titleTextView == null)
            {
                // The text is centred horizontally and vertically inside the view, and the
                // resolved title alignment is passed as a separate argument. Calling this also
                // fills the style cache through _titleStyle.
                _titleTextView = new _TextView(this, _getTitle(), _textOverflow(), null, HAlign.Center, VAlign.Center, _titleStyle(), null, _titleAlignment(), null);
            }
            return _titleTextView;
        }

        protected override string _getClassName()
        {
            return "_LegendTitleView";
        }

        private string _getTitle()
        {
            return _legendView()._getTitle();
        }

        protected override IPaddingOption _paddings()
        {
            // Builds padding with all four sides left unset.
            return _PaddingUtility._buildPadding(default(double?), default(double?), default(double?), default(double?));
        }

        public _LegendTitleView(ILegendView legendView) : base(legendView)
        {
        }

        protected override IRectangleViewMetricsResult _measureInnerContent(IRender render, ISize suggestedSize)
        {
            // With overflow None, the caller's suggested size is replaced by a fixed 30 by 30
            // before the text is measured. Any other overflow mode measures against the size the
            // caller offered.
            if (_textOverflow() == TextOverflow.None)
            {
                suggestedSize = DrawingFactory.buildSize(30, 30);
            }
            return _textView()._measure(render, suggestedSize);
        }

        protected override void _layoutInnerContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            _textView()._layout(render, rectangle, context);
        }

        protected override void _renderInnerContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            _textView()._render(render, context);
        }

        public string _getText()
        {
            return _getTitle();
        }

        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            // Only hits at this view's own z level count. Other levels return null without
            // checking the base class.
            if (_zLevel != currentZLevel)
            {
                return null;
            }
            IRectangle rectangle = _getRectangle();
            // A point inside the rectangle yields a LegendTitle hit. If a prediction rejects that
            // hit, the result is null and the base class is not consulted. Points outside the
            // rectangle, or a rectangle that is not set, go to the base implementation.
            if (rectangle != null && rectangle.contains(point))
            {
                IHitTestResult result = new HitTestResult(point, this, this, ElementType.LegendTitle, null);
                if (prediction != null && !prediction.predicate(result))
                {
                    return null;
                }
                return result;
            }
            return base._hitTest(point, currentZLevel, prediction);
        }

        public override IQueryInterface queryInterface(string name)
        {
            // The interface names listed here resolve to this instance, and every other name is
            // left to the base class.
            if (name == "ILegendTitleView" || name == "ILegendTitleModel" || name == "ILabelView"
                || name == "IViewWithHitTest" || name == "IQueryInterface")
            {
                return this;
            }
            return base.queryInterface(name);
        }
    }
}
