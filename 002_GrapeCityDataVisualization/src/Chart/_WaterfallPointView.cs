/*
 * Point view carrying a waterfall point type string that starts empty. The type can be set
 * directly, through the waterfallType property, or by the fields.waterfall-type rule action. The
 * view also answers the waterfallPointView query with itself.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public class _WaterfallPointView<TDefinition, TOwnerView, TData> : _BarXyCartesianPointView<TDefinition, TOwnerView, TData>, IWaterfallPointView
		where TDefinition : class, IWaterfallPlotDefinition
		where TOwnerView : class, IBarCartesianSeriesView, IWithDefinition<TDefinition>
		where TData : class, ICartesianPointData
	{
		private string waterfallPointType;

		public _WaterfallPointView(TOwnerView ownerView, TData data, int index, IQueryInterface pointViewLayout)
			: base(ownerView, data, index, pointViewLayout)
		{
			this.waterfallPointType = "";
		}

		protected override void _setRuleActionValue(string property, object value)
		{
			// This rule action goes through the property setter, so a change also marks the data
			// dirty; every other property goes to the base class.
			if(property == "fields.waterfall-type")
			{
				this.waterfallType = _Utility._anyObjectToString(value);
				return;
			}
			base._setRuleActionValue(property, value);
		}

		public void _setWaterfallPointType(string type)
		{
			this.waterfallPointType = type;
		}

		public virtual string _getWaterfallPointType()
		{
			return waterfallPointType;
		}

		public string waterfallType
		{
			get
			{
				return _getWaterfallPointType();
			}
			set
			{
				// Only a real change sets the plot area's dirty flag, so assigning the same type
				// again leaves that flag untouched.
				if (_getWaterfallPointType() != value)
				{
					_setWaterfallPointType(value);
					_getPlotView()._getLayoutView()._getPlotAreaView()._isDataDirty = true;
				}
			}
		}

		public override IQueryInterface queryInterface(string name)
		{
			if (name == "waterfallPointView")
			{
				return this;
			}
			return base.queryInterface(name);
		}
	}
}
