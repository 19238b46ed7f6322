using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Model for one legend item, with visibility, selection and hover flags.
    /// </summary>
    public interface ILegendItemModel : IViewModel
    {
        // LegendIItemizedView
        string title { get; }
        double? size { get; }
        IColor color { get; }
        string shape { get; }

        // label 和 symbol 都有 model 因为他们是 ILegendItemView 的 subview, 而对 subviewi 的访问需要经过 model， model 伴随着 animation 以便动画
        ILegendItemLabelModel label { get; }
        ILegendItemSymbolModel symbol { get; }

        bool visible { get; set; }       
        bool selected { get; set; }

        bool hover { get; set; }

        /// <summary>
        /// Models that are linked to this item.
        /// </summary>
        List<IViewModel> relatedModels();
    }
}
