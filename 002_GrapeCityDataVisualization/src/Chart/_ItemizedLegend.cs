/*
 * Legend initializers hold a legend data model and its definition, and `_init` runs the subclass's
 * `_setUp` and then its `_apply` against a plot area view. The itemized variant can sort the
 * legend's items by each item's sort value, reversing the order when the sort is descending.
 * Shared helpers pass the legend model to its adopter, pick the plot definition's color iterator
 * or fall back to the view's, and expose the plot definition's value color provider.
 */
using GrapeCity.DataVisualization.Charting.Raphael;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.Drawing;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public abstract class _ItemizedLegendInitializer<TLegendDataModel, TLegendDefinition> : _LegendInitializer<TLegendDataModel, TLegendDefinition>
		where TLegendDataModel : IItemizedLegendDataModel, ISingleLegendDataModel
		where TLegendDefinition : ILegendDefinition
	{
		public _ItemizedLegendInitializer(TLegendDataModel legend, TLegendDefinition definition)
		: base(legend, definition)
		{
		}
	
		protected void _sortItems()
		{
			{
				var sortDefinition = _definition._getSortDefinition();
				if (sortDefinition != null)
				{
					if (sortDefinition is IFieldSortDefinition)
					{
						// A field sort needs a sort value policy built from the plot area's
						// plugins; when none is built, the method returns and the items keep their
						// current order.
						if (_BuildInLegendItemSortValueBuilderCollection._default()._buildLegendItemSortValuePolicy(_legend._getDefinition()._getPlotDefinition()._getPlotAreaOption().plugins, _legend._getDefinition()._pluginCollection) == null) return;
					}
			
					_legend._items().sort((a, b) =>
					{
						// Every item is cast to `_BaseDataPointLegendItemDataModel`, so an item of
						// another type makes the cast throw `InvalidCastException` and the sort
						// does not finish.
						var pa = (_BaseDataPointLegendItemDataModel)(object)a;
						var pb = (_BaseDataPointLegendItemDataModel)(object)b;
				
						double dc = _DataValueTypeComparer._defaultDataValueTypeComparer._compare(pa._getSortValue(), pb._getSortValue());
				
						// Descending order only flips the sign of the comparison, after reducing
						// it to -1 or +1. For example, a compare result of 3 becomes -1, and 0
						// stays 0.
						if (!sortDefinition._isAscending)
						{
							if (dc > 0)
								dc = -1;
							else if (dc < 0)
								dc = +1;
						}
				
						return dc;
					});
				}
			}
		}
	}
	
	public abstract class _LegendInitializer<TLegendDataModel, TLegendDefinition> : ILegendInitializer
		where TLegendDataModel : ISingleLegendDataModel
		where TLegendDefinition : ILegendDefinition
	{
		protected readonly TLegendDataModel _legend;
		
		protected readonly TLegendDefinition _definition;
		
		public _LegendInitializer(TLegendDataModel legend, TLegendDefinition definition)
		{
			_legend = legend;
			_definition = definition;
		}
		
		/// <summary>
		/// Setup always runs before apply, so `_apply` can rely on whatever `_setUp` stored on the
		/// legend model, such as the minimum and maximum in the linear legend.
		/// </summary>
		public void _init(IPlotAreaView plotAreaView)
		{
			_setUp(plotAreaView);
			_apply(plotAreaView);
		}
		
		protected abstract void _setUp(IPlotAreaView plotAreaView);

		protected abstract void _apply(IPlotAreaView plotAreaView);
		
		protected void _adopterApply(IPlotAreaView plotAreaView)
		{
			if (_legend._getLegendAdopter() != null)
			{
				_legend._getLegendAdopter()._apply(plotAreaView, (ILegendDataModel)_legend);
			}
		}
		
		
		protected IColorIterator _getColorIterator(IPlotAreaView plotAreaView)
		{
			IColorIterator itr;
			itr = _definition._getPlotDefinition()._getColorIterator();
			// When the plot definition has no color iterator, the plot area view's own iterator is
			// used.
			if (!(itr != null)) itr = plotAreaView._colorIterator;
			return itr;
		}
		
		protected IValueColorProvider _getColorProvider()
		{
			return _definition._getPlotDefinition()._valueColorProvider;
		}
	}

}
