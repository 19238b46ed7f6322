/*
 * Deep-copies a donut-flipping data label option. Options that implement ICloneable clone
 * themselves. Any other option is rebuilt as a _BELROVANDonutFlippingDataLabelOption that keeps
 * the source's strict mode and raw option value, then receives the base data-label fields and the
 * donut-specific ones.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.TypeScript;
    using GrapeCity.DataVisualization.Options;
    using System.Text.Json;
    using System.Text.Json.Serialization;
    public class _BELROVANDonutFlippingDataLabelOptionCloneMarker : ICloneMaker<IGCESDonutFlippingDataLabelOption>
    {
        public IGCESDonutFlippingDataLabelOption _cloneOf(IGCESDonutFlippingDataLabelOption other)
        {
           
            if (!(other is ICloneable<IGCESDonutFlippingDataLabelOption>))
            {
                JsonElement? option = null;
                var cloned = other is IOptionStrictMode optionStrictMode1 ? optionStrictMode1._strictMode : null;
                // Created from a null option, then _setOption supplies the source's raw value, and
                // _copy afterwards overwrites the typed fields.
                var option1 = new _BELROVANDonutFlippingDataLabelOption(option, cloned);
                option1._setOption(other.option());
                this._copy(other, option1);
                return option1;
            }
            return ((ICloneable<IGCESDonutFlippingDataLabelOption>)other).clone();
        }

        private void _copy(IGCESDonutFlippingDataLabelOption a, IGCESDonutFlippingDataLabelOption b)
        {
            _DataLabelOptionCloneMaker._dataLabelOptionCloneMaker._copy(a, b);
            b.position = a.position;
            b.angle = a.angle;
            b.placement = a.placement;
            b.relativeAngle = a.relativeAngle;
            b.offset = a.offset;
            b.shape = a.shape;
            // Only the connecting line style is cloned through its own clone maker; the other
            // fields are assigned directly, and a null style stays null.
            b.connectingLineStyle = a.connectingLineStyle != null ? _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(a.connectingLineStyle) : null;
        }
    }
}
