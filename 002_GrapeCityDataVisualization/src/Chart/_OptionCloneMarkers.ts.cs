/*
 * Produces deep copies of border-radius and data-label options. Each _cloneOf first defers to the
 * source's own clone() when the source implements ICloneable. Otherwise it builds a new concrete
 * option that carries the source's strict-mode flag (null when the source has none) and its raw
 * option value. It then replaces nested sub-options with copies from the shared singleton clone
 * makers of their types. The data-label maker moves the field copy into _copy so that it can also
 * fill an existing target.
 */
using System;
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart
{
    public class _BorderRadiusValueOptionCloneMaker : ICloneMaker<IBorderRadiusValueOption>
    {
        public IBorderRadiusValueOption _cloneOf(IBorderRadiusValueOption other)
        {
            if (other is ICloneable<IBorderRadiusValueOption> _)
                return ((ICloneable<IBorderRadiusValueOption>)other).clone();
            var target = new _BorderRadiusValueOption(strictMode: other is IOptionStrictMode ? ((IOptionStrictMode)other)._strictMode : null);
            target._setOption(other.option());
            // Each corner is cloned through the value-option maker, so the copy shares no corner
            // object with the source; an absent corner stays null rather than becoming an empty
            // value.
            target.topLeft = other.topLeft == null ? null : _ValueOptionCloneMarker._valueOptionCloneMarker._cloneOf(other.topLeft);
            target.topRight = other.topRight == null ? null : _ValueOptionCloneMarker._valueOptionCloneMarker._cloneOf(other.topRight);
            target.bottomLeft = other.bottomLeft == null ? null : _ValueOptionCloneMarker._valueOptionCloneMarker._cloneOf(other.bottomLeft);
            target.bottomRight = other.bottomRight == null ? null : _ValueOptionCloneMarker._valueOptionCloneMarker._cloneOf(other.bottomRight);
            return target;
        }

        public static readonly _BorderRadiusValueOptionCloneMaker _borderRadiusValueOptionCloneMaker = new();
    }
}
namespace GrapeCity.DataVisualization.Chart
{
    public class _DataLabelOptionCloneMaker : ICloneMaker<IDataLabelOption>
    {
        public IDataLabelOption _cloneOf(IDataLabelOption other)
        {
            if (other is ICloneable<IDataLabelOption> _)
                return ((ICloneable<IDataLabelOption>)other).clone();
            var target = new _DataLabelOption(strictMode: other is IOptionStrictMode ? ((IOptionStrictMode)other)._strictMode : null);
            target._setOption(other.option());
            _copy(other, target);
            return target;
        }

        public void _copy(IDataLabelOption from, IDataLabelOption to)
        {
            // Copying is skipped entirely when either side is null, which leaves the target
            // untouched.
            if (from == null || to == null)
                return;

            // Scope, template and the overlapping-labels setting are assigned as they are, while
            // format, style and text style are cloned below.
            to.scope = from.scope;
            to.template = from.template;
            to.format = from.format == null ? null : _FormatOptionCloneMarker._formatOptionCloneMarker._cloneOf(from.format);
            to.overlappingLabels = from.overlappingLabels;
            to.style = from.style == null ? null : _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(from.style);
            to.textStyle = from.textStyle == null ? null : _TextStyleOptionCloneMarker._textStyleOptionCloneMarker._cloneOf(from.textStyle);
        }
        
        public static readonly _DataLabelOptionCloneMaker _dataLabelOptionCloneMaker = new();
    }
}
namespace GrapeCity.DataVisualization.Chart
{
}
