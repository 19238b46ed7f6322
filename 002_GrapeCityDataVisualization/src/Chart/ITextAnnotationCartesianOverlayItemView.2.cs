/*
 * Declares a text annotation item view that belongs to a named group, holds an attachment manager
 * and a position annotation, collects grouped annotation views attached to it, and reports its
 * parent view.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    //特定点项目注释图形项目视图类接口
    public interface ITextAnnotationCartesianOverlayItemView : IShapeAnnotationCartesianOverlayItemView
    {
        string _groupName();
        _AttachmentAgentManager _hostAttachmentManager();

        _PositionTextAnnotation _positionTextAnnotation();

        /// <summary>
        /// Attaching a grouped view is what makes it appear in the list returned by the
        /// grouped-views accessor below.
        /// </summary>
        void _attach(IGroupedTextAnnotationCartesianOverlayItemView itemView);
        List<IGroupedTextAnnotationCartesianOverlayItemView> _getGroupedViews();

        IView _getParentView();
    }
}
