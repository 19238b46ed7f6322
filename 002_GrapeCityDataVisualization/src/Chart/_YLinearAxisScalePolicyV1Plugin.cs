/*
 * Provides the linear scale policy for Y axes, acting both as the policy and as the plugin that
 * hands it out. buildAxisScalePolicy returns this same instance only for a linear scale on a Y
 * axis, and null otherwise. The scaling behaviour itself is inherited from
 * _BaseLinearAxisScalePolicy, and defaultPlugin is one shared instance.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _YLinearAxisScalePolicyV1Plugin : _BaseLinearAxisScalePolicy, IAxisScalePolicyBuilder, IQueryInterface, IPlugin
    {
        public static readonly _YLinearAxisScalePolicyV1Plugin defaultPlugin = new _YLinearAxisScalePolicyV1Plugin();

        public _YLinearAxisScalePolicyV1Plugin()
        {
            name = "YLinearAxisScalePolicyV1Plugin";
            // The type is the one shared by the built-in axis scale policy builders.
            type = _BuildInAxisScalePolicyBuilderCollection._pluginType;
            priority = 0.0;
        }

        private string nameValue;

        public string name
        {
            get
            {
                return this.nameValue;
            }
            private set
            {
                this.nameValue = value;
            }
        }

        private string typeValue;

        public string type
        {
            get
            {
                return this.typeValue;
            }
            private set
            {
                this.typeValue = value;
            }
        }

        private double priorityValue;

        public double priority
        {
            get
            {
                return this.priorityValue;
            }
            private set
            {
                this.priorityValue = value;
            }
        }

        public IAxisScalePolicy buildAxisScalePolicy(IAxisModel owner, ValueScaleType scaleType)
        {
            if ((scaleType == ValueScaleType.Linear))
            {
                if ((owner.axisType == AxisType.Y))
                {
                    return this;
                }
            }
            return null;
        }

        /// <summary>
        /// The IAxisScalePolicyBuilder and IPlugin names return this instance; other names are
        /// passed to the base policy's own lookup.
        /// </summary>
        public override IQueryInterface queryInterface(string name)
        {
            if (!(name == "IAxisScalePolicyBuilder") && !(name == "IPlugin"))
            {
                return base.queryInterface(name);
            }
            return this;
        }
    }
}
