/*
 * Rectangle point view in a tree map hierarchy. It has a parent link and a settable layout
 * rectangle, and can check headers and selection, calculate a content rectangle, scale by its
 * parent, clone itself, and draw into a given rectangle.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ITreeMapPointView : IHierarchicalPointView, IRectangleView
    {
        ITreeMapPointView _getParentPointView();

        IRectangle _getLayoutRectangle();

        void _setLayoutRectangle(IRectangle value);

        bool _showHeader();

        bool _isSelfOrParentSelected();

        IRectangle _calculateContentRectangle();
        void _scaleByParent();

        ITreeMapPointView _clone();

        //public只处理origin对象的情况
        void _drawInternal(IRender render, IRenderContext context, IRectangle rect, bool applyExternalStyle);
    }
}
