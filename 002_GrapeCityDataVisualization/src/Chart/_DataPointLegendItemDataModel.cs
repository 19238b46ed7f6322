/*
 * Legend items that stand for data points build on this base. Each subclass supplies a key, and
 * the base uses that key to look up the point views the owning legend has grouped under it. It
 * then collects the distinct plot definitions of those views. Sorting first checks the legend
 * definition's sort definition, then falls back to a subclass default or to a builder chosen from
 * plugins.
 */
using GrapeCity.DataVisualization.Drawing;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IValueLegendItemDataModel
    {
        DataValueType key { get; }
        DataValueType value { get; }
    }
    public abstract class _BaseDataPointLegendItemDataModel : _BaseLegendItemDataModel<IItemizedLegendDataModel>, IDataPointLegendItemDataModel
    {
        public _BaseDataPointLegendItemDataModel(IItemizedLegendDataModel owner, string title, IStringFormatting stringFormatting) : base(owner, title, stringFormatting) { }
        /// <summary>
        /// Returns null when no sort is defined. A sort that is not field-based uses the subclass
        /// default, and a field sort goes to a builder picked from the plot area's plugin options,
        /// giving null if none is found.
        /// </summary>
        public DataValueType _getSortValue()
        {
            var sortDefinition = this._owner._getDefinition()._getSortDefinition();
            if (sortDefinition == null)
            {
                return null;
            }

            if (!(sortDefinition is IFieldSortDefinition))
            {
                return this._getDefaultSortValue();
            }

            var pluginOptions = _owner._getDefinition()._getPlotDefinition()._getPlotAreaOption().plugins;
            var pluginCollection = _owner._getDefinition()._pluginCollection;
            var sortValueBuilder = _BuildInLegendItemSortValueBuilderCollection._default()._buildLegendItemSortValuePolicy(pluginOptions, pluginCollection);
            if (sortValueBuilder != null)
            {
                return sortValueBuilder._buildSortValue(this, sortDefinition);
            }

            return null;
        }

        protected virtual DataValueType _getDefaultSortValue()
        {
            return null;
        }

        public abstract DataValueType _dataPointKey();

        /// <summary>
        /// Keeps each plot definition once, in the order its first point view appears, so two views
        /// from the same plot add a single entry.
        /// </summary>
        public override List<IPlotDefinition> _relatedPlotDefinition(IPlotAreaView plotAreaView)
        {
            var plotDefinitions = new List<IPlotDefinition>();

            var relatedPointViews = this._getRelatedPointViews();
            foreach (var pointView in relatedPointViews)
            {
                var plotDefinition = pointView._getPlotDefinition();
                if (plotDefinitions.indexOf(plotDefinition) == -1)
                {
                    plotDefinitions.push(plotDefinition);
                }
            }

            return plotDefinitions;
        }

        /// <summary>
        /// An owner that is not a data-point itemized legend, or a key with no entry in its map,
        /// yields a new empty list rather than null.
        /// </summary>
        public virtual List<IPointView> _getRelatedPointViews()
        {
            if (this._owner is IDataPointItemizedLegendDataModel)
            {
                var pointViews = (_owner as IDataPointItemizedLegendDataModel)._dataPointKeysMap._get(this._dataPointKey());
                if (pointViews != null)
                {
                    return pointViews;
                }
            }

            return new List<IPointView>();
        }
    }
}
