/*
 * A cartesian overlay item that draws a text box with a symbol and attaches it to a host text
 * annotation item. It builds a _RectangleBoxTextSymbolAnnotation from the option's position,
 * placement, overflow, alignment, angle, symbol and width. It fills the box text either from an
 * Excel expression or from values bound through the parent view. Binding first joins the host's
 * attachment manager under "plot", and only a successful bind takes the host's parent view and
 * registers the item on a point view. Layout places the box against the host's inner and outer
 * rotated rectangles, and the style is layered from several option sources over fixed defaults.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 文字组合标记。
    /// </summary>
    public abstract class _BaseGroupedTextAnnotationCartesianOverlayItemView<TOption, TDefinition, TOwnerView>
        : _BaseShapeAnnotationCartesianOverlayItemView<TOption, TDefinition, TOwnerView>
        , IGroupedTextAnnotationCartesianOverlayItemView
        , IInnerAndOutterRotateRectLayouter
        , ITextGroupOverlayItemModel
        where TOption : class, ITextGroupOverlayOption
        where TDefinition : class, IOverlayDefinition
        where TOwnerView : class, IAnnotationCartesianOverlayView, IWithDefinition<TDefinition>, IWithOption<TOption>
    {
        /// <summary>
        /// 宿主视图
        /// </summary>
        private readonly ITextAnnotationCartesianOverlayItemView _hostItemView;

        /// <summary>
        /// hostItemView may be null, in which case every bind attempt reports false and the item is
        /// never attached or registered.
        /// </summary>
        public _BaseGroupedTextAnnotationCartesianOverlayItemView(TOwnerView overlayView
            , ICartesianOverlayGroupView overlayGroupView
            , ITextAnnotationCartesianOverlayItemView hostItemView
            ) : base(overlayView, overlayGroupView)
        {
            _hostItemView = hostItemView;
        }

        /// <summary>
        /// 文字标记图符样式。
        /// </summary>
        public ITextPlotTextSymbolOption symbol
        {
            get
            {
                // Both accessors go through the `as` cast in _rectangleBoxTextSymbolAnnotation, so
                // they depend on _annotation being a _RectangleBoxTextSymbolAnnotation.
                return _rectangleBoxTextSymbolAnnotation().symbol;
            }
            set
            {
                _rectangleBoxTextSymbolAnnotation().symbol = value;
            }
        }

        /// <summary>
        /// 文字组合标记的文字内容。
        /// </summary>
        public string? text
        {
            get
            {
                // The value comes from _innerProperty with the option's text as the fallback, then
                // is turned into a string or null.
                return _AnyTypeUtility._toStringOrNull(_innerProperty("text", _getOption().text));
            }
        }

        /// <summary>
        /// Stays null until the textStyle getter is first read; the getter or a "textStyle" rule
        /// action creates it.
        /// </summary>
        private ITextStyleOption? _textStyle;

        /// <summary>
        /// 文字框文字样式。
        /// </summary>
        public ITextStyleOption textStyle
        {
            get
            {
                if (_textStyle == null)
                {
                    _textStyle = new _TextStyleOption();
                }
                return _textStyle;
            }
        }

        public _RectangleBoxTextSymbolAnnotation _rectangleBoxTextSymbolAnnotation()
        {
            return _annotation as _RectangleBoxTextSymbolAnnotation;
        }

        /// <summary>
        /// Returns true only when a host exists and binding succeeds; on failure _parentView is
        /// left unchanged.
        /// </summary>
        private bool _prepareHostAttachmentData()
        {
            if (_hostItemView != null)
            {
                var ___bound = _bindAttachmentManager(_hostItemView._hostAttachmentManager(), "plot");
                if (___bound)
                    _parentView = _hostItemView._getParentView();
                return ___bound;
            }
            return false;
        }

        public override void _bindCoordinateValue(ICoordinateValue coordinateValue)
        {
            // The coordinate value itself is not used; only the host attachment is prepared and
            // its result is ignored.
            this._prepareHostAttachmentData();
        }

        public override void _bindPointView(ICartesianPointView pointView)
        {
            // Registration on the point view happens only after a successful bind, so an
            // unattached item never appears in the point's overlay items.
            if (_prepareHostAttachmentData())
            {
                pointView._overlayItemViews()
                    .push(this);
            }
        }

        protected override IAnnotation _createAnnotation()
        {
            var ___textStyle = _getOption().textStyle;
            // Overflow and alignment fall back to null when the option has no textStyle; the text
            // itself is set later in _customizeAnnotation.
            return new _RectangleBoxTextSymbolAnnotation(null, null
                , _getOption().position
                , _getOption().placement
                , ___textStyle?.overflow
                , ___textStyle?.alignment)
            {
                rotate = _getOption().angle
                ,
                symbol = _getOption().symbol
                ,
                fixedWidth = _getOption().width
            };
        }

        public override void initialize()
        {
            base.initialize();

            // Reassigns the option's symbol after base initialization, replacing whatever symbol
            // the annotation held at that point.
            _rectangleBoxTextSymbolAnnotation().symbol = _getOption().symbol;
        }

        protected override void _customizeAnnotation(IAnnotation annotation)
        {
            var ___textBoxImageAnnotation = annotation as _RectangleBoxTextSymbolAnnotation;

            // Excel expressions are evaluated by _parseExcelExpression; any other text has its
            // bound values resolved against the parent view.
            if (_OverlayExpression._isExcelExpression(text))
            {
                ___textBoxImageAnnotation._text(_parseExcelExpression(text));
            }
            else
            {
                ___textBoxImageAnnotation._text(_AnnotationLib._parseTextBoundValues(_getParentView(), text));
            }
        }

        public override void _runConditionalFormatRules()
        {
            // Base rules run first, then a "symbol" entry from the proxy overrides the symbol: a
            // null value clears it, and any other value is passed through the clone maker and
            // assigned. Without such an entry the symbol is left as it was.
            base._runConditionalFormatRules();
            var ___textBoxImageAnnotation = _rectangleBoxTextSymbolAnnotation();
            if (_proxy() != null)
            {
                var ___symbol = _proxy().get("symbol", true);
                if (___symbol != null)
                {
                    if (___symbol.value == null)
                    {
                        ___textBoxImageAnnotation.symbol = null;
                        return;
                    }
                    ___textBoxImageAnnotation.symbol = _TextPlotTextSymbolOptionCloneMarker._textPlotTextSymbolOptionCloneMarker._cloneOf((ITextPlotTextSymbolOption)___symbol.value);
                    return;
                }
            }
        }

        protected override void _beforeAnnotationLayout()
        {
            // Caps the box width to the plot rectangle's width before each layout.
            _rectangleBoxTextSymbolAnnotation().maxWidth = _owner._getPlotView()._rectangle().width;
        }

        private IStyle? _style;
        /// <summary>
        /// Built once from the option's style and cached, so later changes to that option style are
        /// not picked up.
        /// </summary>
        private IStyle _getStyle()
        {
            if (_style == null)
            {
                _style = _StyleUtility._buildStyle(null, null, null, null, (0), null, null);
                _OptionUtility._applyStyleOption(_style, _getOption().style);
            }
            return _style;
        }
        protected override void _customizeAnnotationStyle(IAnnotation annotation)
        {
            // Later steps win over earlier ones for the same property: the 16px font, then the
            // option text style, then the local _textStyle, then the forced white text fill, and
            // last the internal style model.
            var ___annotationStyle = _StyleCloneMaker._styleCloneMaker._cloneOf(_getStyle());

            ___annotationStyle.fontSize = "16px";
            annotation._applyCustomStyle(___annotationStyle);

            _OptionUtility._applyTextStyleOption(___annotationStyle, _getOption().textStyle);

            _OptionUtility._applyTextStyleOption(___annotationStyle, _textStyle);
            ___annotationStyle.textFill = "#FFFFFF";
            _OptionUtility._applyStyleOption(___annotationStyle, _internalStyleOptionModel);
        }

        public _RectangleShape layoutWithInnerAndOutterRotateRect(_RectangleShape inner, _RectangleShape outter)
        {
            var ____option = (ITextGroupOverlayOption)_getOption();
            return _layoutWithInnerAndOutterRotateRect(____option.hAlign, ____option.vAlign, ____option.groupAlign, ____option.placement, inner, outter);
        }

        private _RectangleShape _layoutWithInnerAndOutterRotateRect(AnnotationAlign hAlign,
            AnnotationAlign vAlign,
            AnnotationAlign? groupAlign,
            Placement placement,
            _RectangleShape inner,
            _RectangleShape outter)
        {
            var ___rectangleBoxTextSymbolAnnotation = _rectangleBoxTextSymbolAnnotation();

            // With a group alignment only hAlign is set (groupAlign, falling back to hAlign) and
            // the outer rectangle is returned; vAlign is not touched.
            if (groupAlign != null)
            {
                ___rectangleBoxTextSymbolAnnotation.hAlign = _EnumExtension._toNonNullEnum(groupAlign, hAlign);
                return outter.clone() as _RectangleShape;
            }

            var ___innerCenter = inner.center;

            ___rectangleBoxTextSymbolAnnotation.hAlign = hAlign;
            ___rectangleBoxTextSymbolAnnotation.vAlign = vAlign;

            var ___innerSize = inner.size;
            var ___outterSize = outter.size;

            #region 两个矩形组合，水平偏移

            var ___outterCenter = outter.center;
            // Offset from the inner centre to the outer centre; projecting it onto one of the
            // inner box's own edges moves the box along that edge only.
            var ___inner2OutterPointOffset = _Vector2dFactory._buildVectorByTwoPoints(___innerCenter.x, ___innerCenter.y, ___outterCenter.x, ___outterCenter.y);

            switch (placement)
            {
                // Auto, Top and Bottom take the outer height and slide along the left edge. For
                // example, an unrotated inner box centred at (0,0) with the outer centred at
                // (10,4) has a left-edge direction of (0,1), a dot product of 4, and a new centre
                // of (0,4).
                case Placement.Auto:
                case Placement.Top:
                case Placement.Bottom:
                    ___innerSize.height = ___outterSize.height;
                    var ___innerBottomVectorByAxisY = _Vector2dFactory._buildVectorByTwoPoints(inner.leftTop.x, inner.leftTop.y, inner.leftBottom.x, inner.leftBottom.y)._normalize();

                    var ___axisYProjectPointAxisY = _Vector2dUtility._endPoint(___innerCenter.x, ___innerCenter.y, ___innerBottomVectorByAxisY, ___inner2OutterPointOffset._dot(___innerBottomVectorByAxisY));

                    ___innerCenter = DrawingFactory.buildPoint(___axisYProjectPointAxisY._x, ___axisYProjectPointAxisY._y);
                    break;
                // Left and Right take the outer width and slide along the top edge. In the same
                // example the direction is (1,0) and the new centre is (10,0).
                case Placement.Left:
                case Placement.Right:
                    ___innerSize.width = ___outterSize.width;
                    var ___innerRightVectorByAxisX = _Vector2dFactory._buildVectorByTwoPoints(inner.leftTop.x, inner.leftTop.y, inner.rightTop.x, inner.rightTop.y)._normalize();

                    var ___axisXProjectPointAxisX = _Vector2dUtility._endPoint(___innerCenter.x, ___innerCenter.y, ___innerRightVectorByAxisX, ___inner2OutterPointOffset._dot(___innerRightVectorByAxisX));

                    ___innerCenter = DrawingFactory.buildPoint(___axisXProjectPointAxisX._x, ___axisXProjectPointAxisX._y);
                    break;
            }

            #endregion

            // The result keeps the inner rectangle's rotation angle.
            return new _RectangleShape(___innerCenter.x, ___innerCenter.y, ___innerSize.width, ___innerSize.height, inner.angle);
        }

        protected override object? _getRuleActionObject(string overlayItemPropertyName)
        {
            // Returning the lazily created textStyle lets conditional formatting rules write into
            // _textStyle, which _customizeAnnotationStyle then applies.
            if (overlayItemPropertyName == "textStyle")
            {
                return textStyle;
            }
            return base._getRuleActionObject(overlayItemPropertyName);
        }

        public override IQueryInterface? queryInterface(string name)
        {
            // The item answers for its own interface first, then defers to the annotation and then
            // to the base class.
            if (name == "IGroupedTextAnnotationCartesianOverlayItemView")
                return this;
            var queryInterface = _rectangleBoxTextSymbolAnnotation().queryInterface(name);
            if (queryInterface != null)
                return queryInterface;
            return base.queryInterface(name);
        }
    }
}
