/*
 * Base class for annotation overlay items drawn on a Cartesian plot. The constructor stores the
 * group view, builds the annotation through the subclass hook and hands it to _updateAnnotation,
 * then applies an offset parsed from the option. Hit testing reports a hit only when the z-level
 * matches and the annotation contains the point, and an optional prediction can still reject it.
 * The axis-range helpers compare a value with the current scale minimum and maximum of the group's
 * x or y axis, which subclasses use to hide items that fall outside the plot.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseAnnotationCartesianOverlayItemView<TOption, TDefinition, TOwnerView> : _BaseAnnotationOverlayItemView<TOption, TDefinition, TOwnerView>, IAnnotationCartesianOverlayItemView
        where TOption : class, IAnnotationOverlayOption
        where TDefinition : class, IOverlayDefinition
        where TOwnerView : class, IAnnotationCartesianOverlayView, IWithDefinition<TDefinition>, IWithOption<TOption>
    {
        /// <summary>
        /// Every axis lookup goes through this field via _getCartesianGroupView, and it is never
        /// reassigned after construction.
        /// </summary>
        protected readonly ICartesianOverlayGroupView _overlayGroupView;

        public _BaseAnnotationCartesianOverlayItemView(TOwnerView overlayView, ICartesianOverlayGroupView overlayGroupView)
            : base(overlayView)
        {
            // Assigned before _createAnnotation runs, so the subclass hook can already reach the
            // group view and its axes.
            _overlayGroupView = overlayGroupView;

            _updateAnnotation(_createAnnotation());

            // When parsing yields null, or no annotation exists after the update, the annotation's
            // existing offsets are left as they are.
            ICoordinateValue? offset = _AnnotationLib._parseCoordinateValue(_getOption().offset);

            if (_annotation != null)
            {
                if (offset != null)
                {
                    _annotation.xOffset = offset.x;
                    _annotation.yOffset = offset.y;
                }
            }
        }

        /// <summary>
        /// Called from this base constructor, before any derived constructor body runs, so fields
        /// that a subclass sets in its own constructor are still unassigned here.
        /// </summary>
        protected abstract IAnnotation _createAnnotation();

        /// <summary>
        /// _xs and _ys return null here; the shape subclass overrides both to return a one-element
        /// list holding the bound coordinate.
        /// </summary>
        public virtual List<double>? _xs()
        {
            return null;
        }

        public virtual List<double>? _ys()
        {
            return null;
        }

        /// <summary>
        /// This item is passed as both the element and the owner of the result; when a prediction
        /// is given, a false predicate turns a geometric hit into no hit.
        /// </summary>
        public override IHitTestResult? _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult>? prediction)
        {
            if (_zLevel != currentZLevel)
            {
                return null;
            }

            IAnnotation? annotation = _annotation;
            if (annotation != null)
            {
                if (annotation._contains(point.x, point.y))
                {
                    IHitTestResult hitTestResult = new HitTestResult(point, this, this, ElementType.OverlayItem, null);
                    if (prediction != null)
                    {
                        if (!prediction.predicate(hitTestResult))
                        {
                            return null;
                        }
                    }

                    return hitTestResult;
                }
            }

            return null;
        }

        /// <summary>
        /// A null value counts as in range, and each bound is tested only if the axis supplies it.
        /// With minimum 0 and maximum 100, 120 returns true and 100 returns false, because the
        /// bounds are inclusive; with no maximum, 120 returns false. A missing x axis leaves both
        /// bounds null, so the result is false.
        /// </summary>
        protected bool _isValueOutOfXAxisRange(double? xValue)
        {
            if (!xValue.HasValue)
            {
                return false;
            }

            IAxisView? xAxisView = _getCartesianGroupView()._xAxisView();
            double? max = xAxisView?._scaleModel._maximum;
            double? min = xAxisView?._scaleModel._minimum;

            if (xValue.HasValue && max.HasValue || xValue.HasValue && min.HasValue)
            {
                if (xValue > max && max.HasValue)
                {
                    return true;
                }

                if (xValue < min && min.HasValue)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Follows the same rules as the x check, applied to the scale of the group's y axis.
        /// </summary>
        protected bool _isValueOutOfYAxisRange(double? yValue)
        {
            if (!yValue.HasValue)
            {
                return false;
            }

            IAxisView? yAxisView = _getCartesianGroupView()._yAxisView();
            double? max = yAxisView?._scaleModel._maximum;
            double? min = yAxisView?._scaleModel._minimum;

            if (yValue.HasValue && max.HasValue || yValue.HasValue && min.HasValue)
            {
                if (yValue > max && max.HasValue)
                {
                    return true;
                }

                if (yValue < min && min.HasValue)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Resolved on each call rather than cached, so it reflects the group view's current
        /// Cartesian group.
        /// </summary>
        public ICartesianGroupView _getCartesianGroupView()
        {
            return _overlayGroupView._getCartesianGroupView();
        }
    }
}
