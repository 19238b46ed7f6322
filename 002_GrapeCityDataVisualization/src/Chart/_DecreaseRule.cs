/*
 * A legend rule that matches cartesian points whose displayed value went down, and that acts as
 * its own builder. buildRule hands back this same instance when asked for "Decrease", and
 * _defaultPlugin offers one shared instance. queryInterface exposes it under the rule, builder and
 * plugin names.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _DecreaseRule: ICustomLegendItemRule, ICustomLegendItemRuleBuilder, IQueryInterface, IPlugin
    {
        public static readonly _DecreaseRule _defaultPlugin = new _DecreaseRule();

        public _DecreaseRule()
        {
            this.name = "Decrease";

            this.type = "Decrease";

            this.priority = 0;
        }

        public string ruleType => "Decrease";

        public double rulePriority => priority;

        public bool conformity(IPointView pointView)
        {
            if (pointView is ICartesianPointView)
            {
                // Points that are not cartesian, or that have no display value, never match.
                var displayValue= (pointView as ICartesianPointView)._getDisplayValue();

                if (displayValue != null)
                {
                    // A null value is turned into a number here, so the comparison below always
                    // has one.
                    var value =_Utility._toNonNullNumber(displayValue.value);
                    var previous = displayValue.previous;

                    // With a previous value, 5 after 8 matches; without one, only a negative value
                    // does: -2 matches, while 0 does not and falls under the increase rule.
                    return previous != null ? value < previous : value < 0;
                }
            }

            return false;
        }

        public ICustomLegendItemRule buildRule(IPlotDefinition plotDefinition, string type)
        {
            // Any other type gives null, so the builder collection moves on to the next builder.
            if (type == this.ruleType)
            {
                return this;
            }

            return null;
        }

        public string name { get; private set; }

        public string type { get; private set; }

        public double priority { get; private set; }

        /// <summary>
        /// queryInterface
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            // Only these three names give this object; any other name, IQueryInterface included,
            // gives null.
            if (name == "ICustomLegendItemRule" || name == "ICustomLegendItemRuleBuilder" || name == "IPlugin")
            {
                return this;
            }

            return null;
        }
    }
}
