/*
 * Serves a total point of a radial waterfall series: it reports its point type as "total" and
 * answers x-field and category-field property lookups by the first element of the property path.
 * The name "field" defers to the base view, "total" returns the point's total label, and any other
 * name returns null.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.String;


namespace GrapeCity.DataVisualization.Chart
{

	/// <summary>   
	/// Represents a view for a point of a radial waterfall series.
	/// </summary>
	public class _TotalRadialWaterfallPointView<TDefinition, TOwnerView, TData> : _RadialWaterfallPointView<TDefinition, TOwnerView, TData>
		where TDefinition : class, IWaterfallPlotDefinition
		where TOwnerView : class, IBarCartesianSeriesView, IWithDefinition<TDefinition>
		where TData : class, ICartesianPointData
	{
		/// <exclude />
		public _TotalRadialWaterfallPointView(TOwnerView ownerView, TData data, int index, IQueryInterface pointViewLayout)
			: base(ownerView, data, index, pointViewLayout)
		{
		}

		/// <exclude />
		public override string _getWaterfallPointType()
		{
			// Callers that ask for the waterfall point type receive this fixed tag for every point
			// of this view.
			return "total";
		}

		/// <exclude />
		protected override IValue _getXFieldProperty(List<string> propertyArray)
		{
			string name = ArrayExtension.get<string>(propertyArray, 0);
			if (name == "field")
				return base._getXFieldProperty(propertyArray);
			else if(name == "total")
				return _totalValue();
			return null;
		}

		/// <exclude />
		protected override IValue _getCategoryFieldProperty(List<string> propertyArray, double? index)
		{
			string name = ArrayExtension.get<string>(propertyArray, 0);
			if (name == "field")
				return base._getCategoryFieldProperty(propertyArray, 0);
			else if(name == "total")
				return _totalValue();
			return null;
		}

		/// <summary>
		/// Yields a value only when the point data is a total-point model with a non-null label,
		/// formatted by the owning cartesian plot view's string formatting; otherwise it returns
		/// null.
		/// </summary>
		private IValue _totalValue()
		{
			var dataModel = _data;
			if (dataModel != null && (dataModel is IWaterfallTotalPointDataModel))
			{
				string totalLabel = (dataModel as IWaterfallTotalPointDataModel)._getTotalLabel();
				if (totalLabel != null)
					return new _DataValueInfo(totalLabel, _getCartesianPlotView()._stringFormatting());
			}
			return null;
		}
	}

}
