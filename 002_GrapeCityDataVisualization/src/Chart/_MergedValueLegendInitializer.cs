/*
 * Builds and styles the items of a merged legend whose entries are distinct aggregate values taken
 * from the chart's points. _setUp gets point views through the default data-points policy. For
 * each definition it computes the aggregate value of every non-empty point on that definition's
 * plot, groups the points by value in _dataPointKeysMap, and creates one formatted item per new
 * value. _apply then sorts the items. It assigns colors for swatch or bubble-size legends and
 * symbol shapes for bubble-color legends, then finishes through the base class's _adopterApply.
 * Shapes come only from the first definition's plot, and the symbol iterator is cached on the
 * merged legend.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _MergedValueLegendInitializer :
    _MergedItemizedLegendInitializer<_MergedValueLegendDataModel, IAggregateFieldEncodingLegendDefinition, _ItemizedValuePointLegendItem>
    {
        public _MergedValueLegendInitializer(_MergedValueLegendDataModel legend, List<IAggregateFieldEncodingLegendDefinition> definition) : base(legend, definition) { }

        /// <summary>
        /// The aggregate computed here serves as the grouping key in _dataPointKeysMap and also as
        /// the item's key for color and symbol lookup.
        /// </summary>
        protected DataValueType _buildLegendValue(IPointView pointView, IAggregateFieldEncodingLegendDefinition definition)
        {
            return pointView._getAggregateValue(definition._getAggregateFieldLegendEncodingDefinition()._getFieldDefinition(), definition._getAggregateFieldLegendEncodingDefinition()._aggregate);
        }

        protected override void _setUp(IPlotAreaView plotAreaView)
        {
            var pluginCollection = plotAreaView._getDefinition()._pluginCollection;
            var plugins = plotAreaView._getDefinition()._plotAreaOption.plugins;
            List<IPointView> _views = _BuildInLegendDataPointsPolicyBuilderCollection._defaultBuildInLegendDataPointsPolicyBuilders()._dataPointsPolicy(this._mergedLegend, plugins, pluginCollection)._getPointViews(plotAreaView, this._mergedLegend);

            var _stringFormatting = _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(null, plotAreaView._getDefinition()._pluginCollection);
            List<_ItemizedValuePointLegendItem> _items = new List<_ItemizedValuePointLegendItem>();
            foreach (var definition in _definitions)
            {
                foreach (var pointView in _views)
                {
                    if (pointView._isEmptyModel())
                    {
                        continue;
                    }
                    // A point is counted only by the definition of its own plot, so each
                    // definition collects values from its own plot alone.
                    if (pointView._getPlotDefinition() != definition._getPlotDefinition())
                    {
                        continue;
                    }
                    var value = this._buildLegendValue(pointView, definition);
                    // A value seen before only has the point appended to its list. For example,
                    // three points with value 5 yield one item whose list holds three points.
                    var list = this._mergedLegend._dataPointKeysMap._get(value);
                    if (list == null)
                    {
                        list = new List<IPointView>();
                        this._mergedLegend._dataPointKeysMap._set(value, list);
                        // The field's format is applied when a string formatter was found;
                        // otherwise the value's own toString gives the label.
                        var text = _stringFormatting != null ? _stringFormatting.format(definition._getAggregateFieldLegendEncodingDefinition()._getFieldDefinition()._format, value, null) : value.toString();
                        _items.push(new _ItemizedValuePointLegendItem(this._mergedLegend, text, value, value, _stringFormatting));
                    }
                    list.push(pointView);
                }

            }
            // The items from every definition are added to the legend together, as one array,
            // after the loops end.
            this._mergedLegend.__items.push(_items.toArray());
        }

        protected override void _apply(IPlotAreaView plotAreaView)
        {
            // Sorting comes before color and shape assignment, so default colors and shapes taken
            // from iterators are handed out in sorted item order.
            this._sortItems();
            if (_LegendUtility._isType(this._mergedLegend, LegendType.swatch))
            {
                this._setColors(plotAreaView);
            }
            if (_LegendUtility._isType(this._mergedLegend, LegendType.bubbleSize))
            {
                this._setColors(plotAreaView);
            }
            if (_LegendUtility._isType(this._mergedLegend, LegendType.bubbleColor))
            {
                this._setSymbols();
            }
            base._adopterApply(plotAreaView);
        }

        private void _setColors(IPlotAreaView plotAreaView)
        {
            using (var list = this._mergedLegend.__items.GetEnumerator())
            {
                while (list.MoveNext())
                {
                    var _item = list.Current;
                    // The provider is asked for a color matching the item's key. Only when it
                    // returns null does the item take the next color from the plot area's
                    // iterator, so unmatched items get successive colors.
                    var color = this._getColorProvider()._colorWithValue(_item.key);
                    if (color != null)
                    {
                        _item._updateColor(color);
                        continue;
                    }
                    _item._updateColor(this._defaultColor(plotAreaView));
                }
            }
        }

        private IColor _defaultColor(IPlotAreaView plotAreaView)
        {
            return this._getColorIterator(plotAreaView)._next(true);
        }

        private void _setSymbols()
        {
            using (var list = this._mergedLegend.__items.GetEnumerator())
            {
                while (list.MoveNext())
                {
                    var _item = list.Current;
                    // Symbols are looked up by key in the first definition's plot only, so
                    // _definitions must hold at least one entry.
                    var symbolDefinition = _SymbolDefinitionGetPolicy.defaultSymbolDefinitionGetPolicy().getSymbolDefinitionWithValue(this._definitions[0]._getPlotDefinition()._getSymbolDefinitionProviderList(), _item.key);
                    if (symbolDefinition != null)
                    {
                        _item._shape = symbolDefinition.type;
                        continue;
                    }
                    _item._shape = this._defaultSymbolType();
                }
            }
            // Resetting after the pass lets a later call hand out default shapes from the start
            // again instead of continuing where this pass stopped.
            this._symbolReset();
        }

        private string _defaultSymbolType()
        {
            return this._symbolIterator().next(true).type;
        }

        private void _symbolReset()
        {
            this._symbolIterator().reset();
        }

        private ISymbolDefinitionIterator _symbolIterator()
        {
            // The iterator is created once, from the first provider with at least one symbol
            // definition, and then reused. If no provider has any definitions, it stays null.
            if (this._mergedLegend.__symbolDefinitionIterator == null)
            {
                using (var list = this._definitions[0]._getPlotDefinition()._getSymbolDefinitionProviderList().GetEnumerator())
                {
                    while (list.MoveNext())
                    {
                        var current = list.Current;
                        if (current.symbolDefinitions.Count <= 0)
                        {
                            continue;
                        }
                        this._mergedLegend.__symbolDefinitionIterator = new _SymbolDefinitionIterator(current);
                        break;
                    }

                }
            }
            return this._mergedLegend.__symbolDefinitionIterator;
        }
    }
}
