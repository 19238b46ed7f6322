/*
 * Defines a line axis whose major tick, minor tick and label intervals are copied once from the
 * plugin option at construction and cannot change afterwards. Its views are built by
 * _IntervalHiddenAxisViewBuilder. The constructor reads pluginOption directly, so it requires a
 * non-null option.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _IntervalHiddenAxisDefinition : _LineAxisDefinition, IIntervalHiddenAxisDefinition
    {
        public double _majorTickInterval { get; private set; }
        public double _minorTickInterval { get; private set; }
        public double _labelInterval { get; private set; }

        public _IntervalHiddenAxisDefinition(ICoordinateSystemDefinition coordinateSystemDefinition, IAxisOption option, Orientation orientation, IExcelIntervalHiddenAxisPluginOption pluginOption) :
            base(coordinateSystemDefinition, option, orientation, new _IntervalHiddenAxisViewBuilder())
        {
            _majorTickInterval = pluginOption.majorTickInterval;
            _minorTickInterval = pluginOption.minorTickInterval;
            _labelInterval = pluginOption.labelInterval;
        }
    }
}
