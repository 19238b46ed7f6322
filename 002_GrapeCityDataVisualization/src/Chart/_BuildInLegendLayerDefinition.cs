/*
 * Supplies the default legend layer setup: the constructor picks a floating builder for the front
 * layer and a back builder for the back layer, and each call to the legend view getter hands out a
 * fresh default legend view builder.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BuildInLegendLayerDefinition : ILegendLayerDefinition
    {
        public _BuildInLegendLayerDefinition()
        {
            // Both builders are set once here; their setters are private, so afterwards they can
            // only be read.
            _frontLegendLayerViewBuilder = new _FloatLegendLayerViewBuilder();
            _backLegendLayerViewBuilder = new _BackLegendLayerViewBuilder();
        }

        private ILegendLayerViewBuilder _m475_frontLegendLayerViewBuilder;

        public ILegendLayerViewBuilder _frontLegendLayerViewBuilder
        {
            get
            {
                return this._m475_frontLegendLayerViewBuilder;
            }
            private set
            {
                this._m475_frontLegendLayerViewBuilder = value;
            }
        }


        private ILegendLayerViewBuilder _m475_backLegendLayerViewBuilder;

        public ILegendLayerViewBuilder _backLegendLayerViewBuilder
        {
            get
            {
                return this._m475_backLegendLayerViewBuilder;
            }
            private set
            {
                this._m475_backLegendLayerViewBuilder = value;
            }
        }

        /// <summary>
        /// Virtual, so a derived definition can supply its own legend view builder and keep the two
        /// layer builders.
        /// </summary>
        public virtual ILegendViewBuilder _getLegendViewBuilder()
        {
            return new _DefaultLegendViewBuilder();
        }
    }
}
