/*
 * Pairs one plugin with its withoutOption flag as PluginCollection stores it. Both are set in the
 * constructor, and private setters keep them fixed afterward.
 */
namespace GrapeCity.DataVisualization.Chart
{
    class PluginModel : IPluginModel
    {
        private IPlugin _pluginValue;
        private bool _withoutOptionValue;

        public PluginModel(IPlugin plugin, bool withoutOption)
        { 
            _plugin = plugin;
            _withoutOption = withoutOption;
        }

        public IPlugin _plugin
        {
            get => this._pluginValue;
            private set => this._pluginValue = value;
        }

        public bool _withoutOption
        {
            get => this._withoutOptionValue;
            private set => this._withoutOptionValue = value;
        }
    }
}
