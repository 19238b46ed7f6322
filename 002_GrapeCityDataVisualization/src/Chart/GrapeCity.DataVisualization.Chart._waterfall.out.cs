// Copies kept out of the build, moved unchanged from GrapeCity.DataVisualization.Chart._waterfall.cs: the built copies stand in other files.
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Chart.CoordinateSystem;
using GrapeCity.DataVisualization.Chart.Drawing;
using GrapeCity.DataVisualization.Chart.Options;
using GrapeCity.DataVisualization.Chart.Resource;
using Path = GrapeCity.DataVisualization.Chart.Drawing.Path;
using GrapeCity.DataVisualization.Chart.PolarCoordinateSystem;
using GrapeCity.DataVisualization.Chart._Plot.PointView;
using GrapeCity.DataVisualization.Chart._Component;
using GrapeCity.DataVisualization.Chart._ConditionalFormattingRule;

namespace GrapeCity.DataVisualization.Chart
{
	public class _WaterfallPlotLayoutPolicy : _CartesianPlotLayoutPolicy
	{
		/// <inheritdoc/>
		protected override void _cluster(List<ICartesianSeriesView> seriesViews,string cluster,string previous)
		{
			// A per-series running total is kept in previousZoreValue below; value and pointView
			// only hold the current point's data.
			IWaterfallPointView pointView = default(IWaterfallPointView);
			double? value = null;
			foreach (ICartesianSeriesView seriesView in seriesViews)
			{
				// The running total starts null for each series, so the first waterfall point of a
				// series gets a null base and its top equals its own value.
				double? previousZoreValue = null;
				foreach (ICartesianPointView pt in seriesView._filterPointViews())
				{
					// Points that are not waterfall points are passed over and leave the running
					// total untouched.
					if ((pt is IWaterfallPointView)){
						value = pt._value();
						pointView = pt as IWaterfallPointView;
						// A "start" point drops the running total, so it begins a new run from
						// zero instead of floating on the bars before it. Example: values 10, -3,
						// then a start point of 4 give tops 10, 7 and 4, with bases null, 10 and
						// null.
						if (pointView._getWaterfallPointType() == "start")
						{
							previousZoreValue = null;
						}
						// The base is set before this point's value is added, so it is the top of
						// the preceding bar in the same run.
						pt._setPreviousDisplayValue(previousZoreValue);
						previousZoreValue = previousZoreValue ?? 0;
						// A null point value counts as 0, so it adds a flat step at the current
						// total.
						previousZoreValue = previousZoreValue + _Utility._toNonNullNumber(value,0);
						pt._setDisplayValue(previousZoreValue);
					}
				}
			}
		}
		/// <inheritdoc/>
		protected override void _stack(List<ICartesianSeriesView> seriesViews, string stack,string previous)
		{
			List<double?> previousPosValues = ArrayExtension.initialize<double?>(new List<double?>(), seriesViews.Count);
			// Maps an x index to the sum of the values of all series seen so far at that index;
			// after the first pass it holds each category's full total.
			_Map<double?, double?> xIndexValueDic = new _Map<double?, double?>();
			seriesViews.forEach((seriesView, seriesIndex)=>
			{
				foreach (ICartesianPointView pointView in seriesView._filterPointViews())
				{
					double? xIndex = pointView._getXValueIndex();
					double? pointValue = pointView._value();
					// Null values are taken as 0 so they still take part in the sums.
					pointValue = pointValue ?? 0;
					double? seriesTotal = ArrayExtension.get<double?>(previousPosValues, seriesIndex);
					if (seriesTotal == null)
					{
						ArrayExtension.set<double?>(previousPosValues, seriesIndex, pointValue);
					}
					else
					{
						ArrayExtension.set<double?>(previousPosValues, seriesIndex, seriesTotal + pointValue);
					}
					double? stackedValue = xIndexValueDic._get(xIndex);
					// Only a point with an earlier series at the same x index gets a base in this
					// pass; the second pass sets every base again anyway.
					if (stackedValue != null)
					{
						pointView._setPreviousDisplayValue(stackedValue);
					}
					if (stackedValue == null)
					{
						xIndexValueDic._set(xIndex, pointValue);
					}
					else
					{
						xIndexValueDic._set(xIndex, stackedValue + pointValue);
					}
					// The top is the running sum at this x index, including this point.
					pointView._setDisplayValue(xIndexValueDic._get(xIndex));
				}
			});
			// Second pass: with every x index total known, each bar is shifted up by the totals of
			// earlier x indices, so categories chain one after another like waterfall steps.
			foreach (ICartesianSeriesView view in seriesViews)
			{
				foreach (ICartesianPointView pt in view._filterPointViews())
				{
					double? previousZoreValue = null;
					double? posPumulativeZeroValue = null;
					INumberStackValue values = pt._getDisplayValue();
					double? xValueIndex = pt._getXValueIndex();
					if (values != null)
					{
						previousZoreValue = values.previous;
						// A missing base counts as 0, and a point without display values ends with
						// base and top both equal to the shift.
						previousZoreValue = previousZoreValue ?? 0;
						posPumulativeZeroValue = values.value;
					}
					double adjustment = 0;
					if (xValueIndex != null)
					{
						// Sums the stored totals for indices from xValueIndex - 1 down to 1;
						// indices with no entry add nothing. Example: series A with 5 and 3 and
						// series B with 2 and 4 at x indices 1 and 2 give totals 7 and 7; at index
						// 1 A spans 0 to 5 and B 5 to 7, and at index 2 the shift is 7, so A spans
						// 7 to 10 and B 10 to 14.
						for (double i = (double)xValueIndex - 1; i > 0; i = i - 1)
						{
							double? preValue = xIndexValueDic._get(i);
							if (preValue != null)
							{
								adjustment += (double)preValue;
							}
						}
					}
					// Base and top receive the same shift, so each bar keeps the height it had
					// after the first pass.
					previousZoreValue = _Utility._toNonNullNumber(previousZoreValue, 0) + adjustment;
					pt._setPreviousDisplayValue(previousZoreValue);
					posPumulativeZeroValue = _Utility._toNonNullNumber(posPumulativeZeroValue, 0) + adjustment;
					pt._setDisplayValue(posPumulativeZeroValue);
				}
			}
		}
		/// <inheritdoc/>
		protected override void _percentage(List<ICartesianSeriesView> seriesViews,string percentage,string previous)
		{
		}
	}
}

namespace GrapeCity.DataVisualization.Chart
{
	/// <summary>   
	/// Represents total info how to drawing total waterfall point in legend.
	/// </summary>
	public class _TotalRule : ICustomLegendItemRule, ICustomLegendItemRuleBuilder
	{
		/// <inheritdoc />
		public string ruleType { get{ return "WaterfallRule"; } }

		/// <inheritdoc />
		public double rulePriority { get{ return priority; } }

		/// <inheritdoc />
		public bool conformity(IPointView pointView)
		{
			// Matches only waterfall points whose type is "total"; every other point, waterfall or
			// not, is left to other rules.
			if ((pointView is IWaterfallPointView) && ((pointView as IWaterfallPointView)._getWaterfallPointType() == "total"))
			{
				return true;
			}
			return false;
		}

		/// <inheritdoc />
		public ICustomLegendItemRule buildRule(IPlotDefinition plotDefinition,string type)
		{
			// Hands back this same instance, so every matching plot shares one rule object; any
			// other type or a non-waterfall definition gives null.
			if (((type == ruleType) && (plotDefinition is IWaterfallPlotDefinition)))
			{
				return this;
			}
			return null;
		}

		/// <summary>
		/// Get name of waterfall Total. This name will show in tooltip as series name.
		/// </summary>
		public string name { get; private set; }

		/// <summary>
		/// Get type of waterfall.
		/// </summary>
		public string type { get; private set; }

		/// <summary>
		/// Get priority of waterfall.
		/// </summary>
		public double priority { get; private set; }

		/// <inheritdoc/>
		public IQueryInterface queryInterface(string name)
		{
			// Answers these three interface names with itself and null for any other name.
			if (name=="ICustomLegendItemRule" || name=="ICustomLegendItemRuleBuilder" || name=="IPlugin"){
				return this;
			}
			return null;
		}

		/// <summary>
		/// Gets the default plugin instance of the rule
		/// </summary>
		/// <exclude />
		public static readonly _TotalRule _defaultPlugin = new _TotalRule();

		/// <exclude />
		public _TotalRule()
		{
			// Name "Total", type "total" and priority 1 are fixed here and have no public setter;
			// rulePriority reports this priority.
			name = "Total";
			type = "total";
			priority = 1;
		}
	}
}

namespace GrapeCity.DataVisualization.Chart
{
	/// <summary>   
	/// Represents a view for a point in a waterfall polar series.
	/// </summary>
	public class _PolygonalWaterfallPointView<TDefinition, TOwnerView, TData> : _PolygonalBarCartesianPointView<TDefinition, TOwnerView, TData>, IWaterfallPointView
		where TDefinition : class, IWaterfallPlotDefinition
		where TOwnerView : class, IBarCartesianSeriesView, IWithDefinition<TDefinition>
		where TData : class, ICartesianPointData
	{

		/// <summary>
		/// Backing store for the waterfall point type; the getter is virtual so subclasses may
		/// report a fixed type instead of this field.
		/// </summary>
		private string _type;

		/// <exclude />
		public _PolygonalWaterfallPointView(TOwnerView ownerView, TData data, int index, IQueryInterface pointViewLayout)
			: base(ownerView, data, index, pointViewLayout)
		{
			// New points are "float" until a rule action or a setter call changes the type.
			_type = "float";

		}

		/// <exclude />
		protected override void _setRuleActionValue(string property, object value)
		{
			// A conditional formatting action on "waterfallType" goes through the property setter,
			// so a change flags the data dirty; other properties fall to the base class.
			if (property == "waterfallType")
			{
				waterfallType = _Utility._anyObjectToString(value);
				return;
			}
			base._setRuleActionValue(property,value);
		}

		/// <exclude />
		public void _setWaterfallPointType(string type)
		{
			_type = type;
		}

		/// <exclude />
		public virtual string _getWaterfallPointType()
		{
			return _type;
		}

		/// <summary>   
		/// Gets or sets the type of the point in the waterfall plot. 
		/// </summary>
		public string waterfallType
		{
			get
			{
				return _getWaterfallPointType();
			}
			set
			{
				// Comparing first means assigning the current type leaves the dirty flag alone; a
				// real change sets _isDataDirty on the plot area view reached through the plot and
				// layout views.
				if (_getWaterfallPointType() != value)
				{
					_setWaterfallPointType(value);
					_getPlotView()._getLayoutView()._getPlotAreaView()._isDataDirty = true;
				}
			}
		}

		/// <inheritdoc/>
		public override IQueryInterface queryInterface(string name)
		{
			// Adds IWaterfallPointView to the names the base class answers.
			if (name == "IWaterfallPointView")
			{
				return this;
			}
			return base.queryInterface(name);
		}
	}
}

namespace GrapeCity.DataVisualization.Chart
{
	/// <summary>   
	/// Represents a view for a point in a waterfall polar series.
	/// </summary>
	public class _RadialWaterfallPointView<TDefinition, TOwnerView, TData> : _BarRadialCartesianPointView<TDefinition, TOwnerView, TData>, IWaterfallPointView
		where TDefinition : class, IWaterfallPlotDefinition
		where TOwnerView : class, IBarCartesianSeriesView, IWithDefinition<TDefinition>
		where TData : class, ICartesianPointData
	{

		/// <summary>
		/// Holds the waterfall point type for radial bars, as the polygonal point view does; it
		/// starts as "float".
		/// </summary>
		private string _type;

		/// <exclude />
		public _RadialWaterfallPointView(TOwnerView ownerView, TData data, int index, IQueryInterface pointViewLayout)
			: base(ownerView, data, index, pointViewLayout)
		{
			_type = "float";

		}

		/// <exclude />
		protected override void _setRuleActionValue(string property, object value)
		{
			// Routes "waterfallType" rule actions through the setter so a change flags dirty data;
			// anything else goes to the base.
			if (property == "waterfallType")
			{
				waterfallType = _Utility._anyObjectToString(value);
				return;
			}
			base._setRuleActionValue(property,value);
		}

		/// <exclude />
		public void _setWaterfallPointType(string type)
		{
			_type = type;
		}

		/// <exclude />
		public virtual string _getWaterfallPointType()
		{
			return _type;
		}

		/// <summary>   
		/// Gets or sets the type of the point in the waterfall plot. 
		/// </summary>
		public string waterfallType
		{
			get
			{
				return _getWaterfallPointType();
			}
			set
			{
				// Only a changed type sets the plot area view's _isDataDirty flag.
				if (_getWaterfallPointType() != value)
				{
					_setWaterfallPointType(value);
					_getPlotView()._getLayoutView()._getPlotAreaView()._isDataDirty = true;
				}
			}
		}

		/// <inheritdoc/>
		public override IQueryInterface queryInterface(string name)
		{
			// Answers IWaterfallPointView with itself; other names go to the base.
			if (name == "IWaterfallPointView")
			{
				return this;
			}
			return base.queryInterface(name);
		}
	}
}

namespace GrapeCity.DataVisualization.Chart
{
	/// <summary>   
	/// Represents a view for a point of a waterfall series.
	/// </summary>
	public class _TotalPolygonalWaterfallPointView<TDefinition, TOwnerView, TData> : _PolygonalWaterfallPointView<TDefinition, TOwnerView, TData>
		where TDefinition : class, IWaterfallPlotDefinition
		where TOwnerView : class, IBarCartesianSeriesView, IWithDefinition<TDefinition>
		where TData : class, ICartesianPointData
	{
		/// <exclude />
		public _TotalPolygonalWaterfallPointView(TOwnerView ownerView, TData data, int index, IQueryInterface pointViewLayout)
			: base(ownerView, data, index, pointViewLayout)
		{
		}

		/// <exclude />
		public override string _getWaterfallPointType()
		{
			// Always "total", whatever _setWaterfallPointType stored, so the waterfallType getter
			// reports "total" and the setter compares against it.
			return "total";
		}

		/// <exclude />
		protected override IValue _getXFieldProperty(List<string> propertyArray)
		{
			// The first path segment picks the source: "field" uses the base lookup, "total" the
			// total label, and any other name gives null.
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
			// Same choice as for the x field, except the base lookup is always asked for index 0
			// rather than the given index.
			if (name == "field")
				return base._getCategoryFieldProperty(propertyArray, 0);
			else if(name == "total")
				return _totalValue();
			return null;
		}

		private IValue _totalValue()
		{
			// Wraps the data model's total label with the plot's string formatting; a model that
			// is not a total point data model, or a null label, gives null.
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
