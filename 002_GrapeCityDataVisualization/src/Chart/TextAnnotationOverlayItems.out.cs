// Copies kept out of the build, moved unchanged from TextAnnotationOverlayItems.cs: the built copies stand in other files.
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Lays out and draws a text annotation that is grouped under a host text annotation on a
    /// cartesian plot. The base view builds a _RectangleBoxTextSymbolAnnotation from the option's
    /// position, placement, text style, angle, symbol and width. It binds to the host item's
    /// attachment manager and takes the host's parent view when that succeeds. Before each layout
    /// it fills the annotation text and layers its style. layoutWithInnerAndOutterRotateRect places
    /// the inner rotated box against the outer one. The two subclasses differ only in the identity
    /// string: one is built from the owner id and the owner's current count of annotation item
    /// views, the other from the point view id and the owner id.
    /// </summary>
    public abstract class _BaseGroupedTextAnnotationCartesianOverlayItemView<TOption, TDefinition, TOwnerView> 
    : _BaseShapeAnnotationCartesianOverlayItemView<TOption, TDefinition, TOwnerView>
    , IGroupedTextAnnotationCartesianOverlayItemView
    , IInnerAndOutterRotateRectLayouter
    , ITextGroupOverlayItemModel
    where TOption : class, ITextGroupOverlayOption
    where TDefinition : class, IOverlayDefinition
    where TOwnerView : class, IAnnotationCartesianOverlayView
    , IWithDefinition<TDefinition>
    , IWithOption<TOption>

    {
        /// <summary>
        /// Host item whose attachment manager and parent view this item borrows; when it is null,
        /// _bindHostAttachmentManager returns false and nothing is bound.
        /// </summary>
        private readonly ITextAnnotationCartesianOverlayItemView _hostItemView;
        /// <summary>
        /// Base style built once on first use by _getStyle and reused afterwards;
        /// _customizeAnnotationStyle works on a clone of it, so the cached copy is never edited.
        /// </summary>
        private IStyle _style;
        /// <summary>
        /// Created on the first read of textStyle, which is also what rule actions for "textStyle"
        /// receive from _getRuleActionObject; it is applied last, over the option's text style.
        /// </summary>
        private ITextStyleOption _textStyle;

        public _BaseGroupedTextAnnotationCartesianOverlayItemView(
            TOwnerView overlayView,
            ICartesianOverlayGroupView overlayGroupView,
            ITextAnnotationCartesianOverlayItemView hostItemView)
            : base(overlayView, overlayGroupView)
        {
            this._hostItemView = hostItemView;
        }

        /// <summary>
        /// Reads and writes go straight to the annotation returned by
        /// _rectangleBoxTextSymbolAnnotation; this view keeps no symbol of its own.
        /// </summary>
        public ITextPlotTextSymbolOption symbol
        {
            get => this._rectangleBoxTextSymbolAnnotation().symbol;
            set
            {
                this._rectangleBoxTextSymbolAnnotation().symbol = value;
            }
        }

        public string text
        {
            // Resolves the value through _innerProperty, passing the option's text, then turns the
            // result into a string, or null when there is none.
            get => _AnyTypeUtility._toStringOrNull(_innerProperty(
                "text", _getOption().text, false));
        }

        public ITextStyleOption textStyle
        {
            get
            {
                if (this._textStyle == null)
                {
                    this._textStyle = new _TextStyleOption();
                }

                return this._textStyle;
            }
        }

        public _RectangleBoxTextSymbolAnnotation _rectangleBoxTextSymbolAnnotation()
        {
            return this._annotation as _RectangleBoxTextSymbolAnnotation;
        }

        private bool _bindHostAttachmentManager()
        {
            // Returns true only when a host exists and binding to its attachment manager succeeds,
            // and the parent view is copied from the host only in that case, so a failed bind
            // leaves the parent view as it was.
            if (this._hostItemView != null)
            {
                var hostAttachmentManager = this._hostItemView._hostAttachmentManager();
                var result = this._bindAttachmentManager(hostAttachmentManager, "_bindHostAttachmentManager");
                if (result)
                {
                    this.___parentView = this._hostItemView._getParentView();
                }

                return result;
            }

            return false;
        }

        public override void _bindCoordinateValue(ICoordinateValue coordinateValue)
        {
            // The coordinate value passed in is not used; the item is always positioned through
            // the host's attachment manager.
            this._bindHostAttachmentManager();
        }

        public override void _bindPointView(ICartesianPointView pointView)
        {
            // The point view lists this item only after a successful bind, so an item without a
            // host never appears among the point's overlay items.
            if (this._bindHostAttachmentManager())
            {
                pointView._overlayItemViews().push(this);
            }
        }

        protected override IAnnotation _createAnnotation()
        {
            // textStyle may be null, and then overflow and alignment are passed as null; the text
            // is not set here but later, in _customizeAnnotation.
            var textStyleOption = this._getOption().textStyle;
            var position = this._getOption().position;
            var placement = this._getOption().placement;
            return new _RectangleBoxTextSymbolAnnotation(
                null,
                null,
                position,
                placement,
                textStyleOption?.overflow,
                textStyleOption?.alignment)
                {
                    rotate = this._getOption().angle,
                    symbol = this._getOption().symbol,
                    fixedWidth = this._getOption().width
                };
        }

        public override void initialize()
        {
            base.initialize();
            // Runs after base initialization and writes the option's symbol onto the annotation
            // again.
            this._rectangleBoxTextSymbolAnnotation().symbol = this._getOption().symbol;
        }

        protected override void _customizeAnnotation(IAnnotation annotation)
        {
            var annotation2 = annotation as _RectangleBoxTextSymbolAnnotation;
            var expression = this.text;
            // Excel-style expressions go to _parseExcelExpression; any other text, including plain
            // text, is parsed for bound values against the parent view.
            if (_OverlayExpression._isExcelExpression(expression))
            {
                annotation2._text(this._parseExcelExpression(expression));
            }
            else
            {
                annotation2._text(_AnnotationLib._parseTextBoundValues(this._getParentView(), expression));
            }
        }

        public override void _runConditionalFormatRules()
        {
            // Base rules run first, then the proxy's "symbol" entry wins: a hit whose value is
            // null clears the symbol, and a non-null value is copied into the existing symbol,
            // which does nothing when the annotation has no symbol yet.
            base._runConditionalFormatRules();

            var annotation2 = this._rectangleBoxTextSymbolAnnotation();
            if (this._proxy() != null)
            {
                var hitResult = this._proxy().get("symbol", true);
                if (hitResult != null)
                {
                    if (hitResult.value == null)
                    {
                        annotation2.symbol = null;
                    }
                    else
                    {
                        annotation2.symbol?._copyFrom(hitResult.value);
                    }
                }
            }
        }

        protected override void _beforeAnnotationLayout()
        {
            // Caps the text box at the plot rectangle's width before each layout, so the cap
            // follows the plot size.
            this._rectangleBoxTextSymbolAnnotation().maxWidth = this._owner._getPlotView()._rectangle().width;
        }

        private IStyle _getStyle()
        {
            if (this._style == null)
            {
                // Built from empty values and then overlaid with the option style; because it is
                // cached, later changes to the option style are not picked up.
                this._style = _StyleUtility._buildStyle(null, "", null, "", 0, null, null);
                _OptionUtility._applyStyleOption(this._style, this._getOption().style);
            }

            return this._style;
        }

        protected override void _customizeAnnotationStyle(IAnnotation annotation)
        {
            var style = _StyleCloneMaker._styleCloneMaker._cloneOf(this._getStyle());

            // The text fill is reset to empty and the font size to 12px before the options are
            // applied, then the internal style model, the option's text style and the rule-set
            // textStyle are applied in that order on top.
            style.textFill = "";
            style.fontSize = "12px";

            _OptionUtility._applyStyleOption(style, this._internalStyleOptionModel);
            _OptionUtility._applyTextStyleOption(style, this._getOption().textStyle);
            _OptionUtility._applyTextStyleOption(style, this._textStyle);

            annotation._applyCustomStyle(style);
        }

        private _RectangleShape _calcInnerAndOutterBox(
            AnnotationAlign hAlign,
            AnnotationAlign vAlign,
            AnnotationAlign? groupAlign,
            Placement placement,
            _RectangleShape inner,
            _RectangleShape outter)
        {
            var rectBoxAnnotation = this._rectangleBoxTextSymbolAnnotation();
            // With a group alignment, only hAlign is set, from groupAlign and hAlign through
            // _toNonNullEnum, and the result is a clone of the outer box, so vAlign and placement
            // have no effect.
            if (groupAlign != null)
            {
                rectBoxAnnotation.hAlign = _EnumExtension._toNonNullEnum(
                    groupAlign,
                    hAlign
                    );
                return outter.clone() as _RectangleShape;
            }

            var ic = inner.center;
            rectBoxAnnotation.hAlign = hAlign;
            rectBoxAnnotation.vAlign = vAlign;

            var oc = outter.center;
            var iz = inner.size;
            var oz = outter.size;

            // The vector from the inner center to the outer center; only its part along one edge
            // of the inner box is used below.
            var vector = _Vector2dFactory._buildVectorByTwoPoints(ic.x, ic.y, oc.x, oc.y);

            switch (placement)
            {
                case Placement.Top:
                case Placement.Bottom:
                case Placement.Auto:
                    {
                        // Top, Bottom and Auto: the inner box takes the outer height, and its
                        // center slides along the direction from leftTop to leftBottom by the
                        // projection of the center vector. Example: inner centered at (10,10) with
                        // leftBottom straight below leftTop gives the unit vector (0,1); with the
                        // outer center at (40,30) the dot is 20, so the new center is (10,30) and
                        // x is kept.
                        iz.height = oz.height;
                        var unitVector = _Vector2dFactory._buildVectorByTwoPoints(inner.leftTop.x, inner.leftTop.y, inner.leftBottom.x, inner.leftBottom.y)._normalize();
                        var end = _Vector2dUtility._endPoint(ic.x, ic.y, unitVector, vector._dot(unitVector));
                        ic = DrawingFactory.buildPoint(end._x, end._y);
                        break;
                    }

                case Placement.Left:
                case Placement.Right:
                    {
                        // Left and Right: the inner box takes the outer width, and its center
                        // slides along the top edge, from leftTop to rightTop, by the projection
                        // of the center vector, so the offset across that edge is kept.
                        iz.width = oz.width;
                        var unitVector = _Vector2dFactory._buildVectorByTwoPoints(inner.leftTop.x, inner.leftTop.y, inner.rightTop.x, inner.rightTop.y)._normalize();
                        var end = _Vector2dUtility._endPoint(ic.x, ic.y, unitVector, vector._dot(unitVector));
                        ic = DrawingFactory.buildPoint(end._x, end._y);
                        break;
                    }

            }

            // Any placement not listed keeps the inner center and size; the angle always stays the
            // inner box's.
            return new _RectangleShape(ic.x, ic.y, iz.width, iz.height, inner.angle);
        }

        public _RectangleShape layoutWithInnerAndOutterRotateRect(
            _RectangleShape inner, _RectangleShape outter)
        {
            var option = (ITextGroupOverlayOption)this._getOption();

            return this._calcInnerAndOutterBox(
                option.hAlign,
                option.vAlign,
                option.groupAlign,
                option.placement,
                inner,
                outter);
        }

        protected override object _getRuleActionObject(string overlayItemPropertyName)
        {
            // Rule actions on "textStyle" write into the lazily created textStyle object; every
            // other name goes to the base.
            if (overlayItemPropertyName == "textStyle")
            {
                return this.textStyle;
            }

            return base._getRuleActionObject(overlayItemPropertyName);
        }

        public override IQueryInterface queryInterface(string name)
        {
            // The view's own name answers first, then whatever the annotation returns, and only
            // then the base.
            if (name == "_BaseGroupedTextAnnotationCartesianOverlayItemView")
                return this;

            var result = this._rectangleBoxTextSymbolAnnotation().queryInterface(name);

            if (result != null)
                return result;

            return base.queryInterface(name);
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    public class _GroupedTextAnnotationCoordinateValueCartesianOverlayItemView<TOption, TDefinition, TOwnerView>
        : _BaseGroupedTextAnnotationCartesianOverlayItemView<TOption, TDefinition, TOwnerView>

    where TOption : class, ITextGroupOverlayOption
    where TDefinition : class, IOverlayDefinition
    where TOwnerView : class, IAnnotationCartesianOverlayView
    , IWithDefinition<TDefinition>
    , IWithOption<TOption>
    {
        public _GroupedTextAnnotationCoordinateValueCartesianOverlayItemView(
            TOwnerView overlayView,
            ICartesianOverlayGroupView overlayGroupView,
            ITextAnnotationCartesianOverlayItemView hostItemView)
            : base(overlayView, overlayGroupView, hostItemView)
        {
        }

        protected override string _createIdentityContent()
        {
            // The prefix, the owner id and the owner's current count of annotation item views are
            // joined and hashed, so the result depends on how many items the owner holds when this
            // runs.
            return _Utility._hashCode("_GroupedTextOverlayItemView" + this._owner._id() + this._owner._getAnnotationOverlayItemViews().Count);
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{


    public class _GroupedTextAnnotationDataPointCartesianOverlayItemView<TOption, TDefinition, TOwnerView>
    : _BaseGroupedTextAnnotationCartesianOverlayItemView<TOption, TDefinition, TOwnerView>
    where TOption : class, ITextGroupOverlayOption
    where TDefinition : class, IOverlayDefinition
    where TOwnerView : class, IAnnotationCartesianOverlayView
    , IWithDefinition<TDefinition>
    , IWithOption<TOption>
    {
        /// <summary>
        /// Data point the item belongs to; its id goes into the identity.
        /// </summary>
        protected readonly ICartesianPointView _pointView;

        public _GroupedTextAnnotationDataPointCartesianOverlayItemView(
            TOwnerView overlayView,
            ICartesianOverlayGroupView overlayGroupView,
            ICartesianPointView pointView,
            ITextAnnotationCartesianOverlayItemView hostItemView)
            : base(
                  overlayView,
                  overlayGroupView,
                  hostItemView)
        {
            this._pointView = pointView;
        }

        protected override string _createIdentityContent()
        {
            // The prefix, point id and owner id are joined in that order before hashing.
            return _Utility._hashCode("_GroupedTextOverlayItemView" + this._pointView._id() + this._owner._id());
        }
    }
}
