/*
 * An aggregate-value category point model that also carries the label of a waterfall total point.
 * The label is fixed at construction and read back through _getTotalLabel; the other arguments
 * pass straight to the base aggregate point model.
 */
using GrapeCity.DataVisualization.TypeScript; // ArrayExtensions for Extensions.cs
using GrapeCity.DataVisualization.Chart.Models; // Definition for Extensions.cs
using GrapeCity.DataVisualization.Options;
using System; // Stream for Extensions.cs
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
	// @startIgnore
	/**
	 * @hidden
	 * @private
	 */
	public class _WaterfallTotalPointDataModel<TOwner> :
		_CartesianCategoryAggregateValuePointDataModel<TOwner>, IWaterfallTotalPointDataModel
		where TOwner : class, ICartesianGroupData
	{
		/// <summary>
		/// Set once in the constructor and never changed; it is null if the caller passes null.
		/// </summary>
		private readonly string _totalLabel;

		public _WaterfallTotalPointDataModel(
			TOwner group,
			IDataSlices dataSlices,
			IDimensionValue categoryDimensionValue,
			IDimensionValue aggregateDimensionValue,
			IDetailValue detailValue,
			Dictionary<string, DataValueType> extendValues,
			_Map<string, DataValueType> aggregateValues,
			string totalLabel
		)
			: base(group, dataSlices, categoryDimensionValue, aggregateDimensionValue,
				detailValue, extendValues, aggregateValues)
		{
			this._totalLabel = totalLabel;
		}

		public string _getTotalLabel()
		{
			return this._totalLabel;
		}
	}
}
