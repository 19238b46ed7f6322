/*
 * Sets the text padding for a radial axis title. A padding returned by _titlePadding is used as it
 * is. When there is none, a pixel padding is built whose top and bottom depend on the axis
 * orientation.
 */
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public partial class _RadialAxisTitleView : _BaseAxisTitleView
    {
        public _RadialAxisTitleView(IAxisView axisView) : base(axisView) { }

        protected override void _initTextPadding() {
            IPaddingOption padding = this._titlePadding();
            // A null padding means none was configured, so a default is built here.
            if (padding == null) {
                bool horizontal = this._axisView()._getDefinition()._orientation == Orientation.Horizontal;
                // Left and right are always zero. A horizontal axis also gets zero top and bottom.
                // Any other orientation gets the definition's default title padding above and
                // below the text.
                this._setTextPadding(new _PaddingOption(null, null) {
                    left = new _ValueOption(null, null) {
                        type = ValueOptionType.Pixel,
                        value = 0
                    },
                    right = new _ValueOption(null, null) {
                        type = ValueOptionType.Pixel,
                        value = 0
                    },
                    top = !horizontal ? new _ValueOption(null, null) { type = ValueOptionType.Pixel, value = this._axisView()._getDefinition()._getDefaultTitlePadding() } : new _ValueOption(null, null) { type = ValueOptionType.Pixel, value = 0 },
                    bottom = !horizontal ? new _ValueOption(null, null) { type = ValueOptionType.Pixel, value = this._axisView()._getDefinition()._getDefaultTitlePadding() } : new _ValueOption(null, null) { type = ValueOptionType.Pixel, value = 0 }
                });
            } else {
                this._setTextPadding(padding);
            }
        }
    }
}
