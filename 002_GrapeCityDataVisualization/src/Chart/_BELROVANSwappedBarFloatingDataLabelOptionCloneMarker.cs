/*
 * Copies swapped-bar floating data label options. An option that can clone itself is asked to do
 * so. Any other option is rebuilt as a new option object with the same strict mode and raw option,
 * then the shared data label fields and the three floating-specific fields are copied onto it.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BELROVANSwappedBarFloatingDataLabelOptionCloneMarker : ICloneMaker<IGCESSwappedBarFloatingDataLabelOption>
    {
        public IGCESSwappedBarFloatingDataLabelOption _cloneOf(IGCESSwappedBarFloatingDataLabelOption other)
        {
            if (other is ICloneable<IGCESSwappedBarFloatingDataLabelOption> cloneable)
            {
                return cloneable.clone();
            }

            // The null-conditional gives a null strict mode when the source does not implement
            // IOptionStrictMode.
            bool? strictMode = (other as IOptionStrictMode)?._strictMode;
            _BELROVANSwappedBarFloatingDataLabelOption option = new _BELROVANSwappedBarFloatingDataLabelOption(null, strictMode);
            option._setOption(other.option());
            _copy(other, option);
            return option;
        }

        private void _copy(IGCESSwappedBarFloatingDataLabelOption source, IGCESSwappedBarFloatingDataLabelOption sink)
        {
            // Shared data label fields are copied first, then the fields specific to this option.
            _DataLabelOptionCloneMaker._dataLabelOptionCloneMaker._copy(source, sink);
            sink.minPaddingInside = source.minPaddingInside;
            sink.paddingOutside = source.paddingOutside;
            // The connecting line style is cloned rather than shared, so later edits to the copy
            // leave the source alone; a null style stays null.
            sink.connectingLineStyle = source.connectingLineStyle == null ? null : _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(source.connectingLineStyle);
        }
    }
}
