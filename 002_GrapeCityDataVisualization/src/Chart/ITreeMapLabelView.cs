/*
 * Overlapping data label for tree map points. It can be relabelled, measured for a given width,
 * and rendered into either a point rectangle or a header rectangle using the point style.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ITreeMapLabelView : IDataLabelView, IOverlapLabelView
    {
        IRectangle _getRectangle();

        void _setLabel(string value);

        ISize _measureSize(IRender render, double width);

        void renderByPointRect(IRender render, IRectangle rect, IStyle pointStyle);
        void renderByHeaderRect(IRender render, IRectangle rect, IStyle pointStyle);
    }
}
