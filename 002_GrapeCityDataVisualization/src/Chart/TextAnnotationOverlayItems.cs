/*
 * Base view for a text annotation on a cartesian plot. It builds a position text annotation from
 * the item's option and styles it by layering text-style sources over a cached base style. It
 * fills in the text either by evaluating an Excel-style expression or by resolving bound values.
 * During layout it also lays out the grouped views registered through _attach, then shifts the
 * text and those grouped views by one offset so they move as a block.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Chart
{

    public abstract class _BaseTextAnnotationCartesianOverlayItemView<TOption, TDefinition, TOwnerView>
    : _BaseShapeAnnotationCartesianOverlayItemView<TOption, TDefinition, TOwnerView>
    , ITextAnnotationCartesianOverlayItemView
    , ITextOverlayItemModel
    where TOption : class, ITextOverlayOption
    where TDefinition : class, IOverlayDefinition
    where TOwnerView : class, IAnnotationCartesianOverlayView
    , IWithDefinition<TDefinition>
    , IWithOption<TOption>
    {
        /// <summary>
        /// Grouped views laid out and moved together with this text; filled only through _attach,
        /// which keeps entries unique and non-null.
        /// </summary>
        private readonly List<IGroupedTextAnnotationCartesianOverlayItemView> _groupedViews;
        private readonly string _groupNameValue;
        private IStyle _style;
        /// <summary>
        /// Created lazily by the textStyle getter, so it stays null until something reads that
        /// property.
        /// </summary>
        private ITextStyleOption _textStyle;

        public _BaseTextAnnotationCartesianOverlayItemView(
            TOwnerView overlayView,
            ICartesianOverlayGroupView overlayGroupView,
            string groupName)
            : base(overlayView, overlayGroupView)
        {
            this._groupedViews = new List<IGroupedTextAnnotationCartesianOverlayItemView>();
            this._groupNameValue = groupName;
        }

        public string text
        {
            get => _AnyTypeUtility._toStringOrNull(_innerProperty(
                "text", _getOption().text, false));
        }

        /// <summary>
        /// Rule actions target this object (see _getRuleActionObject), so it is created once and
        /// then kept, letting later edits accumulate on the same instance.
        /// </summary>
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

        public List<IGroupedTextAnnotationCartesianOverlayItemView> _getGroupedViews()
        {
            return this._groupedViews;
        }

        public string _groupName()
        {
            return this._groupNameValue;
        }

        public void _attach(IGroupedTextAnnotationCartesianOverlayItemView itemView)
        {
            // Null views and views already attached are ignored, so repeated attach calls are
            // harmless.
            if (itemView != null && this._groupedViews.indexOf(itemView) == -1)
            {
                this._groupedViews.push(itemView);
            }
        }

        public _AttachmentAgentManager _hostAttachmentManager()
        {
            // A new manager holding one coordinate-point attachment agent is built on every call;
            // nothing is cached.
            var attachmentAgents = new _AttachmentAgent[]
            {
                new _CartesianCoordinatePointTextAnnotationOverlayItemViewAttachmentAgent(this)
            };
            var attachmentAgentManager = new _AttachmentAgentManager(attachmentAgents);
            return attachmentAgentManager;
        }

        public _PositionTextAnnotation _positionTextAnnotation()
        {
            // Yields null if the current annotation is not a _PositionTextAnnotation.
            return this._annotation as _PositionTextAnnotation;
        }

        protected override IAnnotation _createAnnotation()
        {
            var textStyleOption = this._getOption().textStyle;
            // Overflow and alignment come from the option text style and fall back to null when
            // that style is absent; position, placement, angle and width are copied straight from
            // the option.
            return new _PositionTextAnnotation(
                textStyleOption?.overflow,
                textStyleOption?.alignment
                )
                {
                position = this._getOption().position,
                placement = this._getOption().placement,
                rotate = this._getOption().angle,
                fixedWidth=this._getOption().width
            };
        }

        private IStyle _getStyle()
        {
            // Built once and cached, so changes to the option's style made after the first call
            // are not picked up here.
            if (this._style == null)
            {
                this._style = _StyleUtility._buildStyle(null, "", null, "", 0, null, null);
                _OptionUtility._applyStyleOption(this._style, this._getOption().style);
            }

            return this._style;
        }

        protected override void _customizeAnnotationStyle(IAnnotation annotation)
        {
            // Works on a clone so the per-annotation defaults and overrides below never alter the
            // cached base style.
            var style = _StyleCloneMaker._styleCloneMaker._cloneOf(this._getStyle());

            // Defaults set before the option layers: an empty text fill and a 12px font size.
            style.textFill = "";
            style.fontSize = "12px";

            // Layers are applied in sequence: option text style, then the internal style option
            // model, then the rule-driven textStyle, which may still be null.
            _OptionUtility._applyTextStyleOption(style, this._getOption().textStyle);
            _OptionUtility._applyStyleOption(style, this._internalStyleOptionModel);
            _OptionUtility._applyTextStyleOption(style, this._textStyle);

            annotation._applyCustomStyle(style);
        }

        protected override void _customizeAnnotation(IAnnotation annotation)
        {
            var annotation2 = annotation as _PositionTextAnnotation;
            var expression = this.text;
            if (_OverlayExpression._isExcelExpression(expression))
            {
                annotation2.text = this._parseExcelExpression(expression);
            }
            else
            {
                annotation2.text = _AnnotationLib._parseTextBoundValues(this._getParentView(), expression);
            }
        }


        protected override void _beforeAnnotationLayout()
        {
            // Caps the text width at the width of the cartesian plot rectangle.
            this._positionTextAnnotation().maxWidth = this._owner._getCartesianPlotView()._rectangle().width;
        }

        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            base._layoutContent(render, context);
            this._layoutGroupedView(render, context);
        }

        private void _layoutGroupedView(IRender render, IRenderContext context)
        {
            // Grouped views are laid out first, because the combined box below needs their final
            // shapes.
            foreach (var groupedView in this._groupedViews)
            {
                groupedView._layout(render, context);
            }

            var ptAnno = this._positionTextAnnotation();
            var annoShape = ptAnno._toShape();
            if (annoShape == null)
            {
                return;
            }

            var box = _CartesianCoordinatePointTextAnnotationOverlayItemViewAttachmentAgent._calcOutterBox(annoShape, this._groupedViews);
            IPoint center = box.center;

            // A rectangle template sized to the combined box of the text and grouped views is laid
            // out to find where that box's center should sit.
            var tempAnno = _PositionRectangleAnnotation._createTemplateFrom(ptAnno);
            tempAnno.width = box.size.width;
            tempAnno.height = box.size.height;
            tempAnno._layout(render, context);
            var tempAnnoShape = tempAnno._toShape();

            double dx = 0, dy = 0;

            // These form the unit vector along the annotation's rotation angle.
            var direction = GrapeCity.DataVisualization.TypeScript.Math.cos(annoShape.angle);
            var normal = GrapeCity.DataVisualization.TypeScript.Math.sin(annoShape.angle);

            var normalVector = _Vector2dFactory._buildVector(direction, normal);
            var centerVector = _Vector2dFactory._buildVectorByTwoPoints(center.x, center.y, tempAnnoShape.center.x, tempAnnoShape.center.y);

            // Projects the center-to-template-center offset onto the rotation direction. For
            // example, at angle 0 the direction is (1,0); if the template center lies 10 right of
            // and 5 below the box center, the dot product is 10, giving dx=10 and dy=0.
            var endPoint = _Vector2dUtility._endPoint(
                center.x,
                center.y,
                normalVector,
                centerVector._dot(normalVector));

            dx = endPoint._x - center.x;
            dy = endPoint._y - center.y;

            // With a zero offset, no translation is applied.
            if (dx == 0 && dy == 0)
            {
                return;
            }

            (ptAnno._getMatrixTransformInfo() as IAnchoredTransformInfo).translate(dx, dy);

            // Each grouped view gets the same offset as the text, so their relative positions are
            // preserved.
            foreach (var groupedView in this._groupedViews)
            {
                groupedView._rectangleBoxTextSymbolAnnotation().__transformInfo().translate(dx, dy);
            }
        }

        protected override object _getRuleActionObject(string overlayItemPropertyName)
        {
            if (overlayItemPropertyName == "textStyle")
            {
                return this.textStyle;
            }

            return base._getRuleActionObject(overlayItemPropertyName);
        }
    }
}
