/*
 * Copies a data-label option. A source that clones itself supplies the copy. Otherwise a new
 * _BELROVANDataLabelOption without JSON takes the source's strict mode and raw option, and then
 * the shared data-label copier and _copy fill in the remaining fields.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BELROVANDataLabelOptionCloneMarker : ICloneMaker<IGCESDataLabelOption>
    {
        public IGCESDataLabelOption _cloneOf(IGCESDataLabelOption other)
        {
            if (other is ICloneable<IGCESDataLabelOption>)
            {
                return ((ICloneable<IGCESDataLabelOption>)other).clone();
            }

            // Strict mode stays null when the source does not implement IOptionStrictMode.
            bool? strictMode = other is IOptionStrictMode ? ((IOptionStrictMode)other)._strictMode : null;
            JsonElement? json = null;
            var result = new _BELROVANDataLabelOption(json, strictMode);

            result._setOption(other.option());
            _copy(other, result);

            return result;
        }

        private void _copy(IGCESDataLabelOption a, IGCESDataLabelOption b)
        {
            _DataLabelOptionCloneMaker._dataLabelOptionCloneMaker._copy(a, b);

            b.offset = a.offset;
            b.position = a.position;
            // Shape and connecting-line style get fresh copies from their clone makers, and a null
            // value stays null. The other fields are assigned directly.
            b.shape = a.shape != null ? _BELROVANShapeOptionCloneMarker._belrovanShapeOptionCloneMarker._cloneOf(a.shape) : null;

            b.xPlacement = a.xPlacement;
            b.connectingLineType = a.connectingLineType;
            b.yPlacement = a.yPlacement;
            b.angle = a.angle;
            b.connectingLineStyle = a.connectingLineStyle != null ? _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(a.connectingLineStyle) : null;
        }


    }
}
