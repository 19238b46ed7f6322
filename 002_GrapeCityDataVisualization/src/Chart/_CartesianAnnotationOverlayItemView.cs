/*
 * Annotation overlay items are bound here to a cartesian chart's axes. The constructor builds the
 * annotation through the subclass's `_createAnnotation`, then copies the overlay option's parsed
 * offset onto it. Subclasses report their data coordinates through `_xs`/`_ys`, which the range
 * policy reads to size the overlay. The axis-range checks look up the current x and y scale models
 * through the group view held in `_overlayGroupView`.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using static GrapeCity.DataVisualization.TypeScript.Functions;
using static GrapeCity.DataVisualization.TypeScript.Math;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _CartesianAnnotationOverlayItemView : _AnnotationOverlayItemView, ICartesianAnnotationOverlayItemView
    {
        public _CartesianAnnotationOverlayItemView(IAnnotationCartesianOverlayView overlayView, ICartesianOverlayGroupView overlayGroupView) : base(overlayView)
        {
            _overlayGroupView = overlayGroupView;
            // The offset is parsed before the annotation exists, but it is applied only after
            // `_updateAnnotation` stores the new annotation, so a null annotation or a null offset
            // leaves the offsets untouched.
            var offset = AnnotationLib._parseCoordinateValue(this._owner._getAnnotationOverlayDefinition()._getAnnotationOverlayOption().offset);
            this._updateAnnotation(this._createAnnotation());
            if (offset != null && this._annotation != null)
            {
                this._annotation.xOffset = offset.x;
                this._annotation.yOffset = offset.y;
            }
        }

        protected abstract IAnnotation _createAnnotation();

        public virtual IAnnotationCartesianOverlayView _cartesianAnnotationOverlayView()
        {
            return this._getAnnotationOverlayView() as IAnnotationCartesianOverlayView;
        }

        /// <summary>
        /// Null means the item contributes no x coordinates to the overlay range. An override must
        /// return a list of the same length as `_ys`, or the range policy throws.
        /// </summary>
        public virtual List<double> _xs()
        {
            return null;
        }

        public virtual List<double> _ys()
        {
            return null;
        }

        /// <summary>
        /// A null value counts as inside the range. Because `&amp;&amp;` binds tighter than `||`,
        /// each bound is tested only when the scale defines it. For example, with minimum 0, no
        /// maximum and a value of -2, the result is true.
        /// </summary>
        protected bool _isValueOutOfXAxisRange(double? xValue)
        {
            if (xValue == null)
            {
                return false;
            }
            var xAxisView = this._getCartesianGroupView()._xAxisView();
            var maxX = xAxisView?._scaleModel._maximum;
            var minX = xAxisView?._scaleModel._minimum;
            if (xValue != null)
            {
                if (maxX != null && xValue > maxX || minX != null && xValue < minX)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Mirrors the x check against the y axis scale. A missing axis view or scale bound never
        /// marks a value as out of range.
        /// </summary>
        protected bool _isValueOutOfYAxisRange(double? yValue)
        {
            if (yValue == null)
            {
                return false;
            }
            var yAxisView = this._getCartesianGroupView()._yAxisView();
            var maxY = yAxisView?._scaleModel._maximum;
            var minY = yAxisView?._scaleModel._minimum;
            if (yValue != null)
            {
                if (maxY != null && yValue > maxY || minY != null && yValue < minY)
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

        protected readonly ICartesianOverlayGroupView _overlayGroupView;
    }
}
