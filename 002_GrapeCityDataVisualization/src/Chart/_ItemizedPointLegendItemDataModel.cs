/*
 * Base for itemized legend items that stand for single data points, linked to point views through
 * a data point key that each subclass supplies. When the legend is a data-point itemized legend,
 * its key-to-views map gives the related point views, and the distinct plot definitions behind
 * those views are derived from them. For sorting, a field sort definition is handed to a sort
 * value policy built from the plot area's plugins and the definition's plugin collection. Other
 * sort definitions use an overridable default that returns null here.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart;

public abstract class _ItemizedPointLegendItemDataModel : _ItemizedLegendItemDataModel,
    IItemizedPointLegendItemDataModel {
    public _ItemizedPointLegendItemDataModel(ILegendDataModel legend, string title,
        IStringFormatting? stringFormatting) : base(
        legend, title, stringFormatting) {
    }

    // #region interface IListSortValueProvider 

    public DataValueType _getSortValue() {
        // With no sort definition on the legend, no sort value is produced and null is returned.
        var sortDefinition = _legend._getDefinition()._getSortDefinition();
        if (sortDefinition != null) {
            if (sortDefinition is IFieldSortDefinition) {
                var plugins = _legend._getDefinition()._getPlotDefinition()._getPlotAreaOption().plugins;
                var plugInCollection = _legend._getDefinition()._pluginCollection;
                var legendItemsSortValuePolicy = _BuildInLegendItemSortValueBuilderCollection._default()
                    ._buildLegendItemSortValuePolicy(plugins, plugInCollection);
                // If no policy can be built from the plugins, the method falls through and returns
                // null.
                if (legendItemsSortValuePolicy != null) {
                    return legendItemsSortValuePolicy._buildSortValue(this, sortDefinition);
                }
            } else {
                return _getDefaultSortValue();
            }
        }

        return null;
    }

    protected virtual DataValueType? _getDefaultSortValue() {
        return null;
    }

    // #endregion

    public override List<IPlotDefinition> _relatedPlotDefinition(IPlotAreaView? plotAreaView) {
        var relatedPlotDefinitions = new List<IPlotDefinition>();
        var relatedPointViews = _getRelatedPointViews();
        foreach (var pointView in relatedPointViews) {
            var plotDefinition = pointView._getPlotView()!._getDefinition();
            // Keeps each plot definition once, in first-seen order; for example, three point views
            // in two plots give two definitions.
            if (relatedPlotDefinitions.indexOf(plotDefinition) == -1) {
                relatedPlotDefinitions.push(plotDefinition);
            }
        }

        return relatedPlotDefinitions;
    }

    /// <summary>
    /// The key used to look this item up in the legend's key-to-views map.
    /// </summary>
    public abstract DataValueType _dataPointKey();

    public virtual List<IPointView> _getRelatedPointViews() {
        if (_legend is IDataPointItemizedLegendDataModel) {
            // An absent key or another legend type leads to an empty list, so callers never
            // receive null.
            var pointViews = ((_legend as IDataPointItemizedLegendDataModel)!)._dataPointKeysMap._get(_dataPointKey());
            if (pointViews != null) {
                return pointViews!;
            }
        }

        return new List<IPointView>();
    }
}
