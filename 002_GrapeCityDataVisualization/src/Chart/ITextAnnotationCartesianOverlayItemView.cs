/*
 * Text annotation item in a named group. It attaches grouped text annotation views and lists them,
 * and it exposes its attachment manager, its positioned annotation and its parent view.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ITextAnnotationCartesianOverlayItemView
        : IShapeAnnotationCartesianOverlayItemView
    {
        string _groupName();

        _AttachmentAgentManager _hostAttachmentManager();

        _PositionTextAnnotation _positionTextAnnotation();

        void _attach(IGroupedTextAnnotationCartesianOverlayItemView itemView);

        List<IGroupedTextAnnotationCartesianOverlayItemView> _getGroupedViews();

        IView _getParentView();
    }
}
