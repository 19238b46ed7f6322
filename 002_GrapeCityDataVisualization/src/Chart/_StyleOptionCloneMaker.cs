/*
 * Copies style options. _cloneOf returns a new IStyleOption: it uses the object's own clone when
 * it provides one, and otherwise copies the fields into a fresh _StyleOption. _copyToInternal
 * writes the same fields into an existing internal style option. In both methods, colors are
 * copied through the color option clone maker rather than shared between the two objects.
 */
using System;
using GrapeCity.DataVisualization.Options;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Chart
{
    public class _StyleOptionCloneMaker : ICloneMaker<IStyleOption>
    {
        public static readonly _StyleOptionCloneMaker _styleOptionCloneMaker = new _StyleOptionCloneMaker();

        public IStyleOption _cloneOf(IStyleOption other)
        {
            // The argument must not be null: a null fails this test, and the call to option()
            // below then dereferences it.
            if (other is ICloneable<IStyleOption>)
                return ((ICloneable<IStyleOption>)other).clone();

            // Keeps the source's strict mode when it has one; otherwise the strict mode stays
            // null.
            bool? strictMode = default(bool?);
            if (other is IOptionStrictMode)
                strictMode = ((IOptionStrictMode)other)._strictMode;

            _StyleOption option = new _StyleOption(null, strictMode);
            option._setOption(other.option());
            option.fillOpacity = other.fillOpacity;
            option.strokeOpacity = other.strokeOpacity;
            // A null color stays null instead of being cloned.
            option.stroke = other.stroke == null ? null : _ColorOptionCloneMarker._colorOptionCloneMarker._cloneOf(other.stroke);
            option.strokeWidth = other.strokeWidth;
            option.strokeDasharray = other.strokeDasharray;
            option.fill = other.fill == null ? null : _ColorOptionCloneMarker._colorOptionCloneMarker._cloneOf(other.fill);

            return option;
        }

        public void _copyToInternal(IStyleOption from, IInternalStyleOption to)
        {
            // If either side is null, the copy does nothing.
            if (from == null || to == null)
                return;

            to._setFillOpacity(from.fillOpacity);
            to._setStrokeOpacity(from.strokeOpacity);
            to._setFill(from.fill == null ? null : _ColorOptionCloneMarker._colorOptionCloneMarker._cloneOf(from.fill));
            to._setStroke(from.stroke == null ? null : _ColorOptionCloneMarker._colorOptionCloneMarker._cloneOf(from.stroke));
            to._setStrokeDasharray(from.strokeDasharray);
            to._setStrokeWidth(from.strokeWidth);
        }
    }
}
