/*
 * Declares a value encoding whose field is a stock field option, with an optional aggregate, a
 * null exclusion flag and a filter.
 */
using System;

namespace GrapeCity.DataVisualization.Options
{
    public interface IStockFieldValueEncodingOption : IValueEncodingOption
    {
        IStockFieldOption field { get; set; }

        System.Nullable<Aggregate> aggregate { get; set; }

        bool excludeNulls { get; set; }

        IFilterEncodingOption filter { get; set; }

    }
}
