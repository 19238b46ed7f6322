/*
 * Declares an axis label model with a settable hover flag, a DataValueType value, a text style and
 * a list of related view models.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IAxisLabelModel : IViewModel, IModel, IQueryInterface
    {
        bool hover { get; set; }

        DataValueType value { get; }

        ITextStyleOption textStyle { get; }

        List<IViewModel> relatedModels();
    }
}
