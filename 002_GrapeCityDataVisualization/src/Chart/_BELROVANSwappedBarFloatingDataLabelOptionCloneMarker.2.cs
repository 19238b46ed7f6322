/*
 * Copies a swapped-bar floating data label option. An option that can clone itself is asked to do
 * so. Any other option is rebuilt as a new option with no JSON element and the same strict mode,
 * then given the source's raw option value, the common data label fields through the shared data
 * label clone maker, and finally the floating-specific fields.
 */
using GrapeCity.DataVisualization.Options;
using System;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BELROVANSwappedBarFloatingDataLabelOptionCloneMarker : ICloneMaker<IGCESSwappedBarFloatingDataLabelOption>
    {
        public IGCESSwappedBarFloatingDataLabelOption _cloneOf(IGCESSwappedBarFloatingDataLabelOption other)
        {
            if (other is ICloneable<IGCESSwappedBarFloatingDataLabelOption> cloneAble)
                return cloneAble.clone();

            var strictMode = (other is IOptionStrictMode optionStrictModel) ? optionStrictModel._strictMode : default(bool?);
            var r = new _BELROVANSwappedBarFloatingDataLabelOption(default(JsonElement?), strictMode);
            r._setOption(other.option());
            _copy(other, r);
            return r;
        }

        void _copy(IGCESSwappedBarFloatingDataLabelOption x, IGCESSwappedBarFloatingDataLabelOption y)
        {
            _DataLabelOptionCloneMaker._dataLabelOptionCloneMaker._copy(x,y);

            y.minPaddingInside = x.minPaddingInside;
            y.paddingOutside = x.paddingOutside;
            // A null connecting line style stays null; any other style goes through the style
            // clone maker instead of being assigned as is.
            y.connectingLineStyle = x.connectingLineStyle == null? null: _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(x.connectingLineStyle);
        }
    }
}
