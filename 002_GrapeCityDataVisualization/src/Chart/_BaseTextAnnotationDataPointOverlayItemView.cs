/*
 * Ties an annotation to one Cartesian data point. The constructor creates the annotation, applies
 * the optional offset and binds to the point's attachment manager. After a successful bind, the
 * point view becomes the parent view and the bind state is marked as data-point based. Layout and
 * drawing then run only while that state holds, on top of the base readiness checks.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseTextAnnotationDataPointOverlayItemView<TOption, TDefinition, TOwnerView> : _BaseAnnotationOverlayItemView<TOption, TDefinition, TOwnerView>
        where TOption : class, IOverlayOption
        where TDefinition : class, IOverlayDefinition
        where TOwnerView : class, IAnnotationOverlayView, IWithDefinition<TDefinition>, IWithOption<TOption>
    {
        protected readonly ICartesianPointView _pointView;
        public _BaseTextAnnotationDataPointOverlayItemView(TOwnerView overlayView, ICartesianPointView pointView) : base(overlayView)
        {
            this._pointView = pointView;

            // The annotation must exist before the offset lines below, because they write to it
            // directly.
            this._updateAnnotation(this._createAnnotation());

            // The offset option is parsed into x and y values, and nothing is changed when parsing
            // yields null.
            var coordinateValue = _AnnotationLib._parseCoordinateValue(this._owner._getAnnotationOverlayOption().offset);

            if (coordinateValue != null)
            {
                this._annotation.xOffset = coordinateValue.x;
                this._annotation.yOffset = coordinateValue.y;
            }

            this._bindPointView(pointView);
        }
        protected abstract IAnnotation _createAnnotation();

        /// <summary>
        /// The identity combines the base id, the point's id and the owner's id into one string and
        /// hashes it. The same overlay on a different point therefore gets a different identity.
        /// </summary>
        protected override string _createIdentityContent()
        {
            var str = base._id() + this._pointView._id() + this._owner._id();

            return _Utility._hashCode(str);
        }

        public void _bindPointView(ICartesianPointView pointView)
        {
            if (pointView != null)
            {
                var attachManager = pointView._getAttachmentAgentManager();

                if (this._bindAttachmentManager(attachManager, "dataPointValue"))
                {
                    // Replacing the plot view with the point view means the base readiness check
                    // now tests this point for filtering.
                    this._parentView = pointView as IView;
                }
            }
        }

        protected override bool _isLayoutContextReady()
        {
            // The state is set to this value only by a successful bind in _bindPointView, so an
            // item whose bind failed is never laid out.
            if (this.bindStateType == "dataPointValue")
            {
                return base._isLayoutContextReady();
            }

            return false;
        }

        protected override bool _isRenderContextReady()
        {
            if (this.bindStateType == "dataPointValue")
            {
                return base._isRenderContextReady();
            }

            return false;
        }
    }
}
