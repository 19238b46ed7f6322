/*
 * Abstract base for legend items that stand for a group of data points, where each subclass
 * supplies a key that links the item to its points. _getRelatedPointViews looks that key up in the
 * owner's _dataPointKeysMap. _relatedPlotDefinition then reduces those point views to their
 * distinct plot definitions. _getSortValue chooses how to sort: a field sort definition goes
 * through a plugin-built policy, any other sort definition uses the subclass default, and no sort
 * definition gives null.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseDataPointLegendItemDataModel : _BaseLegendItemDataModel<IItemizedLegendDataModel>, IDataPointLegendItemDataModel, ILegendItemDataModel, IStyleLegendItem, IColorLegendItem, IQueryInterface, ISortValue
    {
        public _BaseDataPointLegendItemDataModel(IItemizedLegendDataModel owner, string title, IStringFormatting stringFormatting) : base(owner,title,stringFormatting)
        {
            
        }
        /// <summary>
        /// _getRelatedPointViews uses this key to look up the item's point views in the owner's
        /// _dataPointKeysMap.
        /// </summary>
        public abstract Options.DataValueType _dataPointKey();

        /// <summary>
        /// This returns null when there is no sort definition, and also when a field sort
        /// definition yields no policy.
        /// </summary>
        public Options.DataValueType _getSortValue() {
            var sortDefinition = _owner._getDefinition()._getSortDefinition();
            if (sortDefinition != null)
            {
                if (sortDefinition is IFieldSortDefinition definition)
                {
                    var plugins = _owner._getDefinition()._getPlotDefinition()._getPlotAreaOption().plugins;
                    var pluginCollection = _owner._getDefinition()._pluginCollection;

                    // The policy is built from the plot area's plugin options and the definition's
                    // plugin collection.
                    ILegendItemSortValuePolicy _sortValuePolicy = _BuildInLegendItemSortValueBuilderCollection._default()._buildLegendItemSortValuePolicy(plugins, pluginCollection);

                    if (_sortValuePolicy != null)
                        return _sortValuePolicy._buildSortValue(this, definition);
                }
                else {
                    return this._getDefaultSortValue();
                }
            }
            return null;
        }
        /// <summary>
        /// Subclasses that do not override this get a null sort value under a non-field sort
        /// definition.
        /// </summary>
        protected virtual Options.DataValueType _getDefaultSortValue() {
            return null;
        }
        /// <summary>
        /// Plot definitions are kept in first-seen order with duplicates dropped, so point views
        /// from plots A, A and B give [A, B].
        /// </summary>
        public override List<IPlotDefinition> _relatedPlotDefinition(IPlotAreaView plotAreaView)
        {
            var plotDefinitions = new List<IPlotDefinition>();

            
            foreach (var pv in this._getRelatedPointViews()) {
                var pd = pv._getPlotView()._getDefinition();
                if (plotDefinitions.indexOf(pd) == -1)
                {
                    plotDefinitions.push(pd);
                }
            }

            return plotDefinitions;
        }

        /// <summary>
        /// This returns an empty list rather than null when the owner has no key map or the key is
        /// absent, so callers can loop without checks.
        /// </summary>
        public virtual List<IPointView> _getRelatedPointViews() {
            if (_owner is IDataPointItemizedLegendDataModel)
            {
                var pvs = ((IDataPointItemizedLegendDataModel)_owner)._dataPointKeysMap._get(this._dataPointKey());
                if (pvs != null)
                {
                    return pvs;
                }
                
            }
            return new List<IPointView>();
        }
    }
}
