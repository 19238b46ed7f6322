/*
 * Represents a waterfall total point. It reports the total point type. When asked for the category
 * property, it answers with the total label, formatted by the plot's string formatting, instead of
 * the data's category. Requests for the x property still go to the base class, and any other
 * property name yields null.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public class _TotalWaterfallPointView<TDefinition, TOwnerView, TData> : _WaterfallPointView<TDefinition, TOwnerView, TData>
		where TDefinition : class, IWaterfallPlotDefinition
		where TOwnerView : class, IBarCartesianSeriesView, IWithDefinition<TDefinition>
		where TData : class, ICartesianPointData
	{
		public _TotalWaterfallPointView(TOwnerView ownerView, TData data, int index, IQueryInterface pointViewLayout)
			: base(ownerView, data, index, pointViewLayout)
		{

		}

		public override string _getWaterfallPointType()
		{
			return _WaterfallPointType._total;
		}

		protected override IValue _getXFieldProperty(List<string> propertyArray)
		{
			string type = propertyArray.get(0);
			if (type == _PointPropertyName.x)
			{
				return base._getXFieldProperty(propertyArray);
			}

			if (type == _PointPropertyName.category)
			{
				return this._getTotalLabelValue();
			}

			return null;
		}

		/// <summary>
		/// Unlike the x-field variant, this one passes index 0 to the base lookup whatever index
		/// the caller supplied.
		/// </summary>
		protected override IValue _getCategoryFieldProperty(List<string> propertyArray, double? index = null)
		{
			string type = propertyArray.get(0);
			if (type == _PointPropertyName.x)
			{
				return base._getCategoryFieldProperty(propertyArray, 0); ;
			}

			if (type == _PointPropertyName.category)
			{
				return this._getTotalLabelValue();
			}

			return null;
		}

		/// <summary>
		/// Yields null unless the data is a total point model whose label is non-null, so callers
		/// get null rather than a value wrapping a missing label.
		/// </summary>
		private IValue _getTotalLabelValue()
		{
			IWaterfallTotalPointDataModel total = _data as IWaterfallTotalPointDataModel;
			if (total != null)
			{
				string totalLabel = total._getTotalLabel();
				if(totalLabel != null)
				{
					return new _DataValueInfo(totalLabel, _getCartesianPlotView()._stringFormatting());
				}
			}
			return null;
		}
	}
}
