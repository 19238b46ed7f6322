/*
 * Text annotation item for one point, drawn as a rotated text box with an optional symbol. Its
 * _RectangleBoxTextSymbolAnnotation is built from the group option's position, placement,
 * overflow, alignment, angle, symbol and width. The text is resolved either as an Excel expression
 * or as a template of bound values from the parent view. Style is layered from a cached default
 * through option and rule styles, and conditional format rules can replace or clear the symbol.
 * During layout the inner rectangle is aligned against an outer one according to placement or
 * group alignment.
 */
using System;
using System.Text.Json;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
    public class _TextPointTextAnnotationOverlayItemView : _TextPointAnnotationOverlayItemView, IInnerAndOutterRotateRectLayouter, ITextGroupOverlayItemModel
    {
        public _TextPointTextAnnotationOverlayItemView(IAnnotationOverlayView overlayView, ICartesianPointView pointView) : base(overlayView, pointView) { }

        #region Attribute

        private IStyle _style;
        private ITextStyleOption _textStyle;
        /// <summary>
        /// Reads and writes go straight to the annotation, so the symbol always lives there.
        /// </summary>
        public ITextPlotTextSymbolOption symbol
        {
            get => _rectangleBoxTextSymbolAnnotation().symbol;
            set => _rectangleBoxTextSymbolAnnotation().symbol = value;
        }

        public string text => _AnyTypeUtility._toStringOrNull(_innerProperty("adaptiveThreshold", _option().text));
        public ITextStyleOption textStyle
        {
            get
            {
                // Created on first use; rule actions aimed at textStyle write into this object,
                // and _customizeAnnotationStyle applies it last.
                if (_textStyle == null)
                {
                    _textStyle = new _TextStyleOption(null);
                }
                return _textStyle;
            }
        }

        /// <summary>
        /// The cast gives null if the annotation is another type; every member here relies on
        /// _createAnnotation having made it.
        /// </summary>
        public _RectangleBoxTextSymbolAnnotation _rectangleBoxTextSymbolAnnotation() => _annotation as _RectangleBoxTextSymbolAnnotation;
        public ITextGroupOverlayOption _option() => _getAnnotationOverlayView()._getAnnotationOverlayDefinition()._getAnnotationOverlayOption() as ITextGroupOverlayOption;
        #endregion

        #region Create
        protected override IAnnotation _createAnnotation()
        {
            ITextStyleOption textStyle = _option().textStyle;
            var position = _option().position;
            var placement = _option().placement;
            TextOverflow? overflow = null;
            HAlign? hAlign = null;
            // Overflow and alignment stay null when the option has no text style, leaving the
            // annotation's own defaults.
            if (textStyle != null)
            {
                overflow = textStyle.overflow;
            }
            if (textStyle != null)
            {
                hAlign = textStyle.alignment;
            }
            return new _RectangleBoxTextSymbolAnnotation(null, null, position, placement, overflow, hAlign)
            {
                rotate = _option().angle,
                symbol = _option().symbol,
                fixedWidth = _option().width
            };
        }
        protected override void _customizeAnnotation(IAnnotation annotation)
        {
            var _annotation = annotation as _RectangleBoxTextSymbolAnnotation;
            string text = this.text;
            // An Excel expression is evaluated as a whole; any other text has its bound
            // placeholders resolved against the parent view, which is the point view once binding
            // succeeded.
            if (_OverlayExpression._isExcelExpression(text))
            {
                _annotation._text(_parseExcelExpression(text));
            }
            else
            {
                _annotation._text(AnnotationLib._parseTextBoundValues(_getParentView(), text));
            }
        }
        public override void initialize()
        {
            base.initialize();
            // Resets the symbol to the option's value on each initialization, before useData runs
            // the rules.
            _rectangleBoxTextSymbolAnnotation().symbol = _option().symbol;
        }
        public override void _runConditionalFormatRules()
        {
            base._runConditionalFormatRules();
            var _annotation = _rectangleBoxTextSymbolAnnotation();
            if (_proxy() != null)
            {
                // A "SYMBOL" rule result with a null value removes the symbol; any other value has
                // its properties copied into the current symbol object rather than replacing it.
                var colorResult = _proxy().get("SYMBOL", true);
                if (colorResult != null)
                {
                    if (colorResult.value == null)
                    {
                        _annotation.symbol = null;
                    }
                    else
                    {
                        ObjectExtension.assign<ITextPlotTextSymbolOption>(_annotation.symbol, colorResult.value);
                    }
                }
            }
        }
        #endregion

        #region Layout
        protected override void _beforeAnnotationLayout()
        {
            // Caps the box width to the plot view's width before each layout, so the text wraps or
            // overflows within the plot.
            _rectangleBoxTextSymbolAnnotation().maxWidth = _owner._getPlotView()._rectangle().width;
        }
        #endregion

        #region Style
        IStyle _defaultStyle()
        {
            // Built and cached on first use, with the option style applied once.
            if (_style == null)
            {
                _style = _StyleUtility._buildStyle(null, null, null, "0px", 0, null, null);
                _OptionUtility._applyStyleOption(_style, _option().style);
            }
            return _style;
        }

        protected override void _customizeAnnotationStyle(IAnnotation annotation)
        {
            // Later layers override earlier ones: the cloned default, then fixed text fill and
            // 12px font, then the option's text style, the internal style model, and last the text
            // style set by rule actions.
            var style = _StyleCloneMaker._styleCloneMaker._cloneOf(_defaultStyle());
            style.textFill = "color.sys_context_info_weak";
            style.fontSize = "12px";
            _OptionUtility._applyTextStyleOption(style, _option().textStyle);
            _OptionUtility._applyStyleOption(style, _internalStyleOptionModel);
            _OptionUtility._applyTextStyleOption(style, _textStyle);
            annotation._applyCustomStyle(style);
        }
        #endregion

        #region Implements
        public _RectangleShape layoutWithInnerAndOutterRotateRect(_RectangleShape inner, _RectangleShape outter)
        {
            var option = _option();
            return layoutWithInnerAndOutterRotateRect(option.hAlign, option.vAlign, option.groupAlign, option.placement, inner, outter);
        }

        private _RectangleShape layoutWithInnerAndOutterRotateRect(AnnotationAlign hAlign, AnnotationAlign vAlign, AnnotationAlign? groupAlign, Placement placement, _RectangleShape inner, _RectangleShape outter)
        {
            // With a group alignment, the horizontal alignment comes from it, falling back to
            // hAlign, vertical alignment is left as it was, and the result is just a copy of the
            // outer rectangle.
            if (groupAlign != null)
            {
                _rectangleBoxTextSymbolAnnotation().hAlign = _EnumExtension._toNonNullEnum(groupAlign, hAlign);
                return outter.clone() as _RectangleShape;
            }

            var innerCenter = inner.center;
            _rectangleBoxTextSymbolAnnotation().hAlign = hAlign;
            _rectangleBoxTextSymbolAnnotation().vAlign = vAlign;
            var outterCenter = outter.center;
            var innerSize = inner.size;
            var outterSize = outter.size;
            // The vector from the inner center to the outer center is projected onto an edge of
            // the inner box to slide the box along that edge.
            var vector = _Vector2dFactory._buildVectorByTwoPoints(innerCenter.x, innerCenter.y, outterCenter.x, outterCenter.y);
            switch (placement)
            {
                //右或左
                case Placement.Left:
                // Width is matched to the outer box, and the center moves along the rotated top
                // edge by the projection. Example: unrotated inner centered at (0,0) and outer at
                // (10,5) give direction (1,0), dot 10, and new center (10,0).
                case Placement.Right:
                    {
                        innerSize.width = outterSize.width;
                        var direction = _Vector2dFactory._buildVectorByTwoPoints(inner.leftTop.x, inner.leftTop.y, inner.rightTop.x, inner.rightTop.y)._normalize();
                        var point = _Vector2dUtility._endPoint(innerCenter.x, innerCenter.y, direction, vector._dot(direction));
                        innerCenter = DrawingFactory.buildPoint(point._x, point._y);
                    }
                    break;
                //下或上
                case Placement.Auto:
                // Auto is handled like Top and Bottom: height is matched, and the center slides
                // along the left edge. In the same example the direction is (0,1), dot 5, and the
                // new center is (0,5).
                case Placement.Top:
                case Placement.Bottom:
                    {
                        innerSize.height = outterSize.height;
                        var direction = _Vector2dFactory._buildVectorByTwoPoints(inner.leftTop.x, inner.leftTop.y, inner.leftBottom.x, inner.leftBottom.y)._normalize();
                        var point = _Vector2dUtility._endPoint(innerCenter.x, innerCenter.y, direction, vector._dot(direction));
                        innerCenter = DrawingFactory.buildPoint(point._x, point._y);
                    }
                    break;
            }
            // The inner angle is kept; any other placement returns the inner center and size
            // unchanged.
            return new _RectangleShape(innerCenter.x, innerCenter.y, innerSize.width, innerSize.height, inner.angle);
        }

#endregion

        protected override object _getRuleActionObject(string overlayItemPropertyName)
        {
            // This exact property-name string routes rule actions to the lazily created textStyle.
            if (overlayItemPropertyName == "_TextPointTextAnnotationOverlayItemView.prototype.textStyle")
            {
                return textStyle;
            }
            return base._getRuleActionObject(overlayItemPropertyName);
        }
        public override IQueryInterface queryInterface(string name)
        {
            // This item answers ITextGroupOverlayItemModel itself, then lets the annotation
            // answer, and falls back to the base only when the annotation returns null.
            if (name == "ITextGroupOverlayItemModel")
            {
                return this;
            }
            var underAnnotation = _rectangleBoxTextSymbolAnnotation().queryInterface(name);
            if (underAnnotation != null)
            {
                return underAnnotation;
            }
            return base.queryInterface(name);
        }
    }
}
