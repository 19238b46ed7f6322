/*
 * Copies data point style options field by field, either into a new object or onto an existing
 * one. _cloneOf lets a source that implements ICloneable clone itself. Otherwise it builds a
 * _DataPointStyleOption, carries over the strict mode and the option() value, and fills it through
 * _copyToInternal. _copy writes through property setters, except when the target implements
 * IInternalDataPointStyleOption, where it hands off to _copyToInternal and its _set methods.
 * Nested color, style, border radius and quadrangle values go through their own clone makers, and
 * null nested values stay null.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _DataPointStyleOptionCloneMaker : ICloneMaker<IDataPointStyleOption>
    {
        /// <summary>
        /// Shared instance for callers; the class holds no instance state, so one instance serves
        /// every call.
        /// </summary>
        public static readonly _DataPointStyleOptionCloneMaker _dataPointStyleOptionCloneMaker = new _DataPointStyleOptionCloneMaker();

        public IDataPointStyleOption _cloneOf(IDataPointStyleOption other)
        {
            if (other is ICloneable<IDataPointStyleOption> cloneable) return cloneable.clone();

            // Sources without IOptionStrictMode get the default value of the _strictMode type.
            // other must not be null here, because other.option() below dereferences it.
            var strictMode = (other is IOptionStrictMode s) ? s._strictMode : default;
            var result = new _DataPointStyleOption(null, strictMode);
            result._setOption(other.option());
            _copyToInternal(other, result);
            return result;
        }

        public void _copy(IDataPointStyleOption from, IDataPointStyleOption to)
        {
            if (from == null || to == null) return;

            // Internal targets go through _copyToInternal so values are written by the _set
            // methods rather than the public setters. The early return stops the setters below
            // from also running.
            if (to is IInternalDataPointStyleOption internalTo)
            {
                _copyToInternal(from, internalTo);
                return;
            }

            // The field list here mirrors _copyToInternal one for one, so a field added to one
            // method must be added to the other.
            to.fillOpacity = from.fillOpacity;
            to.strokeOpacity = from.strokeOpacity;
            to.fill = from.fill == null ? null : _ColorOptionCloneMarker._colorOptionCloneMarker._cloneOf(from.fill);
            to.stroke = from.stroke == null ? null : _ColorOptionCloneMarker._colorOptionCloneMarker._cloneOf(from.stroke);
            to.strokeWidth = from.strokeWidth;
            to.strokeDasharray = from.strokeDasharray;

            to.backgroundStyle = from.backgroundStyle == null ? null : _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(from.backgroundStyle);
            to.symbolStyle = from.symbolStyle == null ? null : _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(from.symbolStyle);

            to.symbolShape = from.symbolShape;
            to.symbolSize = from.symbolSize;

            to.borderRadius = from.borderRadius == null ? null : _BorderRadiusOptionCloneMaker._borderRadiusOptionCloneMaker._cloneOf(from.borderRadius);

            to.quadrangleStyle = from.quadrangleStyle == null ? null : _QuadrangleStyleOptionCloneMarker._quadrangleStyleOptionCloneMarker._cloneOf(from.quadrangleStyle);
            to.lineStyle = from.lineStyle == null ? null : _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(from.lineStyle);
            to.altStyle = from.altStyle == null ? null : _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(from.altStyle);
        }

        public void _copyToInternal(IDataPointStyleOption from, IInternalDataPointStyleOption to)
        {
            // A null source or target makes the call a no-op rather than an error.
            if (from == null || to == null) return;

            to._setFillOpacity(from.fillOpacity);
            to._setStrokeOpacity(from.strokeOpacity);
            to._setFill(from.fill == null ? null : _ColorOptionCloneMarker._colorOptionCloneMarker._cloneOf(from.fill));
            to._setStroke(from.stroke == null ? null : _ColorOptionCloneMarker._colorOptionCloneMarker._cloneOf(from.stroke));
            to._setStrokeWidth(from.strokeWidth);
            to._setStrokeDasharray(from.strokeDasharray);

            to._setBackgroundStyle(from.backgroundStyle == null ? null : _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(from.backgroundStyle));
            to._setSymbolStyle(from.symbolStyle == null ? null : _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(from.symbolStyle));

            to._setSymbolShape(from.symbolShape);
            to._setSymbolSize(from.symbolSize);

            to._setBorderRadius(from.borderRadius == null ? null : _BorderRadiusOptionCloneMaker._borderRadiusOptionCloneMaker._cloneOf(from.borderRadius));

            to._setQuadrangleStyle(from.quadrangleStyle == null ? null : _QuadrangleStyleOptionCloneMarker._quadrangleStyleOptionCloneMarker._cloneOf(from.quadrangleStyle));
            to._setLineStyle(from.lineStyle == null ? null : _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(from.lineStyle));
            to._setAltStyle(from.altStyle == null ? null : _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(from.altStyle));
        }
    }
}
