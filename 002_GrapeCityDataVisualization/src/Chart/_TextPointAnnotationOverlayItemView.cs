/*
 * Item view tied to one cartesian point, serving as the base for point text annotations. The
 * constructor asks the subclass for its annotation, applies the offset parsed from the overlay
 * option, and binds to the point's attachment agent manager. The item's identity hashes the point
 * id together with the owner id. Readiness checks defer to the base only while the item is bound
 * as "POINTVIEW", and otherwise always report ready.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _TextPointAnnotationOverlayItemView : _AnnotationOverlayItemView
    {
        protected readonly ICartesianPointView _pointView;

        /// <summary>
        /// Called from this constructor, so an override runs before its own class's constructor
        /// body and cannot rely on state that body sets.
        /// </summary>
        protected abstract IAnnotation _createAnnotation();

        public _TextPointAnnotationOverlayItemView(IAnnotationOverlayView overlayView, ICartesianPointView pointView) : base(overlayView)
        {
            _pointView = pointView;
            {
                // The offset is copied onto the annotation only when parsing returns a value, so a
                // missing or unparsable offset leaves the annotation's own offsets in place.
                ICoordinateValue offset = AnnotationLib._parseCoordinateValue(_owner._getAnnotationOverlayDefinition()._getAnnotationOverlayOption().offset);
                _updateAnnotation(_createAnnotation());
                if (offset != null)
                {
                    _annotation.xOffset = offset.x;
                    _annotation.yOffset = offset.y;
                }
            }
            _bindPointView(pointView);
        }

        protected override string _createIdentityContent()
        {
            // Both ids go into the hash, so one point shown by two overlays yields two different
            // identities.
            return _Utility._hashCode("OWNER|" + _pointView._id() + _owner._id());
        }

        public IAnnotationOverlayView _textAnnotationOverlayView() => _owner;

        public void _bindPointView(ICartesianPointView pointView)
        {
            if (pointView != null)
            {
                var attachmentAgentManager = pointView._getAttachmentAgentManager();
                // The parent view is set only when the manager accepts the "POINTVIEW" binding; a
                // null point or a rejected binding leaves it unchanged.
                if (_bindAttachmentManager(attachmentAgentManager, "POINTVIEW"))
                {
                    ___parentView = pointView;
                }
            }
        }
        protected override bool _isLayoutContextReady()
        {
            // Without a point-view binding there is no point context to wait for, so layout is
            // treated as ready.
            if (this.bindStateType == "POINTVIEW")
            {
                return base._isLayoutContextReady();
            }
            return true;
        }

        protected override bool _isRenderContextReady()
        {
            if (this.bindStateType == "POINTVIEW")
            {
                return base._isRenderContextReady();
            }
            return true;
        }
    }
}
