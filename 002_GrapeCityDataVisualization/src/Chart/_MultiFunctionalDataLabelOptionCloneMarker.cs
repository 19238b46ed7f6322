/*
 * Makes copies of multi-functional label options. Options that can clone themselves do so. Any
 * other option is rebuilt as an overlay option with no default JSON: shared data-label fields are
 * copied first, then the label-specific ones, and finally the source's raw option is set on it.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart {
    public class _MultiFunctionalDataLabelOptionCloneMarker : ICloneMaker<IMultiFunctionalDataLabelOption> {
        public IMultiFunctionalDataLabelOption _cloneOf(IMultiFunctionalDataLabelOption other) {
            // Self-cloning options skip the field-by-field copy entirely.
            if (other is ICloneable<IMultiFunctionalDataLabelOption> clonable) {
                return clonable.clone();
            }
            var strictMode = (other is IOptionStrictMode ? other : null)!=null? ((IOptionStrictMode)other)._strictMode:(bool?)null;
            JsonElement? defaultOption = default;
            var result = new _MultiFunctionalDataLabelOverlayOption(defaultOption, strictMode);
            _copy(other, result);
            result._setOption(other.option());
            return result;
        }
        private void _copy(IMultiFunctionalDataLabelOption other, IMultiFunctionalDataLabelOption result) {
            // Base data-label properties are copied by the shared clone maker before the
            // multi-functional ones.
            _DataLabelOptionCloneMaker._dataLabelOptionCloneMaker._copy(other, result);
            result.position = other.position;
            result.shape = other.shape;
            result.placement = other.placement;
            result.offset = other.offset;
            result.relativeAngle = other.relativeAngle;
            result.angle = other.angle;
            // The connecting line style is cloned rather than assigned, so the result does not
            // hold the source's style object; null stays null.
            result.connectingLineStyle = other.connectingLineStyle != null ? _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(other.connectingLineStyle) : null;
        }
    }
}
