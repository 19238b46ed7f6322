/*
 * Builds an itemized legend with one item per distinct aggregate value found across a plot's data
 * points, then gives the items colors and shapes. _setUp collects the point views chosen by the
 * built-in data points policy, groups them by value in the legend's _dataPointKeysMap and creates
 * the items. _apply then sorts the items, assigns colors and shapes in that sorted order, and
 * finally runs the legend adopter. The shape iterator is created lazily and cached on the legend
 * model, so calls on the same legend share it.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ValueLegendInitializer :
        _ItemizedLegendInitializer<
            _ValueDataPointItemizedLegendDataModel,
            IAggregateFieldEncodingLegendDefinition
        >
    {
        public _ValueLegendInitializer(
            _ValueDataPointItemizedLegendDataModel legend,
            IAggregateFieldEncodingLegendDefinition definition
        ) : base(legend, definition) { }
        protected DataValueType _buildLegendValue(
            IPointView pointView,
            IAggregateFieldEncodingLegendDefinition definition
        )
        {
            // The legend value is the point's aggregate over the encoding's field, using the
            // aggregate set on that encoding.
            return pointView._getAggregateValue(
                definition._getAggregateFieldLegendEncodingDefinition()._getFieldDefinition(),
                definition
                    ._getAggregateFieldLegendEncodingDefinition()
                    ._aggregate
            );
        }
        protected override void _setUp(IPlotAreaView plotAreaView)
        {
            var pointViews = default(List<IPointView>);
            var plotAreaOptionPlugins = plotAreaView._getDefinition()._plotAreaOption.plugins;
            var pluginCollection = plotAreaView._getDefinition()._pluginCollection;
            // The policy decides which point views take part in this legend.
            var dataPointViewPolicies =
                _BuildInLegendDataPointsPolicyBuilderCollection._defaultBuildInLegendDataPointsPolicyBuilders()
                ._dataPointsPolicy(
                    _legend,
                    plotAreaOptionPlugins,
                    pluginCollection
                )
                ._getPointViews(plotAreaView, _legend);

            var stringFormatWithValue =
            _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()
            ._stringFormating(
                null, plotAreaView._getDefinition()._pluginCollection
            );

            var items = new List<_ItemizedValuePointLegendItem>();
            foreach (var item in dataPointViewPolicies)
            {
                // Points with an empty model add neither an item nor a map entry.
                if (item._isEmptyModel())
                {
                    continue;
                }

                var itemValue = _buildLegendValue(item, _definition);
                // Points are grouped by value: with values 5, 5 and 7 the map ends with 5 mapped
                // to two point views and 7 to one, and only two items are made.
                pointViews = _legend._dataPointKeysMap._get(itemValue);

                //new item
                if (pointViews == null)
                {
                    pointViews = new List<IPointView>();
                    _legend._dataPointKeysMap._set(itemValue, pointViews);

                    // The item text comes from the string formatter with the field's format when a
                    // formatter is available, and otherwise from the value's own toString.
                    var itemText = stringFormatWithValue != null
                        ? stringFormatWithValue.format(
                            _definition
                            ._getAggregateFieldLegendEncodingDefinition()
                            ._getFieldDefinition()
                            ._format, itemValue, null
                            )
                        : itemValue
                        .toString();

                    var legendItem = new _ItemizedValuePointLegendItem(_legend,
                        itemText,
                        itemValue,
                        itemValue,
                        stringFormatWithValue);

                    items
                    .push(legendItem);
                }

                pointViews
                .push(item);
            }

            _legend
            .__items
            .push(
                items
                .toArray()
            );
        }
        protected override void _apply(IPlotAreaView plotAreaView)
        {
            // Sorting first means the colors and shapes pulled from the iterators below follow the
            // sorted item order.
            _sortItems();

            if (_LegendUtility._isType(_legend, LegendType.color))
            {
                _iterateItemColor(plotAreaView);
            }

            if (_LegendUtility._isType(_legend, LegendType.size))
            {
                _iterateItemColor(plotAreaView);
            }

            if (_LegendUtility._isType(_legend, LegendType.shape))
            {
                _iterateItemShape();
            }

            _adopterApply(plotAreaView);
        }
        void _iterateItemColor(IPlotAreaView plotAreaView)
        {
            foreach (_ItemizedValuePointLegendItem item in _legend.__items)
            {
                // A color fixed for the item's value wins, and only items without one draw the
                // next color from the iterator, so the order of the items decides which iterator
                // color each one gets.
                var itemValue = _getColorProvider()
                    ._colorWithValue(item.key);
                if (itemValue != null)
                {
                    item._updateColor(itemValue);
                }
                else
                {
                    item._updateColor(
                        _pullColor(plotAreaView)
                    );

                }
            }
        }
        IColor _pullColor(IPlotAreaView plotAreaView)
        {
            return _getColorIterator(plotAreaView)._next(true);
        }
        void _iterateItemShape()
        {
            foreach (_ItemizedValuePointLegendItem item in _legend.__items)
            {
                // A symbol defined for the item's value likewise takes precedence over the next
                // shape from the iterator.
                var itemValue = _SymbolDefinitionGetPolicy.defaultSymbolDefinitionGetPolicy()
                    .getSymbolDefinitionWithValue(
                        _definition._getPlotDefinition()._getSymbolDefinitionProviderList(),
                        item.key
                    );
                if (itemValue != null)
                {
                    item._shape = itemValue.type;
                }
                else
                {
                    item._shape = _pullShape();
                }
            }

            // The shared iterator is rewound once all items are done, so the next shape pass
            // starts again from its first shape.
            _resetShapeIterator();
        }
        string _pullShape()
        {
            return _getShapeIterator()
            .next(true)
            .type;
        }
        void _resetShapeIterator()
        {
            _getShapeIterator()
            .reset();
        }
        ISymbolDefinitionIterator _getShapeIterator()
        {
            // The iterator is built from the first symbol definition provider that has any
            // symbols, and it stays null if no provider has any.
            if (_legend.__symbolDefinitionIterator == null)
            {
                foreach (var item in _definition._getPlotDefinition()._getSymbolDefinitionProviderList())
                {
                    if (item.symbolDefinitions.Count > 0)
                    {
                        _legend.__symbolDefinitionIterator = new _SymbolDefinitionIterator(
                            item
                        );
                        break;
                    }
                }
            }
            return _legend
            .__symbolDefinitionIterator;
        }

    }
}
