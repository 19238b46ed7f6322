/*
 * Provides the linear scale policy for Y axes, with one object acting as both the builder and the
 * policy it builds. buildAxisScalePolicy returns this same instance for a linear scale on a Y-axis
 * owner and null for any other combination. Because the instance is returned rather than a new
 * one, the shared defaultPlugin can serve every matching axis, and the scaling work itself comes
 * from _BaseLinearAxisScalePolicy.
 */
using System.Text.Json;
namespace GrapeCity.DataVisualization.Chart
{
    public class _YLinearAxisScalePolicyV1Plugin : _BaseLinearAxisScalePolicy, IAxisScalePolicyBuilder, IQueryInterface, IPlugin
    {
        public readonly static _YLinearAxisScalePolicyV1Plugin defaultPlugin = new _YLinearAxisScalePolicyV1Plugin();
        public _YLinearAxisScalePolicyV1Plugin()
        {
            this.name = "com.grapecity.documents.chart.AxisScalePolicyBuilder.linearAxisScalePolicyV1Plugin";
            this.type = "synthesized.linear";
            this.priority = 10;
        }
        string _name;
        public string name { get { return _name; } private set { _name = value; } }
        string _type;
        public string type { get { return _type; } private set { _type = value; } }
        double _priority;
        public double priority { get { return _priority; } private set { _priority = value; } }
        public IAxisScalePolicy buildAxisScalePolicy(IAxisModel owner, GrapeCity.DataVisualization.Options.ValueScaleType scaleType)
        {
            if (scaleType == GrapeCity.DataVisualization.Options.ValueScaleType.linear)
            {
                if (owner.axisType == AxisType.Y)
                {
                    return this;
                }
            }
            return null;
        }
        public override IQueryInterface queryInterface(string name)
        {
            // Answers for the builder and plugin names here and hands every other name to the base
            // policy's lookup.
            if (name == "IPlugin" || name == "IAxisScalePolicyBuilder")
            {
                return this;
            }
            return base.queryInterface(name);
        }

    }
}
