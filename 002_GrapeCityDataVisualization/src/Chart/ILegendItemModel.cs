/*
 * The model of a legend item: its title, optional size, color, shape, label and symbol models, and
 * settable visible, selected and hover flags. It also lists the view models it relates to.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;

    public interface ILegendItemModel : IViewModel
    {
        string title { get; }

        double? size { get; }

        IColor color { get; }

        string shape { get; }

        ILegendItemLabelModel label { get; }

        ILegendItemSymbolModel symbol { get; }

        bool visible { get; set; }

        bool selected { get; set; }

        bool hover { get; set; }

        List<IViewModel> relatedModels();
    }
}
