/*
 * Copies a series style option through a shared singleton. A source that clones itself does so.
 * Otherwise a new _SeriesStyleOption takes the source's strict mode if it exposes one, or null if
 * not, then receives the raw option followed by the remaining members.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System;
    using GrapeCity.DataVisualization.Options;

    public class _SeriesStyleOptionCloneMarker : ICloneMaker<ISeriesStyleOption>
    {
        public readonly static _SeriesStyleOptionCloneMarker _seriesStyleOptionCloneMarker = new _SeriesStyleOptionCloneMarker();

        public ISeriesStyleOption _cloneOf(ISeriesStyleOption other)
        {
            if ((other as object) is ICloneable<ISeriesStyleOption>)
            {
                return ((ICloneable<ISeriesStyleOption>)((object)other)).clone();
            }

            bool? __strictMode = ((other as object) is IOptionStrictMode ? ((IOptionStrictMode)((object)other))._strictMode : null);

            _SeriesStyleOption clone = new _SeriesStyleOption(option: null, strictMode: __strictMode);
            clone._setOption(other.option());
            clone.symbols = other.symbols;
            clone.key = other.key;
            // Data point style members are copied by the shared data point clone maker instead of
            // here.
            _DataPointStyleOptionCloneMaker._dataPointStyleOptionCloneMaker._copyToInternal(other, clone);
            clone.valueField = other.valueField;

            return clone;
        }
    }
}
