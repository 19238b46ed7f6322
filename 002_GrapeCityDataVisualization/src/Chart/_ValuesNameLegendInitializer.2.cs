/*
 * Builds legend items for a values-name legend from the cartesian plots that use the legend's plot
 * definition, then colors those items. _setUp walks every group, series and non-empty point view.
 * It keys each point by its series' value definition plus the string form of its first data
 * field's value, creates one item per new key, and records the points under that key in the
 * legend's map. _apply runs later: it sorts the items and runs the adopter step. It then groups
 * the items by values name, gives each group one hue from the plot area's color iterator, and
 * gives each member a progressively tinted shade of it.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ValuesNameLegendInitializer : _ItemizedLegendInitializer<_ValuesNameDataPointItemizedLegendDataModel, IValuesNameEncodingLegendDefinition>
    {
        public _ValuesNameLegendInitializer(_ValuesNameDataPointItemizedLegendDataModel legend, IValuesNameEncodingLegendDefinition definition)
            : base(legend, definition)
        {

        }

        protected override void _setUp(IPlotAreaView plotAreaView)
        {
            // One formatter is built up front and shared by every item created in this pass.
            var stringFormating = _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(null, this._definition._pluginCollection);

            List<_ItemizedValuesNameLegendItem> items = new List<_ItemizedValuesNameLegendItem>();
            var cartesianPlots = this._getCartesianPlots(plotAreaView, this._definition);
            foreach (var plot in cartesianPlots)
            {
                if (plot != null && this._definition != null)
                    plot._traverseCartesianGroupView<ITraverseContext>((group, groupContext) =>
                    {
                        group._traverseCartesianSeriesView<ITraverseContext>((series, seriesContext) =>
                        {
                            // Every point in a series shares this name, so items from one series
                            // can differ only by value string.
                            var name = series.valueDefinition;
                            foreach (var pointView in series._getCartesianPointViews())
                            {
                                string valueString = null;
                                if (!pointView._isEmptyModel())
                                {
                                    DataValueType valueObject = null;
                                    // With no data fields, valueString and valueObject stay null,
                                    // so all non-empty points of a series share the single key
                                    // (name, null) and the item text is null.
                                    if (this._definition._getValuesNameLegendEncodingDefinition()._dataFieldDefinitions.Count > 0)
                                    {
                                        // Only the first data field is read, without aggregation;
                                        // "" + valueObject turns a null value into "", so such a
                                        // point is keyed by an empty string, not null.
                                        valueObject = pointView._getAggregateValue(this._definition._getValuesNameLegendEncodingDefinition()._dataFieldDefinitions.get(0)._getDataField(), Aggregate.none);
                                        valueString = "" + valueObject;
                                    }
                                    var key = _ItemizedValuesNameLegendItem._generateKey(name, valueString);

                                    // The first point with a key creates the point list and the
                                    // item; later points with that key only join the list.
                                    // Example: series values 10, 10, 20 give two items, "10" with
                                    // two points and "20" with one.
                                    var data = this._legend._dataPointKeysMap._get(key);
                                    if (data == null)
                                    {
                                        data = new List<IPointView>();
                                        // The text comes from the raw value and the field's
                                        // format, while the key uses the plain string form.
                                        var text = this._generateItemText(valueObject, this._definition);
                                        this._legend._dataPointKeysMap._set(key, data);
                                        var item = new _ItemizedValuesNameLegendItem(this._legend, name, valueString, text, stringFormating);

                                        items.Add(item);
                                    }
                                    data.Add(pointView);
                                }

                                var key1 = _ItemizedValuesNameLegendItem._generateKey(name, valueString);
                                var data1 = this._legend._dataPointKeysMap._get(key1);
                                if (data1 == null)
                                {
                                    data1 = new List<IPointView>();
                                }
                                data1.Add(pointView);
                            }
                        }, null);
                    }, null);
            }
            // New items are added only after every plot has been walked, so they keep first-seen
            // order.
            this._legend.__items.push(items.ToArray());
        }

        protected override void _apply(IPlotAreaView plotAreaView)
        {
            // Sorting must come before coloring, because tint positions follow the order of
            // __items.
            this._sortItems();

            _adopterApply(plotAreaView);
            this._setItemColor(plotAreaView);
        }

        /// <summary>
        /// Non-cartesian plot views are skipped.
        /// </summary>
        private List<ICartesianPlotView> _getCartesianPlots(IPlotAreaView plotAreaView, ILegendDefinition definition)
        {
            ICartesianPlotView target;
            var result = new List<ICartesianPlotView>();
            foreach (var item in plotAreaView._getPlotViews())
            {
                if (item is ICartesianPlotView)
                {
                    target = item as ICartesianPlotView;
                    // Casting to object forces a reference comparison, so a plot is kept only when
                    // its definition is the very same instance the legend points to.
                    if ((object)target._getDefinition() != (object)definition._getPlotDefinition())
                        continue;
                    result.push(target);
                }
            }

            return result;
        }

        private string _generateItemText(DataValueType value, IValuesNameEncodingLegendDefinition definition)
        {
            // No data fields means no text, which matches the null value string used for the key.
            return definition._getValuesNameLegendEncodingDefinition()._dataFieldDefinitions.Count > 0 ?
                this._generateTextByFormat(value, definition._getValuesNameLegendEncodingDefinition()._dataFieldDefinitions.get(0)._format) : null;
        }

        private string _generateTextByFormat(DataValueType value, string format)
        {
            var stringFormatting = _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(null, this._definition._pluginCollection);

            if (stringFormatting != null)
            {
                // A format set on the data field is kept; only a missing one may be replaced by
                // one of the formatter's defaults.
                if (format == null)
                {
                    if (bc.f(value))
                        format = stringFormatting.defaultFormat(DataType.Number, false);
                    else if (bc.e(value))
                        format = stringFormatting.defaultFormat(DataType.DateTime, false);
                }
            }

            return stringFormatting.format(format, value, null);
        }

        private void _setItemColor(IPlotAreaView plotAreaView)
        {
            var items = this._getClassifiedItems();
            foreach (var item in items)
            {
                IColor itemHue = null;
                // Each group created by _getClassifiedItems holds at least one item, so every
                // group takes the next color from the iterator and group order decides which hue
                // it gets.
                if (item.Count > 0)
                {
                    itemHue = this._getHue(plotAreaView);
                }
                var size = item.Count;
                for (var i = 0; i < size; ++i)
                {
                    // The tint fraction is i / size. For example, with size 4 the items get 0,
                    // 0.25, 0.5 and 0.75, so the first item keeps the plain hue.
                    item.get(i)._updateColor(this._getItemColor(itemHue, i, size));
                }
            }
        }

        private List<List<_ItemizedValuesNameLegendItem>> _getClassifiedItems()
        {
            Dictionary<string, List<_ItemizedValuesNameLegendItem>> nameValueItemsMap = new Dictionary<string, List<_ItemizedValuesNameLegendItem>>();
            List<List<_ItemizedValuesNameLegendItem>> result = new List<List<_ItemizedValuesNameLegendItem>>();
            foreach (_ItemizedValuesNameLegendItem item in this._legend.__items)
            {
                // Items with a null key are never merged; each becomes its own group and so gets
                // its own hue.
                if (item._key() == null)
                {
                    result.push(new List<_ItemizedValuesNameLegendItem>() { item });
                    continue;
                }
                var name = item._valuesName();
                // Groups are added to the result in the order each name first appears.
                if (nameValueItemsMap.get(name) == null)
                {
                    nameValueItemsMap.set(name, new List<_ItemizedValuesNameLegendItem>());
                    result.push(nameValueItemsMap.get(name));
                }
                nameValueItemsMap.get(name).push(item);
            }

            return result;
        }

        private IColor _getHue(IPlotAreaView plotAreaView)
        {
            return this._getColorIterator(plotAreaView)._next(true);
        }

        private IColor _getItemColor(IColor colorHue, double itemIndex, double count)
        {
            // When no tinted color can be built, the untinted hue is used.
            IColor result = _ColorUtility._buildColorByTint(colorHue, itemIndex / count);
            return result != null ? result : colorHue;
        }
    }
}
