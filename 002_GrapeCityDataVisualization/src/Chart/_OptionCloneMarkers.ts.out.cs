// Copies kept out of the build, moved unchanged from _OptionCloneMarkers.ts.cs: the built copies stand in other files.
using System;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Copies the properties of a data point style option into another one, either through plain
    /// setters or through the internal _set methods. Nested option objects go through their own
    /// clone makers, and null stays null.
    /// </summary>
    public class _DataPointStyleOptionCloneMaker : ICloneMaker<IDataPointStyleOption>
    {
        /// <summary>
        /// Options that clone themselves are left to do so. Otherwise a new _DataPointStyleOption
        /// is built, taking the strict mode only from a source that carries one (else null). It is
        /// then given the source's raw option and every property through _copyToInternal, which
        /// relies on _DataPointStyleOption being an IInternalDataPointStyleOption.
        /// </summary>
        public IDataPointStyleOption _cloneOf(IDataPointStyleOption other)
        {
            if (other is ICloneable<IDataPointStyleOption> _)
                return ((ICloneable<IDataPointStyleOption>)other).clone();
            var target = new _DataPointStyleOption(strictMode: other is IOptionStrictMode ? ((IOptionStrictMode)other)._strictMode : null);
            target._setOption(other.option());
            _copyToInternal(other, target);
            return target;
        }

        /// <summary>
        /// A null source or target makes this a no-op. Internal targets are routed to
        /// _copyToInternal, so their _set methods run instead of the public setters.
        /// </summary>
        public void _copy(IDataPointStyleOption from, IDataPointStyleOption to)
        {
            if (from == null || to == null)
                return;

            if (to is IInternalDataPointStyleOption _)
            {
                _copyToInternal(from, (IInternalDataPointStyleOption)to);
                return;
            }

            // These are the same thirteen properties, in the same order, as in _copyToInternal, so
            // a property added to one list must be added to the other. Opacities, width, dash
            // array, symbol shape and symbol size are assigned as they are. Fill, stroke, the
            // styles, border radius and quadrangle style pass through their clone makers.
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
        }

        /// <summary>
        /// Null on either side returns without change. Each source value, null included, is passed
        /// to the matching setter.
        /// </summary>
        public void _copyToInternal(IDataPointStyleOption from, IInternalDataPointStyleOption to)
        {
            if (from == null || to == null)
                return;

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
        }
        
        /// <summary>
        /// Shared instance: the class has no fields, so one object serves every caller.
        /// </summary>
        public static readonly _DataPointStyleOptionCloneMaker _dataPointStyleOptionCloneMaker = new();
    }
}
