/*
 * Line axis definition that plugs in the interval-hidden view builder. At construction it copies
 * the major tick, minor tick and label intervals from the plugin options, and the axis views read
 * these values after layout.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _IntervalHiddenAxisDefinition : _LineAxisDefinition, IIntervalHiddenAxisDefinition
    {
        /// <summary>
        /// Index step between kept major ticks; a value of 1 keeps every tick.
        /// </summary>
        public double _majorTickInterval { get; private set; }
        public double _minorTickInterval { get; private set; }
        public double _labelInterval { get; private set; }
        public _IntervalHiddenAxisDefinition(ICoordinateSystemDefinition coordinateSystemDefinition, Options.IAxisOption option, Orientation orientation, Options.IExcelIntervalHiddenAxisPluginOption pluginOption)
            : base(coordinateSystemDefinition, option, orientation, new _IntervalHiddenAxisViewBuilder())
        {
            this._majorTickInterval = pluginOption.majorTickInterval;
            this._minorTickInterval = pluginOption.minorTickInterval;
            this._labelInterval = pluginOption.labelInterval;
        }
    }
}
