/*
 * Copies a value option by calling its own clone when it supports one, and otherwise rebuilds it
 * as a _ValueOption; one shared instance is exposed as _valueOptionCloneMarker.
 */
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart
{
    public class _ValueOptionCloneMarker : ICloneMaker<IValueOption>
    {
        public IValueOption _cloneOf(IValueOption other)
        {
            if (other is ICloneable<IValueOption>) return ((ICloneable<IValueOption>)other).clone();
            var clone = new _ValueOption(null, other is IOptionStrictMode ? ((IOptionStrictMode)other)._strictMode : null);
            clone._setOption(other.option());
            // Value and type are assigned after _setOption so that the copy ends with the source's
            // value and type.
            clone.value = other.value;
            clone.type = other.type;
            return clone;
        }

        public static readonly _ValueOptionCloneMarker _valueOptionCloneMarker = new _ValueOptionCloneMarker();
    }
}
