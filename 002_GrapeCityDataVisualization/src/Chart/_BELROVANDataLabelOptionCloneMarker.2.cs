/*
 * Copies a data-label option. A source that clones itself is returned as its own clone. Otherwise
 * a new option is built with the source's strict-mode setting, or null when the source has none.
 * Its fields are copied and the source's raw option is attached.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BELROVANDataLabelOptionCloneMarker : ICloneMaker<IGCESDataLabelOption>
    {
        public IGCESDataLabelOption _cloneOf(IGCESDataLabelOption other)
        {
            if (other is ICloneable<IGCESDataLabelOption>)
                return ((ICloneable<IGCESDataLabelOption>)other).clone();
            var instance = new _BELROVANDataLabelOption(null, other is IOptionStrictMode ? ((IOptionStrictMode)other)._strictMode : null);

            _copy(other, instance);
            instance._setOption(other.option());
            return instance;
        }

        private void _copy(IGCESDataLabelOption source, IGCESDataLabelOption target)
        {
            // The shared maker copies the base data-label fields first, and the lines after it add
            // the extended fields.
            _DataLabelOptionCloneMaker._dataLabelOptionCloneMaker._copy(source, target);
            target.offset = source.offset;
            target.position = source.position;
            // The shape and the connecting-line style are deep-copied through their own clone
            // makers, and a null stays null. The other fields are assigned directly.
            target.shape = source.shape == null ? (IGCESShapeOption)null : _BELROVANShapeOptionCloneMarker._belrovanShapeOptionCloneMarker._cloneOf(source.shape);
            target.yPlacement = source.yPlacement;
            target.connectingLineType = source.connectingLineType;
            target.xPlacement = source.xPlacement;
            target.angle = source.angle;
            target.connectingLineStyle = source.connectingLineStyle == null ? (IStyleOption)null : _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(source.connectingLineStyle);
        }
    }
}
