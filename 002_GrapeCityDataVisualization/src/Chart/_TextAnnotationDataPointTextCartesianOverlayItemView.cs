/*
 * Item view for one text annotation attached to a single cartesian data point, drawn as a
 * _RectangleBoxTextSymbolAnnotation. The annotation is built from the owner's option: position,
 * placement, overflow, alignment, angle, symbol and fixed width. Its text comes from the item's
 * "text" property with the option text given alongside the key, and is treated either as an
 * Excel-style expression or as text with bound values. The style is layered so that later steps
 * override earlier ones, and conditional format rules may replace or clear the symbol.
 * layoutWithInnerAndOutterRotateRect fits the text box against an outer rectangle according to
 * placement and alignment.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Text.Json;
    using GrapeCity.DataVisualization.Options;
    /// <summary>
    /// _TextAnnotationDataPointTextCartesianOverlayItemView
    /// </summary>
    public class _TextAnnotationDataPointTextCartesianOverlayItemView<TOption, TDefinition, TOwnerView> : _BaseTextAnnotationDataPointOverlayItemView<TOption, TDefinition, TOwnerView>
        where TOption : class, ITextGroupOverlayOption
        where TDefinition : class, IOverlayDefinition
        where TOwnerView : class, IAnnotationOverlayView, IWithDefinition<TDefinition>, IWithOption<TOption>
    {
        /// <summary>
        ///  分配的style 
        /// </summary>
        private IStyle _assignedAnnotationStyle;

        /// <summary>
        /// Created empty on first access through textStyle; rule actions on the style property
        /// write into it, and _customizeAnnotationStyle applies it.
        /// </summary>
        private ITextStyleOption _assignedTextStyle;
        /// <inheritdoc/>
        public _TextAnnotationDataPointTextCartesianOverlayItemView(TOwnerView overlayView, ICartesianPointView pointView)
            : base(overlayView, pointView)
        {
        }
        /// <summary>
        /// symbol
        /// </summary>
        public ITextPlotTextSymbolOption symbol
        {
            get
            {
                // Reads and writes the symbol of the underlying annotation; no copy of the symbol
                // is held here.
                return this._rectangleBoxTextSymbolAnnotation().symbol;
            }
            set
            {
                this._rectangleBoxTextSymbolAnnotation().symbol = value;
            }
        }
        /// <summary>
        /// text
        /// </summary>
        public string text
        {
            get
            {
                // Looks up the "text" inner property, passing the option's text with it, and
                // converts the result to a string or null.
                return _AnyTypeUtility._toStringOrNull(this._innerProperty("text", this._getOption().text));
            }
        }
        /// <summary>
        /// textStyle
        /// </summary>
        public ITextStyleOption textStyle
        {
            get
            {
                // Created once and then reused, so every rule action on the style property updates
                // the same object.
                if (this._assignedTextStyle == null)
                {
                    this._assignedTextStyle = new _TextStyleOption(default(JsonElement?), default(bool?));
                }

                return this._assignedTextStyle;
            }
        }
        /// <summary>
        /// _rectangleBoxTextSymbolAnnotation
        /// </summary>
        /// <inheritdoc/>
        public _RectangleBoxTextSymbolAnnotation _rectangleBoxTextSymbolAnnotation()
        {
            return this._annotation as _RectangleBoxTextSymbolAnnotation;
        }

        /// <inheritdoc/>
        protected override IAnnotation _createAnnotation()
        {
            // overflow and align below are taken from this text style and become null when the
            // option has no text style.
            var textStyle = this._getOption().textStyle;
            var position = this._getOption().position;
            var placement = this._getOption().placement;

            return new _RectangleBoxTextSymbolAnnotation(
                gape: null,
                padding: null,
                position: position,
                placement: placement,
                overflow: textStyle?.overflow,
                align: textStyle?.alignment
            )
            {
                rotate = this._getOption().angle,
                symbol = this._getOption().symbol,
                fixedWidth = this._getOption().width,
            };
        }

        /// <inheritdoc/>
        protected override void _customizeAnnotation(IAnnotation annotation)
        {
            var _rectangleBoxTextSymbolAnnotation = annotation as _RectangleBoxTextSymbolAnnotation;
            var content = this.text;
            // An Excel-style expression is evaluated against this item; any other content has its
            // bound values filled in from the parent view.
            if (_OverlayExpression._isExcelExpression(content))
            {
                _rectangleBoxTextSymbolAnnotation._text(this._parseExcelExpression(content));
            }
            else
            {
                _rectangleBoxTextSymbolAnnotation._text(_AnnotationLib._parseTextBoundValues(this._getParentView(), content));
            }
        }

        /// <inheritdoc/>
        public override void initialize()
        {
            // After base initialization the symbol is set back to the option's symbol, so a symbol
            // changed or cleared by an earlier rule run starts fresh before the rules run again.
            base.initialize();
            this._rectangleBoxTextSymbolAnnotation().symbol = this._getOption().symbol;
        }

        /// <inheritdoc/>
        public override void _runConditionalFormatRules()
        {
            base._runConditionalFormatRules();
            var annotation = this._rectangleBoxTextSymbolAnnotation();
            // Without a rule proxy the symbol is left as the option set it.
            if (this._proxy() != null)
            {
                var propValueResult = this._proxy().get(RuleActionPropertyNames._symbol, true);
                if (propValueResult != null)
                {
                    // A rule result whose value is null removes the symbol; any other value is
                    // loaded into the existing symbol object with _init rather than replacing it.
                    if (propValueResult.value == null)
                    {
                        annotation.symbol = null;
                    }
                    else
                    {
                        annotation.symbol._init(propValueResult.value);
                    }
                }
            }
        }

        /// <inheritdoc/>
        protected override void _beforeAnnotationLayout()
        {
            // Limits the annotation to the width of the plot view's rectangle.
            this._rectangleBoxTextSymbolAnnotation().maxWidth = this._owner._getPlotView()._rectangle().width;
        }

        private IStyle _overlayStyle()
        {
            // The base style is built and has the option's style applied only once; later calls
            // return the cached object.
            if (this._assignedAnnotationStyle == null)
            {
                // Transparent fill with zero fill opacity, so by default only the text is visible.
                this._assignedAnnotationStyle = _StyleUtility._buildStyle(
                        globalAlpha: null,
                        fill: DvFillNames.transparent,
                        thickness: null,
                        fillOpacity: 0,
                        stroke: null);
                _OptionUtility._applyStyleOption(this._assignedAnnotationStyle, this._getOption().style);
            }

            return this._assignedAnnotationStyle;
        }

        /// <inheritdoc/>
        protected override void _customizeAnnotationStyle(IAnnotation annotation)
        {
            // A clone is styled, so the cached overlay style stays unchanged between calls.
            var textStyle = _StyleCloneMaker._styleCloneMaker._cloneOf(this._overlayStyle());
            // Order sets precedence: black text first, then the rule-assigned text style, then a
            // 12px font size that overrides any size from that assigned style, then the option's
            // text style, which can override all of them.
            textStyle.textFill = "#000000";
            _OptionUtility._applyTextStyleOption(textStyle, this._assignedTextStyle);
            textStyle.fontSize = "12px";
            _OptionUtility._applyTextStyleOption(textStyle, this._getOption().textStyle);

            annotation._applyCustomStyle(textStyle);
            // The internal style option model is applied to the same style object after it has
            // been handed to the annotation.
            _OptionUtility._applyStyleOption(textStyle, this._internalStyleOptionModel);
        }

        /// <inheritdoc/>
        public _RectangleShape layoutWithInnerAndOutterRotateRect(_RectangleShape inner, _RectangleShape outter)
        {
            var options = (ITextGroupOverlayOption)this._getOption();
            return this._layoutInnerRectWithOutterRect(
                options.hAlign,
                options.vAlign,
                options.groupAlign,
                options.placement,
                inner,
                outter);
        }
        private _RectangleShape _layoutInnerRectWithOutterRect(
            AnnotationAlign hAlign,
            AnnotationAlign vAlign,
            AnnotationAlign? groupAlign,
            Placement placement,
            _RectangleShape innerRect,
            _RectangleShape outterRect)
        {
            var _rectangleBoxTextSymbolAnnotation = this._rectangleBoxTextSymbolAnnotation();
            // With a group alignment the text box takes the whole outer rectangle, and horizontal
            // alignment comes from groupAlign, with hAlign used when groupAlign is null; vAlign is
            // not set on this path.
            if (groupAlign.HasValue)
            {
                _rectangleBoxTextSymbolAnnotation.hAlign = _EnumExtension._toNonNullEnum(
                        groupAlign,
                        hAlign
                    );
                return outterRect.clone() as _RectangleShape;
            }
            else
            {
                // Otherwise the centre is moved along one axis of the inner rectangle by the
                // projection of the vector from the inner centre to the outer centre.
                var center = innerRect.center;
                var outterCenter = outterRect.center;
                var size = innerRect.size;
                var size2 = outterRect.size;
                var _vector2dFromCenterToOutterCenter = _Vector2dFactory._buildVectorByTwoPoints(
                    x1: center.x,
                    y1: center.y,
                    x2: outterCenter.x,
                    y2: outterCenter.y);

                _rectangleBoxTextSymbolAnnotation.hAlign = hAlign;
                _rectangleBoxTextSymbolAnnotation.vAlign = vAlign;

                // Any placement not listed below leaves the inner centre and size unchanged.
                switch (placement)
                {
                    case Placement.Auto:
                    case Placement.Top:
                    case Placement.Bottom:
                        {
                            // The axis runs from the left-top to the left-bottom corner, so it
                            // follows the rectangle's rotation. For example, an unrotated inner
                            // box centred at (10,10) whose left-top is above its left-bottom has
                            // axis (0,1); with the outer centre at (10,30) the dot product is 20,
                            // and that is the distance passed to _endPoint.
                            var _vector2d = _Vector2dFactory._buildVectorByTwoPoints(
                                x1: innerRect.leftTop.x,
                                y1: innerRect.leftTop.y,
                                x2: innerRect.leftBottom.x,
                                y2: innerRect.leftBottom.y)._normalize(null);

                            var _endPoint = _Vector2dUtility._endPoint(center.x, center.y, _vector2d, _vector2dFromCenterToOutterCenter._dot(_vector2d));

                            center = DrawingFactory.buildPoint(_endPoint._x, _endPoint._y);
                            // Top, bottom and auto placements take the outer height and keep the
                            // inner width.
                            size.height = size2.height;
                            break;
                        }
                    case Placement.Left:
                    case Placement.Right:
                        {
                            // For left and right placements the axis runs from the left-top to the
                            // right-top corner, and the outer width replaces the inner width.
                            var _vector2d = _Vector2dFactory._buildVectorByTwoPoints(
                                x1: innerRect.leftTop.x,
                                y1: innerRect.leftTop.y,
                                x2: innerRect.rightTop.x,
                                y2: innerRect.rightTop.y)._normalize(null);

                            var _endPoint = _Vector2dUtility._endPoint(center.x, center.y, _vector2d, _vector2dFromCenterToOutterCenter._dot(_vector2d));

                            center = DrawingFactory.buildPoint(_endPoint._x, _endPoint._y);
                            size.width = size2.width;
                            break;
                        }
                }

                // The inner rectangle's angle is kept, so the result has the same rotation as the
                // text box.
                return new _RectangleShape(center.x, center.y, size.width, size.height, innerRect.angle);
            }
        }

        /// <inheritdoc/>
        protected override object _getRuleActionObject(string overlayItemPropertyName)
        {
            // Style rules act on the assigned text style instead of the base rule-action object.
            if (overlayItemPropertyName == RuleActionPropertyNames._style)
            {
                return this.textStyle;
            }
            return base._getRuleActionObject(overlayItemPropertyName);
        }

        /// <inheritdoc/>
        public override IQueryInterface queryInterface(string name)
        {
            // This view answers the layout-with-outer-rectangle query itself; other names go to
            // the annotation first and then to the base class.
            if (name == QueryInterfaceNames._LayoutWithOutterRect)
            {
                return this;
            }

            var interfaceObj = this._rectangleBoxTextSymbolAnnotation().queryInterface(name);
            if (interfaceObj != null)
            {
                return interfaceObj;
            }

            return base.queryInterface(name);
        }
    }
}
