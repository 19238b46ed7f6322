/*
 * Builds a copy of a swapped-bar floating data label option: a new instance with the same strict
 * mode gets this one's option, both paddings, the base data-label settings and the connecting line
 * style.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options {
    public partial class _BELROVANSwappedBarFloatingDataLabelOption {
        public IGCESSwappedBarFloatingDataLabelOption clone() {
            var result=new _BELROVANSwappedBarFloatingDataLabelOption(option:default,_strictMode);
            result._setOption(this.option());
            result.paddingOutside=this.paddingOutside;
            result.minPaddingInside=this.minPaddingInside;
            this._copyDataLabelTo(result);
            // A null line style stays null; otherwise the copy gets the clone maker's result
            // rather than this instance's own style reference.
            result.connectingLineStyle=this.connectLineStyleValue!=null?_StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(this.connectLineStyleValue):null;
            return result;
        }
    }
}
