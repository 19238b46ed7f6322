/*
 * Concrete data point annotation that shows text with an optional symbol in a
 * _RectangleBoxTextSymbolAnnotation built from the text group option. On refresh, the text is
 * either evaluated as an Excel expression or has bound values from the parent view substituted
 * into it. The style is composed in layers, ending with a rule-driven textStyle override.
 * Conditional rules can also replace the symbol. The item positions itself against an inner and an
 * outer rotated rectangle, according to group alignment or placement.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _TextAnnotationDataPointTextCartesianOverlayItemView<TOption, TDefinition, TOwnerView>
        : _BaseTextAnnotationDataPointOverlayItemView<TOption, TDefinition, TOwnerView>, IAnnotationOverlayItemView
        , IInnerAndOutterRotateRectLayouter, ITextGroupOverlayItemModel
        where TOption : class, ITextGroupOverlayOption
        where TDefinition : class, IOverlayDefinition
        where TOwnerView : class, IAnnotationOverlayView, IWithDefinition<TDefinition>, IWithOption<TOption>
    {
        public _TextAnnotationDataPointTextCartesianOverlayItemView(TOwnerView overlayView, ICartesianPointView pointView) : base(overlayView, pointView)
        {
        }
        /// <summary>
        /// Reads and writes go straight to the annotation, so the value is lost if the annotation
        /// is replaced.
        /// </summary>
        public ITextPlotTextSymbolOption symbol
        {
            get
            {
                return _rectangleBoxTextSymbolAnnotation().symbol;
            }
            set
            {
                _rectangleBoxTextSymbolAnnotation().symbol = value;
            }
        }
        /// <summary>
        /// The value comes from _innerProperty with the option's text as fallback and is converted
        /// to a string, or to null.
        /// </summary>
        public string text { get { return _AnyTypeUtility._toStringOrNull(_innerProperty("text", _getOption().text, false)); } }
        /// <summary>
        /// Created empty on first access. Conditional rules reach it through
        /// _getRuleActionObject("textStyle"), and it is applied last when styling, so it sits on
        /// top of the earlier layers.
        /// </summary>
        private ITextStyleOption __textStyle;
        public ITextStyleOption textStyle
        {
            get
            {
                if (__textStyle == null)
                {
                    __textStyle = new _TextStyleOption(null, null);
                }
                return __textStyle;
            }
        }
        public _RectangleBoxTextSymbolAnnotation _rectangleBoxTextSymbolAnnotation() { return _annotation as _RectangleBoxTextSymbolAnnotation; }
        /// <summary>
        /// Overflow and alignment become null when the option has no textStyle, leaving them to the
        /// annotation's defaults.
        /// </summary>
        protected override IAnnotation _createAnnotation()
        {
            var textStyle = _getOption().textStyle;
            var position = _getOption().position;
            var placement = _getOption().placement;
            var overflow = textStyle == null ? (TextOverflow?)null : textStyle.overflow;
            var alignment = textStyle == null ? (HAlign?)null : textStyle.alignment;
            return new _RectangleBoxTextSymbolAnnotation(null, null, position, placement, overflow, alignment)
            {
                rotate = _getOption().angle,
                symbol = _getOption().symbol,
                fixedWidth = _getOption().width,
            };
        }
        /// <summary>
        /// An Excel expression returns early, so bound-value substitution is never applied to it.
        /// </summary>
        protected override void _customizeAnnotation(IAnnotation annotation)
        {
            var runAnnotation = annotation as _RectangleBoxTextSymbolAnnotation;
            var text = this.text;
            if (_OverlayExpression._isExcelExpression(text))
            {
                runAnnotation._text(_parseExcelExpression(text));//get_TEXT的時候判斷類型，如果是Excel表裡式，這邊做Excel運算
                return;
            }

            runAnnotation._text(_AnnotationLib._parseTextBoundValues(_getParentView(), text));  //get_TEXT的時候判斷類型，這裡做文本運算
        }
        /// <summary>
        /// The symbol is copied from the option again after base initialization, undoing any change
        /// made in between.
        /// </summary>
        public override void initialize()
        {
            base.initialize();

            _rectangleBoxTextSymbolAnnotation().symbol = _getOption().symbol;
        }

        /// <summary>
        /// After the base rules and refresh run, the proxy is asked for "symbol". A missing result
        /// keeps the current symbol, and a result with a null value removes it. Any other value is
        /// cloned, so the annotation never shares the rule's option object.
        /// </summary>
        public override void _runConditionalFormatRules()
        {
            base._runConditionalFormatRules();
            var ann = _rectangleBoxTextSymbolAnnotation();
            if (_proxy() != null)
            {
                var result = _proxy().get("symbol", true);
                if (result != null)
                {
                    if (result.value == null)
                    {
                        ann.symbol = null;
                        return;
                    }
                    ann.symbol = _TextPlotTextSymbolOptionCloneMarker._textPlotTextSymbolOptionCloneMarker._cloneOf((ITextPlotTextSymbolOption)result.value);
                }
            }
        }
        /// <summary>
        /// Before each layout, the text width is capped at the current width of the owner's plot
        /// rectangle.
        /// </summary>
        protected override void _beforeAnnotationLayout()
        {
            _rectangleBoxTextSymbolAnnotation().maxWidth = _owner._getPlotView()._rectangle().width;
        }

        /// <summary>
        /// Built once from the option's style and then cached, so later changes to option.style are
        /// not picked up.
        /// </summary>
        IStyle _style;
        IStyle __style()
        {
            if (_style == null)
            {
                _style = _StyleUtility._buildStyle(null, null, null, null, (0), null, null);
                _OptionUtility._applyStyleOption(_style, _getOption().style);
            }
            return _style;
        }
        /// <summary>
        /// Layers in order: a clone of the cached base style, a fixed text fill, an emptied font
        /// size, the option's textStyle, the internal style model, then the rule-driven textStyle.
        /// Each later layer is applied on top of the earlier ones.
        /// </summary>
        protected override void _customizeAnnotationStyle(IAnnotation annotation)
        {
            var style = _StyleCloneMaker._styleCloneMaker._cloneOf(__style());
            style.textFill = "rgb(60,192,192)";
            style.fontSize = "";
            _OptionUtility._applyTextStyleOption(style, _getOption().textStyle);
            _OptionUtility._applyStyleOption(style, _internalStyleOptionModel);
            _OptionUtility._applyTextStyleOption(style, __textStyle);
            annotation._applyCustomStyle(style);
        }
        public _RectangleShape layoutWithInnerAndOutterRotateRect(_RectangleShape inner, _RectangleShape outter)
        {
            var option = (ITextGroupOverlayOption)_getOption();
            return __layoutWithInnerAndOutterRotateRect(option.hAlign, option.vAlign, option.groupAlign, option.placement, inner, outter);
        }
        /// <summary>
        /// With a group alignment set, the horizontal alignment takes it and the outer rectangle is
        /// returned as a copy. Otherwise the outer center is projected onto the inner rectangle's
        /// edge axes. Example: inner unrotated, centered at (0,0), leftTop (-10,-5), leftBottom
        /// (-10,5), rightTop (10,-5), outer center (30,20). Then leftDir is (0,1), topDir is (1,0)
        /// and the offset is (30,20). Top placement gives center (0,20) with the outer height; Left
        /// gives center (30,0) with the outer width.
        /// </summary>
        private _RectangleShape __layoutWithInnerAndOutterRotateRect(AnnotationAlign hAlign, AnnotationAlign vAlign, AnnotationAlign? glAlign, Placement placement, _RectangleShape leftObj, _RectangleShape rightObj)
        {
            var annotation = _rectangleBoxTextSymbolAnnotation();

            if (glAlign.HasValue)
            {
                annotation.hAlign = _EnumExtension._toNonNullEnum(glAlign, hAlign);
                return rightObj.clone() as _RectangleShape;
            }

            var leftCenter = leftObj.center;
            var rightCenter = rightObj.center;

            var leftDir = _Vector2dFactory._buildVectorByTwoPoints(leftObj.leftTop.x, leftObj.leftTop.y, leftObj.leftBottom.x, leftObj.leftBottom.y)._normalize();
            var topDir = _Vector2dFactory._buildVectorByTwoPoints(leftObj.leftTop.x, leftObj.leftTop.y, leftObj.rightTop.x, leftObj.rightTop.y)._normalize();

            var dirToRightCenter = _Vector2dFactory._buildVectorByTwoPoints(leftCenter.x, leftCenter.y, rightCenter.x, rightCenter.y);
            // Moves from the inner center along the left edge by the offset's projection on it,
            // lining up with the outer center along that edge.
            var distanceInfTop = _Vector2dUtility._endPoint(leftCenter.x, leftCenter.y, leftDir, dirToRightCenter._dot(leftDir));
            var distanceInfRight = _Vector2dUtility._endPoint(leftCenter.x, leftCenter.y, topDir, dirToRightCenter._dot(topDir));

            var size = leftObj.size;
            // Any placement not listed keeps the inner center and size unchanged.
            switch (placement)
            {
                case Placement.Auto:
                case Placement.Top:
                case Placement.Bottom:
                    size.height = rightObj.size.height;
                    leftCenter = DrawingFactory.buildPoint(distanceInfTop._x, distanceInfTop._y);
                    break;
                case Placement.Left:
                case Placement.Right:
                    size.width = rightObj.size.width;
                    leftCenter = DrawingFactory.buildPoint(distanceInfRight._x, distanceInfRight._y);
                    break;
            }

            annotation.hAlign = hAlign;
            annotation.vAlign = vAlign;

            return new _RectangleShape(leftCenter.x, leftCenter.y, size.width, size.height, leftObj.angle);
        }
        /// <summary>
        /// Lets conditional rules that target "textStyle" write into the lazily created override.
        /// </summary>
        protected override object _getRuleActionObject(string overlayItemPropertyName)
        {
            if (overlayItemPropertyName == "textStyle")
            {
                return textStyle;
            }
            return base._getRuleActionObject(overlayItemPropertyName);
        }
        /// <summary>
        /// Unlike the base class, this method offers every interface name to the annotation before
        /// falling back to the base class.
        /// </summary>
        public override IQueryInterface queryInterface(string name)
        {
            if (name == nameof(ITextGroupOverlayItemModel))
            {
                return this;
            }
            var text = _rectangleBoxTextSymbolAnnotation().queryInterface(name);
            if (text != null)
            {
                return text;
            }
            return base.queryInterface(name);
        }
    }
}
