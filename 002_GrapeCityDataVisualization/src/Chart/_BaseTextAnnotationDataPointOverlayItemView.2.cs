/*
 * Base for a text annotation pinned to a single cartesian data point. The constructor creates the
 * annotation through the abstract factory, applies the offset from the owner's option, and then
 * binds to the point's attachment manager. Layout and rendering are allowed only after that bind
 * has recorded the "pointView" state. The item's identity is hashed from a fixed class marker, the
 * point id and the owner id.
 */
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart{
    public abstract class _BaseTextAnnotationDataPointOverlayItemView<TOption, TDefinition, TOwnerView>
        : _BaseAnnotationOverlayItemView<TOption, TDefinition, TOwnerView>
        where TOption : class, IOverlayOption
        where TDefinition : class, IOverlayDefinition
        where TOwnerView : class, IAnnotationOverlayView, IWithDefinition<TDefinition>, IWithOption<TOption>
    {
        protected readonly ICartesianPointView _pointView;
        protected abstract IAnnotation _createAnnotation();
        public _BaseTextAnnotationDataPointOverlayItemView(TOwnerView overlayView, ICartesianPointView pointView)
            : base(overlayView)
        {
            _pointView = pointView;

            // _createAnnotation is called from this constructor, so an override runs before the
            // derived class's constructor body. It must not depend on anything that constructor
            // sets.
            _updateAnnotation(_createAnnotation());

            // A null parse result leaves both annotation offsets at their defaults.
            var offset = _AnnotationLib._parseCoordinateValue(_owner._getAnnotationOverlayOption().offset);
            if (offset != null)
            {
                _annotation.xOffset = offset.x;
                _annotation.yOffset = offset.y;
            }

            _bindPointView(pointView);
        }
        protected override string _createIdentityContent()
        {
            return _Utility._hashCode(($"_TextAnnotationDataPointOverlayItemView") + _pointView._id() + _owner._id());
        }
        /// <summary>
        /// The parent view is switched to the point only when binding succeeds; otherwise it stays
        /// the owner's plot view.
        /// </summary>
        public void _bindPointView(ICartesianPointView pointView)
        {
            if (pointView != null)
            {
                var attachmentManager = pointView._getAttachmentAgentManager();
                if (_bindAttachmentManager(attachmentManager, "pointView"))
                {
                    ___parentView = pointView;
                }
            }
        }
        /// <summary>
        /// Until the bind has recorded "pointView", the item is never laid out or rendered,
        /// whatever the base checks would say.
        /// </summary>
        protected override bool _isLayoutContextReady()
        {
            if (bindStateType == "pointView")
            {
                return base._isLayoutContextReady();
            }

            return false;
        }
        protected override bool _isRenderContextReady()
        {
            if (bindStateType == "pointView")
            {
                return base._isRenderContextReady();
            }

            return false;
        }
    }
}
