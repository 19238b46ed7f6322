/*
 * Builds the items of a merged value legend and then styles them. _setUp collects point views
 * through the default data-points policy. For each definition, it evaluates that definition's
 * aggregate field on every non-empty point from the matching plot, making one item per distinct
 * value and recording the points under that value in the legend's key map. _apply works on the
 * items _setUp pushed: it sorts them, assigns colors and shapes according to the legend type, then
 * calls _adopterApply. The shape iterator is cached on the legend, so later calls reuse it.
 */
using System.Collections.Generic;

using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _MergedValueLegendInitializer :
        _MergedItemizedLegendInitializer<
            _MergedValueLegendDataModel,
            IAggregateFieldEncodingLegendDefinition,
            _ItemizedValuePointLegendItem
        >
    {

        public _MergedValueLegendInitializer(
            _MergedValueLegendDataModel legend,
            List<IAggregateFieldEncodingLegendDefinition> definition
        ) : base(
            legend,
            definition
        )
        {
        }

        /// <summary>
        /// Reads the aggregate named by the definition's encoding, a field plus an aggregate, from
        /// one point; the result serves as both the grouping key and the item's value.
        /// </summary>
        protected DataValueType _buildLegendValue(IPointView pointView, IAggregateFieldEncodingLegendDefinition definition)
        {
            return pointView._getAggregateValue(definition._getAggregateFieldLegendEncodingDefinition()._getFieldDefinition(), definition._getAggregateFieldLegendEncodingDefinition()._aggregate);
        }

        protected override void _setUp(IPlotAreaView plotAreaView)
        {
            var configPluginOptions = plotAreaView._getDefinition()._plotAreaOption.plugins;
            var pluginCollection = plotAreaView._getDefinition()._pluginCollection;

            // Point views come from the default policy builders, picked using the legend together
            // with the plot area's plugin options and plugin collection.
            var pointViews = _BuildInLegendDataPointsPolicyBuilderCollection
                ._defaultBuildInLegendDataPointsPolicyBuilders()
                ._dataPointsPolicy(_mergedLegend, configPluginOptions, pluginCollection)
                ._getPointViews(plotAreaView, _mergedLegend);

            // The formatter may be null; item text then falls back to value.toString().
            var stringFormatting = _BuildInStringFormatBuilderCollection
                ._defaultBuildInstringFormatBuilders()
                ._stringFormating(null, plotAreaView._getDefinition()._pluginCollection);

            var items = new List<_ItemizedValuePointLegendItem>();

            foreach (var definition in _definitions)
            {
                foreach (var pointView in pointViews)
                {
                    if (pointView._isEmptyModel() == false && pointView._getPlotView()._getDefinition() == definition._getPlotDefinition())
                    {
                        var value = _buildLegendValue(pointView, definition);

                        // The key map groups points by value: the first point with a given value
                        // creates the list and the legend item, and later points with an equal
                        // value only join that list. For example, values 5, 7, 5 give two items,
                        // and the list under 5 holds two points.
                        var pointViewsOfKey = _mergedLegend._dataPointKeysMap._get((value));
                        if (pointViewsOfKey == null)
                        {
                            pointViewsOfKey = new List<IPointView>();
                            _mergedLegend._dataPointKeysMap._set((value), pointViewsOfKey);

                            // When a formatter exists, the text uses the field's own format
                            // string.
                            var text =
                                stringFormatting != null ?
                                stringFormatting.format(
                                     definition._getAggregateFieldLegendEncodingDefinition()._getFieldDefinition()._format,
                                      value,
                                      null) :
                                     value.toString();

                            var item = new _ItemizedValuePointLegendItem(
                            _mergedLegend,
                            text,
                            value, value,
                            stringFormatting);

                            items.push(item);
                        }

                        pointViewsOfKey.push(pointView);

                    }
                }
            }
            // The collected items are pushed to the legend together, once both loops finish.
            _mergedLegend.__items.push(items.toArray());
        }

        protected override void _apply(IPlotAreaView plotAreaView)
        {
            // Sorting comes first, so colors and shapes taken from the iterators follow the sorted
            // item order.
            _sortItems();

            if (_LegendUtility._isType(_mergedLegend, LegendType.Color))
            {
                _applyColor(plotAreaView);
            }

            // Size legends get colors as well, and a legend that has both Color and Size
            // runs the color pass twice, taking fresh iterator colors the second time.
            if (_LegendUtility._isType(_mergedLegend, LegendType.Size))
            {
                _applyColor(plotAreaView);
            }

            if (_LegendUtility._isType(_mergedLegend, LegendType.Shape))
            {
                _applyShape();
            }

            _adopterApply(plotAreaView);
        }

        /// <summary>
        /// Each item's color is first looked up in the color provider by its key; items with no
        /// mapped color take the next iterator color, so unmapped items receive colors in item
        /// order.
        /// </summary>
        private void _applyColor(IPlotAreaView a)
        {
            foreach (var item in _mergedLegend.__items)
            {
                var color = _getColorProvider()
                            ._colorWithValue(item.key);

                if (color != null)
                {
                    item._updateColor(color);
                }
                else
                {
                    item._updateColor(_nextColor(a));
                }
            }
        }

        private IColor _nextColor(IPlotAreaView a)
        {
            return _getColorIterator(a)._next(true);
        }
        private void _applyShape()
        {
            foreach (var item in _mergedLegend.__items)
            {
                // Symbols are looked up only in the symbol providers of the first definition's
                // plot.
                var symbol = SymbolDefinitionGetPolicy
                    .defaultSymbolDefinitionGetPolicy()
                    .getSymbolDefinitionWithValue(_definitions.@get(0)._getPlotDefinition()._getSymbolDefinitionProviderList(), item.key);
                if (symbol != null)
                {
                    item._shape = symbol.type;
                }
                else
                {
                    item._shape = _nextShape();
                }
            }

            // Resetting after the pass makes a later shape pass start again from the iterator's
            // first symbol; the color iterator gets no such reset here.
            _resetShape();
        }

        private string _nextShape()
        {
            return _getSymbolDefinitionIterator().next(true).type;
        }

        private void _resetShape()
        {
            _getSymbolDefinitionIterator().reset();
        }

        /// <summary>
        /// Lazily builds the iterator from the first provider, in the first definition's plot, that
        /// has any symbol definitions, and caches it on the legend; if none has any, null is
        /// returned.
        /// </summary>
        private ISymbolDefinitionIterator _getSymbolDefinitionIterator()
        {
            if (_mergedLegend.__symbolDefinitionIterator == null)
            {
                foreach (var symbolDefinitionProvider in _definitions.@get(0)._getPlotDefinition()._getSymbolDefinitionProviderList())
                {
                    if (symbolDefinitionProvider.symbolDefinitions.Count > 0)
                    {
                        _mergedLegend.__symbolDefinitionIterator = new SymbolDefinitionIterator(symbolDefinitionProvider);
                        break;
                    }
                }
            }
            return _mergedLegend.__symbolDefinitionIterator;
        }
    }
}
