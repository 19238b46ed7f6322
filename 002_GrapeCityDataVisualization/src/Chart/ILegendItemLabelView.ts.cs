/*
 * Declares the legend item label model, which exposes text; the label view, which adds hover and
 * text overflow; and a builder that creates that view for its owner item view.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ILegendItemLabelModel : IViewModel
    {
        string text { get; }
    }

    public interface ILegendItemLabelView : IRectangleView, ILegendItemLabelModel, IHoverView, ILabelView, IShapeModel
    {
       
        TextOverflow _textOverflow();
    }

    public interface ILegendItemLabelViewBuilder
    {
        ILegendItemLabelView _buildLegendItemLabelView( ILegendItemView ownerView);
    }
}
