/*
 * Abstract base for the text label drawn beside a Sankey node, keeping one lazily built text view
 * plus the location and angle a subclass layout sets. Subclasses implement _layout and
 * _getNodeView; _layout is expected to use _measureLabelSize and the option helpers, then store
 * results through _setTextLocation and _setTextAngle. _drawView then renders the cached text view,
 * rotated about the stored location when an angle is set. Style, overflow and alignment are drawn
 * from the layered configuration: global config, plot area, plot config and the label's own text
 * option. An overlap flag, set from outside, hides the label without touching the base visibility
 * rules.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _SankeyNodeLabelView<TNodeView> : _BaseView<TNodeView>, ISankeyNodeLabelView
        where TNodeView : class, ISankeyNodeView
    {
        /// <summary>
        /// Layout results: where the text is anchored and its rotation in radians; both stay null
        /// until a subclass layout sets them.
        /// </summary>
        IPoint _textLocation;
        double? _textAngle;
        /// <summary>
        /// Cached text view, built on first use by _getTextView.
        /// </summary>
        ITextView _textView;

        /// <summary>
        /// Null means overlap has not been decided; only true hides the label.
        /// </summary>
        bool? _overlap;

        protected readonly IPlotConfigTextOption _textOption;
        protected readonly string _text;

        public abstract void _layout(IRender render, IRenderContext context);
        protected abstract TNodeView _getNodeView();

        /// <summary>
        /// The text and option are fixed for the label's life, and the text view is not built here,
        /// since it needs the node view from _getNodeView.
        /// </summary>
        public _SankeyNodeLabelView(TNodeView nodeView, string text, IPlotConfigTextOption option) : base(nodeView)
        {
            _text = text;
            _textOption = option;
            _textView = null;
            _textLocation = null;
            _textAngle = null;
        }

        /// <summary>
        /// Only an explicit true overlap hides the label; null or false defer to the base view's
        /// visibility.
        /// </summary>
        public override bool _isVisible()
        {
            if (_overlap != null && _overlap == true)
            {
                return false;
            }

            return base._isVisible();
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
        /// Rectangle of the text view around its centre, rotated by the stored angle, or by 0 when
        /// no angle was set, for use in overlap tests.
        /// </summary>
        public IRectangleShape _getRotatedRectangle()
        {
            var rect = _getTextView()._getRectangle();

            return new _RectangleShape(rect.center.x, rect.center.y, rect.width, rect.height, _Utility._toNonNullNumber(_getTextAngle(), 0));
        }

        public string _getText() { return _text; }

        /// <summary>
        /// Labels never report a hit, so pointer hits go to other views.
        /// </summary>
        public IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction) { return null; }

        /// <summary>
        /// The text view is built once with the style, overflow and alignment read at that moment,
        /// so option changes after the first call are not picked up.
        /// </summary>
        protected ITextView _getTextView()
        {
            if (_textView == null)
            {
                _textView = new _TextView(this, _text,
                    _labelOverflow(_getNodeView(), _textOption),
                    _labelPadding(),
                    _horizontalAlignment(),
                    _verticalAlignment(),
                    _style(_getNodeView(), _textOption),
                    null,
                    _alignment(_getNodeView(), _textOption),
                    null);
            }

            return _textView;
        }

        protected IRectangleViewMetricsResult _measureLabelSize(IRender render, ISize suggestedSize)
        {
            return _getTextView()._measure(render, suggestedSize);
        }

        /// <summary>
        /// A text option without maxWidth yields 30.
        /// </summary>
        protected double _getMaxWidth(IPlotConfigTextOption textOption)
        {
            var maxWidth = textOption.maxWidth;

            if (maxWidth == null)
            {
                return 30;
            }

            return maxWidth.Value;
        }

        /// <summary>
        /// A null option, a missing position and Auto all resolve to Outside.
        /// </summary>
        protected TextPosition _getTextPosition(IPlotConfigTextOption textOption)
        {

            TextPosition? position = null;

            if (textOption != null)
            {
                position = textOption.position;

                if (position == TextPosition.Auto)
                {
                    position = null;
                }
            }

            return _EnumExtension._toNonNullEnum(position, TextPosition.Outside);
        }

        /// <summary>
        /// Auto is treated as Top, and any placement outside the listed cases falls back to Bottom.
        /// </summary>
        protected Position _getPosition(Placement placement)
        {
            var position = Position.Bottom;

            switch (placement)
            {
                case Placement.Auto:
                case Placement.Top:
                    position = Position.Top;
                    break;
                case Placement.Left:
                    position = Position.Left;
                    break;
                case Placement.Right:
                    position = Position.Right;
                    break;
                case Placement.Bottom:
                    position = Position.Bottom;
                    break;
                default:
                    break;
            }

            return position;
        }

        protected IPoint _getTextLocation()
        {
            return _textLocation;
        }

        protected void _setTextLocation(IPoint value)
        {
            _textLocation = value;
        }

        protected double? _getTextAngle()
        {
            return _textAngle;
        }

        protected void _setTextAngle(double? value)
        {
            _textAngle = value;
        }

        /// <summary>
        /// Option angles are in degrees and are converted to radians, so 90 becomes about 1.5708;
        /// no option or no angle gives null.
        /// </summary>
        protected double? _getTextAngleFromOption(IPlotConfigTextOption textOption)
        {
            if (textOption != null && textOption.angle != null)
            {
                return _Utility._degreeToRadian(textOption.angle.Value);
            }

            return null;
        }

        /// <summary>
        /// Rotation is applied only when both a location and a non-zero angle exist; otherwise the
        /// text is drawn unrotated.
        /// </summary>
        protected override void _drawView(IRender render, IRenderContext context)
        {
            IMatrix transform = null;

            var textLocation = _getTextLocation();
            var textAngle = _getTextAngle();

            if (textLocation != null &&
                textAngle != null &&
                textAngle.Value != 0)
            {
                transform = _MatrixUtility._buildRotateMatrix(textAngle.Value, _getTextLocation());
            }

            // The transform is assigned on every draw, so a null here clears any rotation left
            // from an earlier draw.
            _getTextView()._transform = transform;
            _getTextView()._render(render, context);
        }

        /// <summary>
        /// Builds the label style in layers, from the global config down to the label's own option,
        /// each applied over the previous one.
        /// </summary>
        IStyle _style(TNodeView nodeView, IPlotConfigTextOption textOption)
        {
            var textStyle = _StyleUtility._buildStyle();

            var plotView = nodeView._getSankeyPlotView();

            _OptionUtility._applyTextStyleOption(textStyle, plotView._getPlotDefinition()._getDvConfigOption().textStyle);
            _OptionUtility._applyTextStyleOption(textStyle, plotView._getPlotDefinition()._getPlotAreaOption().textStyle);
            _OptionUtility._applyTextStyleOption(textStyle, plotView._getPlotDefinition()._plotConfigOption.textStyle);
            _OptionUtility._applyTextStyleOption(textStyle, textOption.textStyle);

            // The fill is reset to none before the style options are applied, so the label gets no
            // background unless one of those options supplies a fill.
            _StyleUtility._applyFill(textStyle, _CssColor._none());

            _OptionUtility._applyFillStyleFromStyleOption(textStyle, plotView._getPlotDefinition()._getDvConfigOption().style);
            _OptionUtility._applyFillStyleFromStyleOption(textStyle, plotView._getPlotDefinition()._getPlotAreaOption().style);
            _OptionUtility._applyFillStyleFromStyleOption(textStyle, textOption.style);

            // Default border settings and the node's palette colour form the stroke base, which
            // style options below may then override.
            _StyleUtility._applyStyle(textStyle, _ViewUtility._defaultBorderStyle());
            _StyleUtility._applyStroke(textStyle, _defaultStrokeColor(nodeView));

            _OptionUtility._applyLineStyleFromStyleOption(textStyle, plotView._getPlotDefinition()._getDvConfigOption().style);
            _OptionUtility._applyLineStyleFromStyleOption(textStyle, plotView._getPlotDefinition()._getPlotAreaOption().style);
            _OptionUtility._applyLineStyleFromStyleOption(textStyle, textOption.style);

            return textStyle;
        }

        protected IColor _defaultStrokeColor(TNodeView nodeView)
        {
            return nodeView._paletteColor;
        }

        /// <summary>
        /// Searches from the most specific source outwards: text option, plot config, plot area,
        /// then global config, taking the first overflow that is set, else Clip.
        /// </summary>
        TextOverflow _labelOverflow(TNodeView nodeView, IPlotConfigTextOption textOption)
        {
            var plotView = nodeView._getSankeyPlotView();

            var overflow = textOption?.textStyle?.overflow;
            var plotDefinition = plotView._getPlotDefinition();

            if (overflow == null)
            {
                if (plotDefinition._plotConfigOption.textStyle != null)
                {
                    overflow = plotDefinition._plotConfigOption.textStyle.overflow;
                }
            }

            if (overflow == null)
            {
                if (plotDefinition._getPlotAreaOption().textStyle != null)
                {
                    overflow = plotDefinition._getPlotAreaOption().textStyle.overflow;
                }
            }

            if (overflow == null)
            {
                if (plotDefinition._getDvConfigOption().textStyle != null)
                {
                    overflow = plotDefinition._getDvConfigOption().textStyle.overflow;
                }
            }

            return _EnumExtension._toNonNullEnum(overflow, TextOverflow.Clip);
        }

        /// <summary>
        /// Fixed padding of 24 on every side.
        /// </summary>
        IPaddingOption _labelPadding()
        {
            var padding = 24d;
            return _PaddingUtility._buildPadding(padding, padding, padding, padding);
        }

        HAlign _horizontalAlignment()
        {
            return HAlign.Left;
        }

        VAlign _verticalAlignment()
        {
            return VAlign.Middle;
        }

        /// <summary>
        /// Same lookup order as the overflow search; when no layer sets an alignment the result
        /// stays null and goes to the text view as such.
        /// </summary>
        HAlign? _alignment(TNodeView nodeView, IPlotConfigTextOption textOption)
        {
            var plotView = nodeView._getSankeyPlotView();

            var alignment = textOption?.textStyle?.alignment;
            var plotDefinition = plotView._getPlotDefinition();

            if (alignment == null)
            {
                if (plotDefinition._plotConfigOption.textStyle != null)
                {
                    alignment = plotDefinition._plotConfigOption.textStyle.alignment;
                }
            }

            if (alignment == null)
            {
                if (plotDefinition._getPlotAreaOption().textStyle != null)
                {
                    alignment = plotDefinition._getPlotAreaOption().textStyle.alignment;
                }
            }

            if (alignment == null)
            {
                if (plotDefinition._getDvConfigOption().textStyle != null)
                {
                    alignment = plotDefinition._getDvConfigOption().textStyle.alignment;
                }
            }

            return alignment;
        }
    }
}
