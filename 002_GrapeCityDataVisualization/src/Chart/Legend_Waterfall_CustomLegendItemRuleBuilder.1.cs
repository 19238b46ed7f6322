/*
 * Three waterfall legend rules each serve both as a builder and as the rule it builds. buildRule
 * hands back the same instance when the requested type string matches its ruleType, and conformity
 * then decides, point by point, whether a point view belongs to that legend item. Decrease and
 * Increase only look at points whose waterfall point type is "PositiveNegativePoint". They compare
 * the displayed value with the previous value, or with zero when there is no previous. Total
 * accepts points typed "TotalPoint". Each class keeps a static default instance and answers
 * queryInterface for three internal interface names by returning itself.
 */
using System.Runtime.CompilerServices;

namespace GrapeCity.DataVisualization.Chart {
    public class _DecreaseRule : ICustomLegendItemRule,ICustomLegendItemRuleBuilder,IQueryInterface,IPlugin {
        /// <summary>
        /// Sets the name, the plugin type shared with the built-in collection, and priority 0; the
        /// setters are private, so these values cannot change after construction.
        /// </summary>
        public _DecreaseRule() {
            name = "Decrease";
            type = _BuildInCustomLegendItemRuleBuilderCollection._pluginType;
            priority = 0;
        }
        private string _name;
        private string _type;
        private double _priority;
        public string ruleType {
            get { return "Decrease"; }
        }
        /// <summary>
        /// Non-cartesian views and other waterfall point types fall through to false. Example:
        /// previous 10 and value 7 gives 7 &lt; 10, true; no previous and value -3 gives -3 &lt; 0,
        /// true.
        /// </summary>
        public bool conformity(IPointView pointView) {
            if (pointView is ICartesianPointView) {
                var cartesianPointView = pointView as ICartesianPointView;
                if (cartesianPointView._getWaterfallPointType() == "PositiveNegativePoint") {
                    var v = cartesianPointView._getDisplayValue();
                    if (v != null) {
                        // A null value counts as 0, so the point is still compared rather than
                        // skipped.
                        double curr = (v.value != null) ? (double)v.value : 0;
                        if (v.previous != null) {
                            return curr < (double)v.previous;
                        }
                        else {
                            return curr < 0;
                        }
                    }
                }
            }
            return false;
        }
        public ICustomLegendItemRule buildRule(IPlotDefinition plotDefinition, string type) {
            // The builder returns itself rather than a new rule, so every built Decrease rule is
            // this same object; any other type string gives null.
            if (type == this.ruleType) { return this; }
            return null;
        }
        public string name {
            get { return _name; }
            private set { _name = value; }
        }
        public string type {
            get { return _type; }
            private set { _type = value; }
        }
        public double priority {
            get { return _priority; }
            private set { _priority = value; }
        }
        /// <summary>
        /// Mirrors priority, which the constructor fixes at 0.
        /// </summary>
        public double rulePriority => priority;
        public IQueryInterface queryInterface(string name) {
            // Returns this for the object model, plugin and rule builder names, and null for any
            // other name.
            if (name == _InternalQueryInterfaceNames._objectModelType || name == _InternalQueryInterfaceNames._plugin || name == _InternalQueryInterfaceNames._customLegendItemRuleBuilder) {
                return this;
            }
            return null;
        }
        /// <summary>
        /// Shared instance that can be registered as the built-in Decrease plugin.
        /// </summary>
        public static readonly _DecreaseRule _defaultPlugin = new _DecreaseRule();
    }
    public class _IncreaseRule : ICustomLegendItemRule, ICustomLegendItemRuleBuilder, IQueryInterface, IPlugin {
        public _IncreaseRule() {
            name = "Increase";
            type = _BuildInCustomLegendItemRuleBuilderCollection._pluginType;
            priority = 0;
        }
        private string _name;
        private string _type;
        private double _priority;
        public string ruleType {
            get { return "Increase"; }
        }
        /// <summary>
        /// Uses &gt;= where Decrease uses &lt;, so a tie lands in Increase. Example: value 10 with
        /// previous 10 is an increase, and value 0 with no previous is also an increase.
        /// </summary>
        public bool conformity(IPointView pointView) {
            if (pointView is ICartesianPointView) {
                var cartesianPointView = pointView as ICartesianPointView;
                if (cartesianPointView._getWaterfallPointType() == "PositiveNegativePoint") {
                    var v = cartesianPointView._getDisplayValue();
                    if (v != null) {
                        // As in Decrease, a null value is compared as 0.
                        double curr = (v.value != null) ? (double)v.value : 0;
                        if (v.previous!= null) {
                            return curr >= (double)v.previous;
                        }
                        else {
                            return curr >= 0;
                        }
                    }
                }
            }
            return false;
        }
        public ICustomLegendItemRule buildRule(IPlotDefinition plotDefinition, string type) {
            // Returns this shared instance for "Increase" and null for any other type.
            if (type == this.ruleType) { return this; }
            return null;
        }
        public string name {
            get { return _name; }
            private set { _name = value; }
        }
        public string type {
            get { return _type; }
            private set { _type = value; }
        }
        public double priority {
            get { return _priority; }
            private set { _priority = value; }
        }
        public double rulePriority => priority;
        public IQueryInterface queryInterface(string name) {
            if (name == _InternalQueryInterfaceNames._objectModelType || name == _InternalQueryInterfaceNames._plugin || name == _InternalQueryInterfaceNames._customLegendItemRuleBuilder) {
                return this;
            }
            return null;
        }
        public static readonly _IncreaseRule _defaultPlugin = new _IncreaseRule();
    }
    public class _TotalRule : ICustomLegendItemRule, ICustomLegendItemRuleBuilder, IQueryInterface, IPlugin {
        public _TotalRule() {
            name = "Total";
            type = _BuildInCustomLegendItemRuleBuilderCollection._pluginType;
            priority = 0;
        }
        private string _name;
        private string _type;
        private double _priority;
        public string ruleType {
            get { return "Total"; }
        }
        public bool conformity(IPointView pointView) {
            if (pointView is ICartesianPointView) {
                var cartesianPointView = pointView as ICartesianPointView;
                // Only the point type is checked; the value plays no part for totals.
                if (cartesianPointView._getWaterfallPointType() == "TotalPoint") {
                    return true;
                }
            }
            return false;
        }
        public ICustomLegendItemRule buildRule(IPlotDefinition plotDefinition, string type) {
            if (type == this.ruleType) {
                // Unlike Increase and Decrease, a matching type string alone is not enough: the
                // plot definition must also be a waterfall definition, otherwise null comes back.
                if (plotDefinition is IWaterfallPlotDefinition) {
                    return this;
                }
            }
            return null;
        }
        public string name {
            get { return _name; }
            private set { _name = value; }
        }
        public string type {
            get { return _type; }
            private set { _type = value; }
        }
        public double priority {
            get { return _priority; }
            private set { _priority = value; }
        }
        public double rulePriority => priority;
        public IQueryInterface queryInterface(string name) {
            if (name == _InternalQueryInterfaceNames._objectModelType || name == _InternalQueryInterfaceNames._plugin || name == _InternalQueryInterfaceNames._customLegendItemRuleBuilder) {
                return this;
            }
            return null;
        }

        /// <summary>
        /// Shared instance that can be registered as the built-in Total plugin.
        /// </summary>
        public static readonly _TotalRule _defaultPlugin = new _TotalRule();
    }
}
