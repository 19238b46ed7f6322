using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Represents the _LightnessLegendView Class
    /// </summary>
    public class _LightnessLegendView : _LegendView<_LightnessLegendDataModel>
    {
        /// <summary>
        /// Initializes a new instance of the _LightnessLegendView class
        /// </summary>
        /// <param name="plotAreaView">Specifies the plot area view</param>
        /// <param name="data">Specifies the data</param>
        public _LightnessLegendView(IPlotAreaView plotAreaView, _LightnessLegendDataModel data)
            : base(plotAreaView, data)
        {
        }

        protected override ILegendContentView _createContentView()
        {
            return new _LinearLegendContentView(this, new _LightnessLegendAxisView(this, this._data._minLightness, this._data._maxLightness));
        }

        protected override void _renderLegendContent(IRender render, IRenderContext context)
        {
            this._contentView()._render(render, context);
        }
    }
}
