/*
 * Builds area plot definitions for a plugin registry. The constructor fixes name, type and
 * priority from lookup tables. _buildPlotDefinition turns a plot option whose type equals one
 * table string into an _AreaCartesianPlotDefinition tied to the layout's matching data schema.
 * queryInterface exposes the plugin itself under two names.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    using NumberTable = global::dp;
    using StringTable = global::dq;

    public class _AreaCartesianPlotPlugin : IPlotDefinitionBuilder, IQueryInterface, IPlugin
    {
        string _name;

        string _type;

        double _priority;

        public _AreaCartesianPlotPlugin()
        {
            // The setters are private, so these three values are fixed here and can only be read
            // afterwards.
            this.name = StringTable.j("", 61926);
            this.type = StringTable.j("", 62729);
            this.priority = NumberTable.d(0);
        }

        public IPlotDefinition _buildPlotDefinition(IPlotListLayoutDefinition layoutDefinition, IPlotOption option, IPlotDefinitionBuildContext context)
        {
            // Any other option type yields null, meaning this builder produced no definition.
            if (option.type == StringTable.j("", 60264))
            {
                return new _AreaCartesianPlotDefinition<IPlotListLayoutDefinition>(layoutDefinition, layoutDefinition._findDataSchema(option.data), option, null);
            }
            return null;
        }

        public string name
        {
            get
            {
                return this._name;
            }
            private set
            {
                this._name = value;
            }
        }

        public string type
        {
            get
            {
                return this._type;
            }
            private set
            {
                this._type = value;
            }
        }

        public double priority
        {
            get
            {
                return this._priority;
            }
            private set
            {
                this._priority = value;
            }
        }
        public IQueryInterface queryInterface(string name)
        {
            // Either recognized name returns this same instance, and every other name returns
            // null.
            if (name == StringTable.j("", 58758) || name == StringTable.j("", 59583))
            {
                return this;
            }
            return null;
        }
    }
}
