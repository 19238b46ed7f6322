/*
 * Supplies the built-in legend layer definition: the constructor fixes one builder for the front
 * legend layer and one for the back, and _getLegendViewBuilder hands out a new
 * _DefaultLegendViewBuilder on every call.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BuildInLegendLayerDefinition : ILegendLayerDefinition
    {
        public _BuildInLegendLayerDefinition()
        {
            _frontLegendLayerViewBuilder = new _BuildInLegendLayerView1LayerViewBuilder();
            _backLegendLayerViewBuilder = new _BuildInLegendLayerView2LayerViewBuilder();
        }
        /// <summary>
        /// Backing store for _frontLegendLayerViewBuilder; it is written only through the private
        /// setter, which only the constructor uses.
        /// </summary>
        private ILegendLayerViewBuilder _frontLegendLayerViewBuilder1;

        public ILegendLayerViewBuilder _frontLegendLayerViewBuilder
        {
            private set
            {
                _frontLegendLayerViewBuilder1 = value;
            }
            get
            {
                return _frontLegendLayerViewBuilder1;
            }
        }
        private ILegendLayerViewBuilder _backLegendLayerViewBuilder1;

        public ILegendLayerViewBuilder _backLegendLayerViewBuilder
        {
            private set
            {
                _backLegendLayerViewBuilder1 = value;
            }
            get
            {
                return _backLegendLayerViewBuilder1;
            }
        }
        /// <summary>
        /// Virtual so a subclass can supply another legend view builder; each call creates a new
        /// instance rather than sharing one.
        /// </summary>
        public virtual  ILegendViewBuilder _getLegendViewBuilder()
        {
            return new _DefaultLegendViewBuilder();
        }
    }
}
