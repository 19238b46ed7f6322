/*
 * Builds value-based itemized legend items, creating one item per distinct aggregate value found
 * on the plot's points. `_setUp` groups point views under their value in the legend's key map and
 * creates an item the first time each value appears. `_apply` then sorts the items and gives them
 * colors or shapes depending on the legend type, before passing the legend to its adopter. Shapes
 * come from a symbol iterator that is cached on the legend and shared across calls.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;
    using System.Collections.Generic;

    public class _ValueLegendInitializer : _ItemizedLegendInitializer<_ValueDataPointItemizedLegendDataModel, IAggregateFieldEncodingLegendDefinition>
    {
        public _ValueLegendInitializer(_ValueDataPointItemizedLegendDataModel legend, IAggregateFieldEncodingLegendDefinition definition)
            : base(legend, definition)
        {
        }

        /// <summary>
        /// The value is the point's aggregate of the definition's legend encoding field, computed
        /// with that encoding's aggregate.
        /// </summary>
        protected DataValueType _buildLegendValue(IPointView pointView, IAggregateFieldEncodingLegendDefinition definition)
        {
            DataValueType value = pointView._getAggregateValue(definition._getAggregateFieldLegendEncodingDefinition()._getFieldDefinition(), definition._getAggregateFieldLegendEncodingDefinition()._aggregate);
            return value;
        }

        protected override void _setUp(IPlotAreaView plotAreaView)
        {
            DataValueType value;
            List<IPointView> pointViews;

            List<IConfigPluginOption> _pluginOptions = plotAreaView._getDefinition()._plotAreaOption.plugins;
            PluginCollection pluginCollection = plotAreaView._getDefinition()._pluginCollection;
            // A plugin-driven policy picks which point views contribute to the legend, so the item
            // set depends on the plot area's plugin options.
            ILegendDataPointsPolicy policy = _BuildInLegendDataPointsPolicyBuilderCollection._defaultBuildInLegendDataPointsPolicyBuilders()._dataPointsPolicy(this._legend, _pluginOptions, pluginCollection);
            List<IPointView> regularPointViews = policy._getPointViews(plotAreaView, this._legend);
            // A null formatter is allowed; the item text then falls back to the value's
            // `toString()`.
            IStringFormatting stringFormatting = _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(null, plotAreaView._getDefinition()._pluginCollection);
            List<_ItemizedValuePointLegendItem> items = new List<_ItemizedValuePointLegendItem>();
            foreach (IPointView pointView in regularPointViews)
            {
                // Points with an empty model are skipped, so they never get a key or an item.
                if (pointView._isEmptyModel())
                {
                    continue;
                }
                value = this._buildLegendValue(pointView, this._definition);
                // A null lookup means this value is seen for the first time. For points with
                // values A, B and A, two items (A and B) are created, and the map ends up as
                // A→[p1,p3], B→[p2].
                pointViews = this._legend._dataPointKeysMap._get(value);
                if (pointViews == null)
                {
                    pointViews = new List<IPointView>();
                    this._legend._dataPointKeysMap._set(value, pointViews);

                    // The field's format string is applied through the formatter when one exists.
                    string text = (stringFormatting != null) ? stringFormatting.format(this._definition._getAggregateFieldLegendEncodingDefinition()._getFieldDefinition()._format, value, null) : value.toString();
                    // The value is passed as both the key and the second value argument.
                    _ItemizedValuePointLegendItem item = new _ItemizedValuePointLegendItem(this._legend, text, value, value, stringFormatting);
                    items.push(item);
                }
                // Every non-empty point is recorded under its value, whether or not it created a
                // new item.
                pointViews.push(pointView);
            }
            // Items are appended in order of each value's first appearance; sorting is left to
            // `_apply`.
            this._legend.__items.push(items.toArray());
        }

        protected override void _apply(IPlotAreaView plotAreaView)
        {
            // Sorting happens before colors and shapes are handed out, so iterator-assigned colors
            // and shapes follow the resulting item order.
            this._sortItems();
            if (_LegendUtility._isType(this._legend, LegendType.Color))
            {
                this._setupColorItems(plotAreaView);
            }

            if (_LegendUtility._isType(this._legend, LegendType.Size))
            {
                this._setupColorItems(plotAreaView);
            }

            if (_LegendUtility._isType(this._legend, LegendType.Shape))
            {
                this._setupSymbolItems();
            }

            this._adopterApply(plotAreaView);
        }

        void _setupColorItems(IPlotAreaView plotAreaView)
        {
            foreach (_ItemizedValuePointLegendItem item in this._legend.__items)
            {
                // A color the provider maps to the item's key wins. Otherwise the next color is
                // taken from the iterator, so the items without a mapped color consume iterator
                // colors in item order.
                IColor color = this._getColorProvider()._colorWithValue(item.key);
                if (color != null)
                {
                    item._updateColor(color);
                }
                else
                {
                    item._updateColor(this._getNextColor(plotAreaView));
                }
            }
        }

        IColor _getNextColor(IPlotAreaView plotAreaView)
        {
            return this._getColorIterator(plotAreaView)._next(true);
        }

        void _setupSymbolItems()
        {
            foreach (_ItemizedValuePointLegendItem item in this._legend.__items)
            {
                // A symbol definition matched to the key wins; otherwise the next shape from the
                // shared iterator is used.
                ISymbolDefinition symbolDefinition = SymbolDefinitionGetPolicy.defaultSymbolDefinitionGetPolicy().getSymbolDefinitionWithValue(this._definition._getPlotDefinition()._getSymbolDefinitionProviderList(), item.key);
                if (symbolDefinition != null)
                {
                    item._shape = symbolDefinition.type;
                }
                else
                {
                    item._shape = this._getNextShape();
                }
            }

            // The shared iterator is reset afterwards, so the next run begins again from the first
            // shape.
            this._uninitializeSymbolIterator();
        }

        string _getNextShape()
        {
            return this._getSymbolDefinitionIterator().next(true).type;
        }

        void _uninitializeSymbolIterator()
        {
            this._getSymbolDefinitionIterator().reset();
        }

        ISymbolDefinitionIterator _getSymbolDefinitionIterator()
        {
            // The iterator is built once and cached on the legend. The loop keeps the first
            // provider that actually has symbol definitions; if none has any, the iterator wraps
            // the last provider in the list.
            if (this._legend.__symbolDefinitionIterator == null)
            {
                foreach (ISymbolDefinitionProvider provider in this._definition._getPlotDefinition()._getSymbolDefinitionProviderList())
                {
                    this._legend.__symbolDefinitionIterator = new SymbolDefinitionIterator(provider);
                    if (provider.symbolDefinitions.Count > 0)
                    {
                        break;
                    }
                }
            }

            return this._legend.__symbolDefinitionIterator;
        }
    }
}
