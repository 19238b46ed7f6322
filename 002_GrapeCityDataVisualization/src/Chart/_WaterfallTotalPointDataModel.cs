/*
 * A waterfall total point. It is an aggregate-value point belonging to a Cartesian group, and it
 * also carries the label text to show for that total.
 */
#nullable disable warnings

using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _WaterfallTotalPointDataModel<TOwner> : _CartesianCategoryAggregateValuePointDataModel<TOwner>, IWaterfallTotalPointDataModel where TOwner : class, ICartesianGroupData
    {
        /// <summary>
        /// Set once in the constructor and returned unchanged by _getTotalLabel. Nothing here
        /// checks it, so a null label is passed through as is.
        /// </summary>
        private readonly string _totalLabel;

        /// <summary>
        /// Every argument except totalLabel goes straight to the aggregate-point base constructor.
        /// </summary>
        public _WaterfallTotalPointDataModel(
            TOwner group,
            IDataSlices dataSlices,
            IDimensionValue categoryDimensionValue,
            IDimensionValue aggregateDimensionValue,
            IDetailValue detailValue,
            Dictionary<string, DataValueType> extendValues,
            _Map<string, DataValueType> aggregateValues,
            string totalLabel)
            : base(group, dataSlices, categoryDimensionValue, aggregateDimensionValue, detailValue, extendValues, aggregateValues)
        {
            this._totalLabel = totalLabel;
        }

        public string _getTotalLabel()
        {
            return this._totalLabel;
        }
    }
}
