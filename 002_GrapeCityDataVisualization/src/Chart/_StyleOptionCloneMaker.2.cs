/*
 * Copies style options. _cloneOf uses the object's own clone when it implements
 * ICloneable<IStyleOption>. Otherwise it builds a new _StyleOption, carrying over the strict mode,
 * the option, both opacities, the dash array and the width, and cloning the fill and stroke colors
 * through the color clone maker. _copyToInternal writes the same style values through the setters
 * of an internal style option, again cloning the colors.
 */
using GrapeCity.DataVisualization.Options;
using System;
using System.Linq;

namespace GrapeCity.DataVisualization.Chart
{
    public class _StyleOptionCloneMaker : ICloneMaker<IStyleOption>
    {
        public static readonly _StyleOptionCloneMaker _styleOptionCloneMaker = new _StyleOptionCloneMaker();
        public IStyleOption _cloneOf(IStyleOption other)
        {
            if (other is ICloneable<IStyleOption>)
            {
                return ((ICloneable<IStyleOption>)other).clone();
            }
            // Strict mode is taken only from an IOptionStrictMode source; otherwise null is
            // passed.
            var v = new _StyleOption(null, (other is IOptionStrictMode) ? ((IOptionStrictMode)other)._strictMode : null);
            v._setOption(other.option());
            v.fillOpacity = other.fillOpacity;
            v.strokeOpacity = other.strokeOpacity;
            // A null color stays null instead of being handed to the color clone maker.
            v.stroke = (other.stroke == null) ? null : _ColorOptionCloneMarker._colorOptionCloneMarker._cloneOf(other.stroke);
            v.strokeWidth = other.strokeWidth;
            v.strokeDasharray = other.strokeDasharray;
            v.fill = (other.fill == null) ? null : _ColorOptionCloneMarker._colorOptionCloneMarker._cloneOf(other.fill);
            return v;
        }
        public void _copyToInternal(IStyleOption from, IInternalStyleOption to)
        {
            // If either side is null the call does nothing; the option and strict mode are never
            // copied here.
            if ((from == null) || (to == null))
            {
                return;
            }
            to._setFillOpacity(from.fillOpacity);
            to._setStrokeOpacity(from.strokeOpacity);
            to._setFill((from.fill == null) ? null : _ColorOptionCloneMarker._colorOptionCloneMarker._cloneOf(from.fill));
            to._setStroke((from.stroke == null) ? null : _ColorOptionCloneMarker._colorOptionCloneMarker._cloneOf(from.stroke));
            to._setStrokeDasharray(from.strokeDasharray);
            to._setStrokeWidth(from.strokeWidth);
        }
    }
}
