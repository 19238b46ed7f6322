/*
 * Copies swapped-bar data-label options. Options that implement ICloneable are cloned through that
 * interface. Any other option is rebuilt as an overlay that carries the source's strict mode and
 * raw option. Then the general data-label fields and the swapped-bar fields are copied across.
 */
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart
{
    public class _BELROVANSwappedBarAlignmentDataLabelOptionCloneMarker : ICloneMaker<IGCESSwappedBarAlignmentDataLabelOption>
    {
        public IGCESSwappedBarAlignmentDataLabelOption _cloneOf(IGCESSwappedBarAlignmentDataLabelOption other)
        {
            _BELROVANSwappedBarAlignmentDataLabelOverlayOption result = default;
            if (other is ICloneable<IGCESSwappedBarAlignmentDataLabelOption>)
            {
                return (other as ICloneable<IGCESSwappedBarAlignmentDataLabelOption>).clone();
            }
            else
            {
                var obj = other;
                var strictMode = obj is IOptionStrictMode ? ((IOptionStrictMode)obj)._strictMode : null;
                // The overlay starts with a null option and receives the source's raw option
                // through _setOption before any field is copied.
                result = new _BELROVANSwappedBarAlignmentDataLabelOverlayOption(null, strictMode);
                result._setOption(other.option());
                _copy(other, result);
                return result;
            }
        }
        void _copy(IGCESSwappedBarAlignmentDataLabelOption source, IGCESSwappedBarAlignmentDataLabelOption target)
        {
            // Shared data-label fields come from the general clone maker; the lines below add the
            // swapped-bar fields.
            _DataLabelOptionCloneMaker._dataLabelOptionCloneMaker._copy(source, target);
            target.hAlign = source.hAlign;
            target.shape = source.shape;
            target.angle = source.angle;
            target.vAlign = source.vAlign;
            target.offset = source.offset;
            // The connecting-line style goes through the style clone maker instead of being
            // assigned directly; a null style stays null.
            target.connectingLineStyle = source.connectingLineStyle == null ? null : _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(source.connectingLineStyle);
        }
    }
}
