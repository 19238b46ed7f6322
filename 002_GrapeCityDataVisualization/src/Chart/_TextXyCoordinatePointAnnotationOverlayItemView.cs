/*
 * Builds a text annotation for an annotation overlay item placed at an x/y coordinate. The text
 * comes from the overlay option through the "Annotations_Text" inner property and is parsed either
 * as an Excel expression or against the parent view's bound values. Its style is layered from a
 * cached internal style, the option's text style, the internal style options and this view's own
 * textStyle. Layout runs the base layout first, then lays out the attached grouped views, and
 * shifts the text and all grouped views together along the text's rotation direction so that the
 * whole group sits where a rectangle of the group's combined size would sit.
 */
using System.Collections.Generic;
using System.Text.Json;
using System;
namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _TextXyCoordinatePointAnnotationOverlayItemView : _XyCoordinateValueCartesianAnnotationOverlayItemView, ITextXyCoordinateValueCartesianAnnotationOverlayItemView, IXyCoordinateValueCartesianAnnotationOverlayItemView, ICartesianAnnotationOverlayItemView, IAnnotationOverlayItemView, IOverlayItemView, IView, IQueryInterface, IHoverView, IIdentityView, ISupportConditionalFormattingRuleView, ISupportConditionalFormattingRuleActionPropertyAccessor, IViewModel, IModel, ICartesianOverlayItemView, ITextOverlayItemModel, IOverlayItemModel
    {
        /// <summary>
        /// Filled only through _attach, without nulls or repeats. These views are laid out and
        /// moved together with this text in __adjustTextPosition.
        /// </summary>
        private readonly List<IGroupedTextXyCoordinateValueCartesianAnnotationOverlayItemView> __groupedViews;
        private readonly string __groupName;
        /// <summary>
        /// Built on the first __getInternalStyle call and reused afterwards, so the overlay
        /// option's style is read only once.
        /// </summary>
        private IStyle __style;
        /// <summary>
        /// Created on first access to textStyle. Conditional formatting rule actions reach it
        /// through _getRuleActionObject("textStyle"), and _customizeAnnotationStyle applies it as
        /// the last layer.
        /// </summary>
        private GrapeCity.DataVisualization.Options.ITextStyleOption __textStyle;
        public _TextXyCoordinatePointAnnotationOverlayItemView(IAnnotationCartesianOverlayView overlayView, ICartesianOverlayGroupView overlayGroupView, string groupName) :
            base(overlayView, overlayGroupView)
        {
            __groupedViews = new List<IGroupedTextXyCoordinateValueCartesianAnnotationOverlayItemView> { };
            this.__groupName = groupName;
        }
        /// <summary>
        /// Reads the option's text through _innerProperty under "Annotations_Text" and converts the
        /// result to a string or null.
        /// </summary>
        public string text { get { return _AnyTypeUtility._toStringOrNull(_innerProperty("Annotations_Text", option112().text)); } }
        public GrapeCity.DataVisualization.Options.ITextStyleOption textStyle { get { if (__textStyle == null) { __textStyle = new GrapeCity.DataVisualization.Options._TextStyleOption(null, null); } return __textStyle; } }
        public List<IGroupedTextXyCoordinateValueCartesianAnnotationOverlayItemView> _getGroupedViews()
        {
            return __groupedViews;
        }
        public string _groupName()
        {
            return __groupName;
        }
        public void _attach(IGroupedTextXyCoordinateValueCartesianAnnotationOverlayItemView itemView)
        {
            // Skips null and any view that indexOf already finds in the list, so attaching the
            // same view twice has no effect.
            if (itemView != null && TypeScript.ArrayExtension.indexOf(__groupedViews, itemView) == -1)
            {
                TypeScript.ArrayExtension.push(__groupedViews, new IGroupedTextXyCoordinateValueCartesianAnnotationOverlayItemView[] { itemView });
            }
        }
        public _AttachmentAgentManager _hostAttachmentManager()
        {
            // Each call builds a new manager holding one agent that wraps this view.
            return new _AttachmentAgentManager(new _AttachmentAgent[] { new _CartesianCoordinatePointTextAnnotationOverlayItemViewAttachmentAgent(this) });
        }
        public GrapeCity.DataVisualization.Options.ITextOverlayOption option112()
        {
            // The `as` cast yields null when the overlay option is not an ITextOverlayOption.
            return this._owner._getAnnotationOverlayDefinition()._getAnnotationOverlayOption() as GrapeCity.DataVisualization.Options.ITextOverlayOption;
        }
        public _PositionTextAnnotation _positionTextAnnotation()
        {
            return this._annotation as _PositionTextAnnotation;
        }
        protected override IAnnotation _createAnnotation()
        {
            var textStyle = option112().textStyle;
            // When the option has no textStyle, overflow and alignment are both null. Position,
            // placement, angle (as rotate) and width (as fixedWidth) are copied from the option.
            return new _PositionTextAnnotation(textStyle == null ? null : textStyle.overflow, textStyle == null ? null : textStyle.alignment) { position = option112().position, placement = option112().placement, rotate = option112().angle, fixedWidth = option112().width };
        }
        private IStyle __getInternalStyle()
        {
            if (__style == null)
            {
                // Starts from fixed defaults, including "#fff" and "Verdana", and then layers the
                // overlay option's style on top.
                __style = _StyleUtility._buildStyle(null, "#fff", null, "Verdana", 0, null, null);
                _OptionUtility._applyStyleOption(__style, this._owner._getAnnotationOverlayDefinition()._getAnnotationOverlayOption().style);
            }
            return __style;
        }

        protected override void _customizeAnnotationStyle(IAnnotation annotation)
        {
            // The cached style goes through _cloneOf before the layers below are applied. Order
            // matters here: fill and font size first, then the option's text style, then the
            // internal style options, and finally this view's textStyle.
            IStyle style = _StyleCloneMaker._styleCloneMaker._cloneOf(__getInternalStyle());
            style.textFill = "(This.GetVariable(null) == null) == null ? null : '#fff' /* '#fff' */";
            style.fontSize = "(This.GetVariable(null) == null) == null ? null : '12px' /* '12px' */";
            _OptionUtility._applyTextStyleOption(style, option112().textStyle);
            _OptionUtility._applyStyleOption(style, _internalStyleOptionModel);
            _OptionUtility._applyTextStyleOption(style, __textStyle);
            annotation._applyCustomStyle(style);
        }
        protected override void _customizeAnnotation(IAnnotation annotation)
        {
            _PositionTextAnnotation positionTextAnnotation = annotation as _PositionTextAnnotation;
            {
                string excelText = this.text;
                // Excel expressions go to _parseExcelExpression. Any other text has its bound
                // values resolved against the parent view.
                if (_OverlayExpression._isExcelExpression(excelText))
                {
                    positionTextAnnotation.text = _parseExcelExpression(excelText);
                }
                else
                {
                    positionTextAnnotation.text = AnnotationLib._parseTextBoundValues(_getParentView(), excelText);
                }
            }
        }
        protected override void _beforeAnnotationLayout()
        {
            // Caps the text width at the plot rectangle's width before the annotation is laid out.
            _positionTextAnnotation().maxWidth = this._cartesianAnnotationOverlayView()._getCartesianPlotView()._rectangle().width;
        }
        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            // The base layout must run first so that _toShape has a laid-out text shape to
            // measure.
            base._layoutContent(render, context);
            __adjustTextPosition(render, context);
        }
        private void __adjustTextPosition(IRender render, IRenderContext context)
        {
            // Grouped views are laid out before the outer box is computed, so their boxes are
            // current.
            foreach (var itemView in this.__groupedViews) { itemView._layout(render, context); }
            var rect = _positionTextAnnotation()._toShape();
            // Without a text shape, nothing is moved.
            if (rect == null)
            {
                return;
            }
            var outterBox = _CartesianCoordinatePointTextAnnotationOverlayItemViewAttachmentAgent._calcOutterBox(rect, this.__groupedViews);
            var center = outterBox.center;
            double deltaX = 0.0, deltaY = 0.0;
            _PositionTextAnnotation positionTextAnnotation = _positionTextAnnotation();
            var angleVector = _Vector2dFactory._buildVector(TypeScript.Math.cos(rect.angle), TypeScript.Math.sin(rect.angle));
            // A rectangle template from the text annotation, sized to the outer box of the text
            // plus the grouped views, is laid out the same way. The gap between its centre and the
            // outer box centre is then projected onto the text's direction (cos angle, sin angle).
            // For example, at angle 0 the direction is (1, 0), so only the x part of that gap
            // becomes the shift.
            _PositionRectangleAnnotation newAnnotation = _PositionRectangleAnnotation._createTemplateFrom(_positionTextAnnotation());
            newAnnotation.width = outterBox.size.width;
            newAnnotation.height = outterBox.size.height;
            newAnnotation._layout(render, context);
            var newRectShape = newAnnotation._toShape();
            var vecToNew = _Vector2dFactory._buildVectorByTwoPoints(center.x, center.y, newRectShape.center.x, newRectShape.center.y);
            var movedPoint = _Vector2dUtility._endPoint(center.x, center.y, angleVector, vecToNew._dot(angleVector));
            deltaX = movedPoint._x - center.x;
            deltaY = movedPoint._y - center.y;
            // A zero shift leaves every transform untouched.
            if (deltaX == 0 && deltaY == 0)
            {
                return;
            }
            (positionTextAnnotation._getMatrixTransformInfo() as IAnchoredTransformInfo).translate(deltaX, deltaY);
            // Each grouped view is translated by the same delta as the text, so the group keeps
            // its internal arrangement.
            foreach (var itemView in this.__groupedViews)
            {
                itemView._rectangleBoxTextSymbolAnnotation().__transformInfo().translate(deltaX, deltaY);
            }
        }
        protected override object _getRuleActionObject(string overlayItemPropertyName)
        {
            // "textStyle" resolves to this view's own textStyle, creating it if needed. Every
            // other name goes to the base class.
            if (overlayItemPropertyName == "textStyle") { return textStyle; }
            else { return base._getRuleActionObject(overlayItemPropertyName); }
        }
    }
    public class _TextXyCoordinateValueAnnotationOverlayItemView : _TextXyCoordinatePointAnnotationOverlayItemView
    {
        public _TextXyCoordinateValueAnnotationOverlayItemView(IAnnotationCartesianOverlayView overlayView, ICartesianOverlayGroupView overlayGroupView, string groupName) :
            base(overlayView, overlayGroupView, groupName)
        {
        }
        protected override string _createIdentityContent()
        {
            // The identity hashes a fixed prefix, the owner's id and the owner's current item view
            // count. For example, owner "a" with 3 views hashes the prefix + "a" + "3", so the
            // result depends on how many views exist when it is computed.
            return _Utility._hashCode("cartesianX066AnnotationOverlayItemViewGroupd" + this._owner._id() + this._owner._getAnnotationOverlayItemViews().Count.ToString());
        }
    }
}
