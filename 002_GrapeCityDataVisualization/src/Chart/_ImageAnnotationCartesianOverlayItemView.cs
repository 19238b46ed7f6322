/*
 * Creates an image annotation for a cartesian overlay item and fills in any image size the option
 * leaves unset from the parent point's geometry. _beforeAnnotationLayout seeds _innerWidth and
 * _innerHeight from the option and then runs _PointViewImageOverlayLayouter._layout. The layouter
 * may overwrite those two fields through the public setters, and the final values are copied onto
 * the annotation's imageWidth and imageHeight. _customizeAnnotation sets the rotation and resolves
 * the image through the definition's image provider, using source as the key.
 */
using GrapeCity.DataVisualization.String;
using GrapeCity.DataVisualization.Core;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Text.Json;
using System.Text.Json.Serialization;
#nullable disable

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseImageAnnotationCartesianOverlayItemView<TOption, TDefinition, TOwnerView> : _BaseShapeAnnotationCartesianOverlayItemView<TOption, TDefinition, TOwnerView>, IShapeAnnotationCartesianOverlayItemView, IAnnotationCartesianOverlayItemView, IAnnotationOverlayItemView, IOverlayItemView, IView, IQueryInterface, IModelView, IViewWithHitTest, IViewModel, IModel, IHoverView, IIdentityView, ISupportConditionalFormattingRuleView, ISupportConditionalFormattingRuleActionPropertyAccessor, ICartesianOverlayItemView, IImageAnnotationCartesianOverlayItemView, IImageOverlayItemModel, IOverlayItemModel where TOption : class, IImageOverlayOption where TDefinition : class, IOverlayDefinition where TOwnerView : class, IAnnotationCartesianOverlayView, IWithDefinition<TDefinition>, IWithOption<TOption>
    {
        /// <summary>
        /// Working height used only during layout: it is seeded from the option, may be replaced by
        /// the layouter, and is then copied to the annotation.
        /// </summary>
        private double? _innerHeight;

        private double? _innerWidth;

        public _BaseImageAnnotationCartesianOverlayItemView(TOwnerView overlayView, ICartesianOverlayGroupView overlayGroupView) : base(overlayView, overlayGroupView)
        {
        }

        /// <summary>
        /// Called by the layouter through the item interface; it only stores the value, and the
        /// annotation sees it only when _beforeAnnotationLayout copies it afterwards.
        /// </summary>
        public void _setInnerWidth(double? value)
        {
            this._innerWidth = value;
        }

        public void _setInnerHeight(double? value)
        {
            this._innerHeight = value;
        }

        /// <summary>
        /// Nullable on purpose: the layouter reads null as "no explicit width" and derives one only
        /// in that case.
        /// </summary>
        public double? _getWidth()
        {
            return _AnyTypeUtility._toNumberOrNull(this._innerProperty(nameof(width), (Object)this._getOption().width, true));
        }

        public double? _getHeight()
        {
            return _AnyTypeUtility._toNumberOrNull(this._innerProperty(nameof(height), (Object)this._getOption().height, true));
        }

        public string? source
        {
            get
            {
                return _AnyTypeUtility._toStringOrNull(this._innerProperty(nameof(source), this._getOption().source, true))!;
            }
        }

        public double? width
        {
            get
            {
                return this._getWidth();
            }
        }

        public double? height
        {
            get
            {
                return this._getHeight();
            }
        }

        public double? angle
        {
            get
            {
                return _AnyTypeUtility._toNumberOrNull(this._innerProperty(nameof(angle), (Object)this._getOption().angle, true));
            }
        }

        /// <summary>
        /// The cast is null whenever _annotation is not a _PositionImageAnnotation.
        /// </summary>
        public _PositionImageAnnotation _positionImageAnnotation()
        {
            return (this._annotation as _PositionImageAnnotation)!;
        }

        protected override IAnnotation _createAnnotation()
        {
            return (IAnnotation)new _PositionImageAnnotation()
            { position = this._getOption().position, placement = this._getOption().placement };
        }

        protected override void _customizeAnnotation(IAnnotation annotation)
        {
            ((annotation as _PositionImageAnnotation)!).rotate = this.angle;
            // Resolves the image from the definition's provider using the current source string;
            // rotation is set on the annotation before this.
            this._positionImageAnnotation().image = this._getDefinition()._imageProvider.getImageInfo(this.source!);
        }

        /// <summary>
        /// The order matters. Seeding first means the layouter only replaces sizes it can derive,
        /// and any unset size stays as the option gave it. The copy onto the annotation must come
        /// after _layout, or derived sizes would be lost.
        /// </summary>
        protected override void _beforeAnnotationLayout()
        {
            TOption option;
            option = this._getOption();
            this._innerHeight = option.height;
            this._innerWidth = option.width;
            _PointViewImageOverlayLayouter._layout(this);
            _PositionImageAnnotation imageAnnotation = this._positionImageAnnotation();
            imageAnnotation.imageWidth = this._innerWidth;
            imageAnnotation.imageHeight = this._innerHeight;
        }
    }

    /// <summary>
    /// Stateless helper: all of its work is in the static _layout, which changes only the item's
    /// inner width and height.
    /// </summary>
    public class _PointViewImageOverlayLayouter
    {
        public _PointViewImageOverlayLayouter()
        {
        }

        /// <summary>
        /// Placement is read from the owning overlay's option, not from the item's own option. A
        /// null parent, or a parent that is not a bar, funnel or symbol point view, leaves both
        /// inner sizes untouched.
        /// </summary>
        public static void _layout(IImageAnnotationCartesianOverlayItemView overlayItem)
        {
            ISymbolCartesianPointView symbolPointView;
            AxisMode mode;
            IImageOverlayOption option;
            option = (overlayItem._getAnnotationOverlayView()._getAnnotationOverlayOption() as IImageOverlayOption)!;
            var parentView = overlayItem.parent;
            
            if (parentView != null) {
                IPointView? parent = _ViewUtility._toPointView(parentView);
                
                // For bars, only one dimension is derived: width when the axes are not swapped,
                // height when they are. Example: an unswapped bar rectangle of 40×120 with no
                // explicit width gives an inner width of 40, and the height stays as the option
                // set it.
                if (parent is IBarXyCartesianPointView) {
                    IBarXyCartesianPointView barXyPointView = parent as IBarXyCartesianPointView;
                    
                    if (overlayItem._getWidth() == null) {
                        if (!barXyPointView._getSwapAxes()) {
                            var width = barXyPointView._getBarRectangle().width;
                            
                            // A zero width is skipped, so the inner width keeps its seeded option
                            // value instead of becoming 0.
                            if (width != 0) {
                                overlayItem._setInnerWidth(width);
                            }
                        }
                    }
                    
                    if (overlayItem._getHeight() == null) {
                        if (barXyPointView._getSwapAxes()) {
                            var height = barXyPointView._getBarRectangle().height;
                            
                            if (height != 0) {
                                overlayItem._setInnerHeight(height);
                            }
                        }
                    }
                } else if (parent is IFunnelPointView) {
                    IFunnelPointView funnelPointView = parent as IFunnelPointView;
                    
                    if (overlayItem._getWidth() == null) {
                        if (!funnelPointView._getSwapAxes()) {
                            overlayItem._setInnerWidth(funnelPointView._getTopWidth());
                        }
                    }
                    
                    if (overlayItem._getHeight() == null) {
                        if (funnelPointView._getSwapAxes()) {
                            overlayItem._setInnerHeight(funnelPointView._getTopWidth());
                        }
                    }
                } else if (parent is ISymbolCartesianPointView) {
                    var applySize = true;
                    symbolPointView = parent as ISymbolCartesianPointView;
                    mode = symbolPointView._getAxisMode();
                    
                    if (!((mode == AxisMode.Radial) || (mode == AxisMode.Polygonal))) {
                        if (option.placement == Placement.Auto) {
                            if (symbolPointView._getSwapAxes()) {
                                applySize = false;
                            }
                        }
                        
                        if (option.placement == Placement.Left || option.placement == Placement.Right) {
                            applySize = false;
                        }
                    }
                    
                    if (overlayItem._getWidth() == null) {
                        if (applySize) {
                            var width = symbolPointView._getRect().width;
                            
                            if (width != 0) {
                                overlayItem._setInnerWidth(width);
                            }
                        }
                    }
                    
                    if (overlayItem._getHeight() == null) {
                        if (applySize) {
                            var height = symbolPointView._getRect().height;
                            
                            if (height != 0) {
                                overlayItem._setInnerHeight(height);
                            }
                        }
                    }
                }
            }
        }
    }
}
