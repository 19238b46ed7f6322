/*
 * Base for annotation overlay items drawn on a cartesian plot. The constructor keeps the overlay
 * group view, asks the subclass for its annotation through _createAnnotation, hands it to
 * _updateAnnotation, then applies the parsed offset option. Hit testing reports a hit only in the
 * pass whose z-level equals the item's, only where the annotation contains the point, and only if
 * any prediction accepts it. The range helpers compare a value with the minimum and maximum of the
 * x or y axis scale model, found through the overlay group view's cartesian group view.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseAnnotationCartesianOverlayItemView<TOption, TDefinition, TOwnerView> :
        _BaseAnnotationOverlayItemView<TOption, TDefinition, TOwnerView>,
        IAnnotationCartesianOverlayItemView
        where TOption : class, IAnnotationOverlayOption
        where TDefinition : class, IOverlayDefinition
        where TOwnerView : class, IAnnotationCartesianOverlayView, IWithDefinition<TDefinition>, IWithOption<TOption>
    {
        protected readonly ICartesianOverlayGroupView _overlayGroupView;

        protected abstract IAnnotation _createAnnotation();

        public _BaseAnnotationCartesianOverlayItemView(TOwnerView overlayView, ICartesianOverlayGroupView overlayGroupView)
            : base(overlayView)
        {
            // Assigned before _createAnnotation runs so the subclass can reach the group view
            // there; fields assigned in a derived constructor body are still unset at that point,
            // because the base constructor runs first.
            _overlayGroupView = overlayGroupView;

            this._updateAnnotation(_createAnnotation());

            // The offset is applied only when both the annotation and the parsed offset are
            // non-null; otherwise the annotation keeps the offsets it already has.
            var offset = _AnnotationLib._parseCoordinateValue(_getOption().offset);
            if (this._annotation != null)
            {
                if(null != offset)
                {
                    this._annotation.xOffset = offset.x;
                    this._annotation.yOffset = offset.y;
                }
            }
        }

        /// <summary>
        /// Returns null for items with no x values of their own; shape items override it with their
        /// coordinate's x.
        /// </summary>
        public virtual List<double> _xs() => null;

        public virtual List<double> _ys() => null;

        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            if(this._zLevel != currentZLevel)
            {
                return null;
            }

            if (this._annotation != null && this._annotation._contains(point.x, point.y))
            {
                var hitted = new HitTestResult(point, this, this, ElementType.AnnotationOverlayItem, null);
                if (prediction != null) 
                {
                    if (prediction != null && !prediction.predicate(hitted))
                        return null;
                }
                return hitted;
            }

            return null;
        }

        /// <summary>
        /// A null value counts as out of range, while a missing axis, scale model or bound skips
        /// that side. Bounds are inclusive: with minimum 0 and maximum 10, the value 10 is in range
        /// and 12 is not.
        /// </summary>
        protected bool _isValueOutOfXAxisRange(double? xValue)
        {
            if (!xValue.HasValue)
                return true;

            var axisView = this._getCartesianGroupView()._xAxisView();
            var maxRange = axisView?._scaleModel?._maximum;
            var minRange = axisView?._scaleModel?._minimum;

            if (xValue != null)
            {
                if (maxRange != null && xValue > maxRange)
                {
                    return true;
                }
                else if (minRange != null && xValue < minRange)
                {
                    return true;
                }                
            }

            return false;
        }

        /// <summary>
        /// Applies the same rule as the x check, against the y axis scale model.
        /// </summary>
        protected bool _isValueOutOfYAxisRange(double? yValue)
        {
            if (!yValue.HasValue)
                return true;

            var axisView = this._getCartesianGroupView()._yAxisView();
            var maxRange = axisView?._scaleModel?._maximum;
            var minRange = axisView?._scaleModel?._minimum;

            if (yValue != null)
            {
                if (maxRange != null && yValue > maxRange)
                {
                    return true;
                }
                else if(minRange != null && yValue < minRange)
                {
                    return true;
                }
            }

            return false;
        }

        public ICartesianGroupView _getCartesianGroupView()
        {
            return _overlayGroupView._getCartesianGroupView();
        }
    }
}
