/*
 * Supplies the text-style policy for data labels: a tree-map label gets a new
 * _BelrovanTreeMapAutoContrastDataLabelTextStylePolicy, and any other label gets null. A shared
 * default instance is available as defaultPlugin, and queryInterface returns the plugin itself for
 * either of two accepted names.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.Chart.CoordinateSystem.View;
using GrapeCity.DataVisualization.Chart.PointView;

namespace GrapeCity.DataVisualization.Chart
{
    public class BelrovanTreeMapAutoContrastDataLabelTextStylePolicyPlugin : IDataLabelTextStylePolicyBuilder, IQueryInterface, IPlugin
    {
        public static readonly BelrovanTreeMapAutoContrastDataLabelTextStylePolicyPlugin defaultPlugin = new BelrovanTreeMapAutoContrastDataLabelTextStylePolicyPlugin();
        public BelrovanTreeMapAutoContrastDataLabelTextStylePolicyPlugin()
        {
            name = dq.j("", 63670);
            type = dq.j("", 57700);
            priority = 0;
        }

        public string name { get; private set; }
        public string type { get; private set; }
        public double priority { get; private set; }

        /// <summary>
        /// A separate policy object is created on every call, and callers must handle null for
        /// labels that are not tree-map labels.
        /// </summary>
        public IDataLabelTextStylePolicy _buildDataLabelTextStylePolicy(IDataLabelView dataLabel)
        {
            if (dataLabel is ITreeMapLabelView)
            {
                return new _BelrovanTreeMapAutoContrastDataLabelTextStylePolicy();
            }
            return null;
        }

        public IQueryInterface queryInterface(string name)
        {
            if (name == dq.j("", 63544) || name == dq.j("", 61100))
                return this;
            return null;
        }
    }
}
