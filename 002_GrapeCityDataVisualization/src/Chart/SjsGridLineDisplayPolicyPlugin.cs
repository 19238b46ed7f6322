/*
 * Supplies a plugin that acts as its own grid-line display policy builder.
 * _buildGridLineDisplayPolicy returns the same instance, and _shouldDisplay lets grid lines show
 * exactly when the render context's _renderLabel flag is set.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class SjsGridLineDisplayPolicyPlugin : IGridLineDisplayPolicy, IGridLineDisplayPolicyBuilder, IQueryInterface, IPlugin
    {
        public SjsGridLineDisplayPolicyPlugin()
        {
            this.name = "sjsGridLineDisplayPolicyPlugin";
            this.type = _PluginType.gridLineDisplayPolicyBuilder;
            this.priority = 0.0;
        }

        /// <summary>
        /// The axis position is ignored, so every axis gets the same answer from the context.
        /// </summary>
        public bool _shouldDisplay(GrapeCity.DataVisualization.Options.AxisPosition axisPosition, IRenderContext context)
        {
            return context._renderLabel;
        }

        public IGridLineDisplayPolicy _buildGridLineDisplayPolicy()
        {
            return this;
        }

        public string name { get; private set; }
        public string type { get; private set; }
        public double priority { get; private set; }

        public IQueryInterface queryInterface(string name)
        {
            if (name == "_gridLineDisplayPolicyBuilder")
            {
                return this;
            }
            return null;
        }
    }
}
