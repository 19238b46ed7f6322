/*
 * Produces a copy of a donut flipping label option. Options that clone themselves are delegated
 * to. Otherwise a new option with the same strict mode receives the raw option, then the base data
 * label fields and the donut flipping fields.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BELROVANDonutFlippingDataLabelOptionCloneMarker : ICloneMaker<IGCESDonutFlippingDataLabelOption>
    {
        public IGCESDonutFlippingDataLabelOption _cloneOf(IGCESDonutFlippingDataLabelOption other)
        {
            if (other is ICloneable<IGCESDonutFlippingDataLabelOption>)
            {
                return ((ICloneable<IGCESDonutFlippingDataLabelOption>)other).clone();
            }

            var strictMode = other is IOptionStrictMode ? ((IOptionStrictMode)other)._strictMode : null;

            _BELROVANDonutFlippingDataLabelOption cloned = new _BELROVANDonutFlippingDataLabelOption(
                null, strictMode);

            // The raw option is set first, so the explicit field values below are assigned after
            // it.
            cloned._setOption(other.option());

            _copy(other, cloned);

            return cloned;
        }

        private void _copy(IGCESDonutFlippingDataLabelOption source, IGCESDonutFlippingDataLabelOption target)
        {
            _DataLabelOptionCloneMaker._dataLabelOptionCloneMaker._copy(source, target);
            target.relativeAngle = source.relativeAngle;
            target.angle = source.angle;
            target.shape = source.shape;
            target.position = source.position;
            target.offset = source.offset;
            target.placement = source.placement;
            // Only the connecting line style is cloned; the other fields are assigned directly,
            // and a null style stays null.
            target.connectingLineStyle = source.connectingLineStyle == null ? null : _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(source.connectingLineStyle);
        }
    }
}
