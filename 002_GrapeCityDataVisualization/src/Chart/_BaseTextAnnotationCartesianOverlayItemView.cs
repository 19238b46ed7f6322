/*
 * Shows a text annotation on a Cartesian chart overlay and keeps a set of grouped annotation views
 * tied to it. The annotation's position, placement, angle and width come from the option, and its
 * text is either an Excel-style expression or a template of bound values read from the parent
 * view. Its style is built in layers: a cached base style, fixed grey 10px text, the option's text
 * style, then the rule-driven style objects. During layout the grouped views are laid out first,
 * and then the text and every grouped annotation are shifted together along the text's angle.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseTextAnnotationCartesianOverlayItemView<
        TOption,
        TDefinition,
        TOwnerView
    > : _BaseShapeAnnotationCartesianOverlayItemView<
        TOption,
        TDefinition,
        TOwnerView
    >, ITextAnnotationCartesianOverlayItemView
        where TOption : class, ITextOverlayOption
        where TDefinition : class, IOverlayDefinition
        where TOwnerView : class, IAnnotationCartesianOverlayView, IWithDefinition<TDefinition>, IWithOption<TOption>
    {
        /// <summary>
        /// Grouped views attached to this host, with no duplicates and no nulls (see _attach); they
        /// are laid out and moved together with the text.
        /// </summary>
        private readonly List<IGroupedTextAnnotationCartesianOverlayItemView> _groupedItemViews = new List<IGroupedTextAnnotationCartesianOverlayItemView>();
        private readonly string _name;
        public _BaseTextAnnotationCartesianOverlayItemView(TOwnerView overlayView, ICartesianOverlayGroupView overlayGroupView, string groupName) : base(overlayView, overlayGroupView)
        {
            _name = groupName;
        }

        /// <summary>
        /// Reads the "text" inner property, with the option's text as the fallback; it may be null.
        /// </summary>
        public string text { get { return _AnyTypeUtility._toStringOrNull(_innerProperty("text", _getOption().text)); } }

        private IStyle _internalTextStyle;
        private ITextStyleOption _textStyle;
        /// <summary>
        /// Created on first read and then kept; rules reach it through _getRuleActionObject, and
        /// _customizeAnnotationStyle applies it last.
        /// </summary>
        public ITextStyleOption textStyle
        {
            get
            {
                if (_textStyle == null)
                    _textStyle = new _TextStyleOption();
                return _textStyle;
            }
        }

        public List<IGroupedTextAnnotationCartesianOverlayItemView> _getGroupedViews()
        {
            return _groupedItemViews;
        }

        public string _groupName()
        {
            return _name;
        }

        /// <summary>
        /// A null view or one already in the list is ignored, so attaching the same view twice
        /// keeps one entry.
        /// </summary>
        public void _attach(IGroupedTextAnnotationCartesianOverlayItemView itemView)
        {
            if (itemView != null && _groupedItemViews.indexOf(itemView) == -1)
            {
                _groupedItemViews.push(itemView);
            }
        }

        public _AttachmentAgentManager _hostAttachmentManager()
        {
            // Each call builds a new manager around a new agent that wraps this view.
            return new _AttachmentAgentManager(
                new _CartesianCoordinatePointTextAnnotationOverlayItemViewAttachmentAgent(this));
        }

        /// ITextAnnotatioCartesianOverlayItemView

        public _PositionTextAnnotation _positionTextAnnotation()
        {
            return _annotation as _PositionTextAnnotation;
        }

        protected override IAnnotation _createAnnotation()
        {
            var textStyleOption = _getOption().textStyle;
            // Overflow and alignment become null when the option has no text style.
            return new _PositionTextAnnotation(textStyleOption?.overflow, textStyleOption?.alignment)
            {
                position = _getOption().position,
                placement = _getOption().placement,
                rotate = _getOption().angle,
                fixedWidth = _getOption().width
            };
        }

        private IStyle _internalStyle()
        {
            // Built only once, so the option's style is read at the first call and later changes
            // to it are not picked up.
            if (_internalTextStyle == null)
            {
                _internalTextStyle = _StyleUtility._buildStyle(
                    null,
                    "12px",
                    null,
                    "#262626",
                    0,
                    null,
                    null);
                _OptionUtility._applyStyleOption(_internalTextStyle, _getOption().style);
            }
            return _internalTextStyle;
        }

        protected override void _customizeAnnotationStyle(IAnnotation annotation)
        {
            // Works on the value from _cloneOf rather than on the cached base style.
            var Style = _StyleCloneMaker._styleCloneMaker._cloneOf(_internalStyle());

            // Fixed defaults are set here, before the option and rule layers below are applied in
            // this order.
            Style.textFill = "#808080";

            Style.fontSize = "10px";

            _OptionUtility._applyTextStyleOption(Style, _getOption().textStyle);

            _OptionUtility._applyStyleOption(Style, _internalStyleOptionModel);

            _OptionUtility._applyTextStyleOption(Style, _textStyle);

            annotation._applyCustomStyle(Style);
        }
        protected override void _customizeAnnotation(IAnnotation annotation)
        {
            var _annotation = annotation as _PositionTextAnnotation;

            var excelExpression = text;
            // Excel-style expressions have their own parser; any other text, including null, goes
            // through bound-value parsing against the parent view.
            if (_OverlayExpression._isExcelExpression(excelExpression))
            {
                _annotation.text = _parseExcelExpression(excelExpression);
            }
            else
            {
                _annotation.text = _AnnotationLib._parseTextBoundValues(_getParentView(), excelExpression);
            }
        }
        protected override void _beforeAnnotationLayout()
        {
            // Caps the text width at the width of the plot rectangle.
            _positionTextAnnotation().maxWidth = _owner._getCartesianPlotView()._rectangle().width;
        }
        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            base._layoutContent(render, context);
            // Runs after the base layout, because the offset below needs the text's laid-out
            // shape.
            _refreshConnectLineLayout(render, context);
        }
        private void _refreshConnectLineLayout(IRender render, IRenderContext context)
        {
            // Grouped views are laid out before the outer box is computed, and they are laid out
            // even when the text has no shape.
            foreach (var item in _groupedItemViews)
            {
                item._layout(render, context);
            }

            var rect = _positionTextAnnotation()._toShape();
            if (rect == null) return;
            // The box that encloses the text rectangle and the grouped views; its center is where
            // the offset is measured from.
            var outterBox = _CartesianCoordinatePointTextAnnotationOverlayItemViewAttachmentAgent._calcOutterBox(rect, _groupedItemViews);

            IPoint startPoint = outterBox.center;
            // A rectangle template shaped like the text annotation but sized to the outer box is
            // laid out to find where the whole group would be centered.
            var template = _PositionRectangleAnnotation._createTemplateFrom(_positionTextAnnotation());
            template.width = outterBox.size.width;
            template.height = outterBox.size.height;
            template._layout(render, context);
            var templateRect = template._toShape();
            double dx = 0, dy = 0;

            var targetVector = _Vector2dFactory._buildVector(Math.cos(rect.angle), Math.sin(rect.angle));
            var temVector = _Vector2dFactory._buildVectorByTwoPoints(startPoint.x, startPoint.y, templateRect.center.x, templateRect.center.y);
            // Projects the vector from the box center to the template center onto the text's
            // direction (cos angle, sin angle). For example, at angle 0 the direction is (1,0),
            // and a vector of (30,10) gives a ratio of 30.
            var ratio = temVector._dot(targetVector);
            var endPoint = _Vector2dUtility._endPoint(startPoint.x, startPoint.y, targetVector, ratio);
            dx = endPoint._x - startPoint.x;
            dy = endPoint._y - startPoint.y;

            // When the offset is zero nothing moves; otherwise the text and every grouped
            // annotation get the same translation, so they keep their relative layout.
            if (dx != 0 || dy != 0)
            {
                ((IAnchoredTransformInfo)_positionTextAnnotation()._getMatrixTransformInfo()).translate(dx, dy);

                foreach (var item in _groupedItemViews)
                {
                    item._rectangleBoxTextSymbolAnnotation().__transformInfo().translate(dx, dy);
                }
            }
        }
        protected override object _getRuleActionObject(string overlayItemPropertyName)
        {
            // Rules that target "textStyle" write into the lazily created text style object.
            if (overlayItemPropertyName == "textStyle")
            {
                return textStyle;
            }

            return base._getRuleActionObject(overlayItemPropertyName);
        }
    }
}
