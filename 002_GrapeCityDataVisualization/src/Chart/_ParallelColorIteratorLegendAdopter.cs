/*
 * Assigns colors from one color iterator to the series of parallel plot views that have neither
 * their own series color nor a gradient color scale. When the first parallel value encoding
 * definition is not an IParallelValueEncodingDefinition, series are grouped by a key built from
 * their detail value and the encoding identifiers. Each group takes one color the first time its
 * key is seen and reuses it afterwards. Otherwise each eligible series draws a new color. The
 * key-to-color map belongs to the instance, so grouping spans all plot views passed to _apply on
 * the same adopter.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    internal class _ParallelColorIteratorLegendAdopter
    {
        /// <summary>
        /// Maps a series grouping key to its color. The key is null when a series has no detail
        /// value key, and that null is passed to _get and _set as it is.
        /// </summary>
        private readonly _Map<string, IColor> _grouppedColor;

        private readonly IColorIterator _colorIterator;

        public _ParallelColorIteratorLegendAdopter(IColorIterator colorIterator)
        {
            this._grouppedColor = new _Map<string, IColor>();
            _colorIterator = colorIterator;
        }

        public void _apply(List<IPlotView> plotViews)
        {
            foreach (var plotView in plotViews)
            {
                if (plotView is IParallelPlotView parallelPlotView)
                {
                    var parallelValueEncodingDefinitions = parallelPlotView._getParallelPlotDefinition()._getGenericEncodingsDefinition()._parallelValueEncodingDefinitions;

                    // An empty definitions array gives false, which sends series down the grouped
                    // path.
                    var useDetailValueType = parallelValueEncodingDefinitions.Length > 0 &&
                                             parallelValueEncodingDefinitions[0] is IParallelValueEncodingDefinition;

                    // Joins the identifiers with dashes, for example "a" and "b" become "a-b", so
                    // a detail key "X" yields the series key "Xa-b". The same detail value under
                    // different encodings therefore gets a different color.
                    var parallelValueEncodingsIdentifiers = parallelValueEncodingDefinitions.map(a => a._getIdentifier()).join("-");

                    foreach (var series in parallelPlotView._getParallelSeriesViews())
                    {
                        var seriesData = series._getParallelSeriesDataModel();

                        // Series that already have a color or a gradient scale are left alone and
                        // do not advance the iterator.
                        if (series._getSeriesColor() == null && seriesData._getGradientColorScale() == null)
                        {
                            if (!useDetailValueType)
                            {
                                var detailValueKey = seriesData._getDetailValue()?._key();

                                var seriesKey = detailValueKey != null ?
                                    _DataValueTypeUtility._toSystemString(detailValueKey) + parallelValueEncodingsIdentifiers :
                                    null;

                                var seriesColor = this._grouppedColor._get(seriesKey);
                                // Only the first series with a given key draws from the iterator;
                                // later series with that key get the cached color.
                                if (seriesColor == null)
                                {
                                    seriesColor = this._nextColor();
                                    this._grouppedColor._set(seriesKey, seriesColor);
                                }
                                series._setSeriesColor(seriesColor);
                            }
                            else
                            {
                                series._setSeriesColor(this._nextColor());
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each call advances the shared iterator, so the order in which series are visited decides
        /// which color each one gets.
        /// </summary>
        private IColor _nextColor()
        {
            return this._colorIterator._next(true);
        }
    }
}
