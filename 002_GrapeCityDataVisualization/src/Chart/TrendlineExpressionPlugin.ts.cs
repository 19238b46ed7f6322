/*
 * Supplies the default plugin that turns a trendline's text option into an equation label view, or
 * returns null when that option asks for nothing. The constructor fixes the name, type and
 * priority, and queryInterface answers to the interface and class names.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;

    public class TrendlineExpressionPlugin : IOverlayTrendlineExpressionPlugin, IPlugin
    {
        string _name;
        string _type;
        double _priority;

        /// <summary>
        /// Shared instance carrying the constructor's fixed name, plugin type and zero priority.
        /// </summary>
        public static readonly TrendlineExpressionPlugin defaultPlugin = new TrendlineExpressionPlugin();

        public TrendlineExpressionPlugin()
        {
            this.name = "fx$trendline$expression";
            this.type = _BuildInOverlayTrendlineExpressionPluginCollection._pluginType;
            this.priority = 0;
        }

        public IExpressionsLabelView buildTrendlineExpression(ITrendlineCartesianOverlayItemView ownerView, List<Expression> expressions, Options.ITrendlineTextOption option)
        {
            if (option is Options.ITrendlineEquationOption)
            {
                return new _EquationLabelView(ownerView, expressions, option as Options.ITrendlineEquationOption);
            }

            // Wraps the raw option object so its equation fields can be read. The strict-mode flag
            // is carried over only when the option implements IOptionStrictMode; otherwise null is
            // passed.
            var o = new Options._TrendlineEquationOption(option.option(),
                option is IOptionStrictMode ? ((IOptionStrictMode)option)._strictMode : null);
            // A label is built only if something would be shown or placed: equation text, a style
            // whose option is non-null, or a left or top position. Otherwise null means no label
            // for this trendline.
            if (o.equationText != null || (o.style != null && o.style.option() != null) || (o.left != null || o.top != null))
            {
                return new _EquationLabelView(ownerView, expressions, o);
            }

            return null;
        }

        public string name
        {
            get { return this._name; }
            private set { this._name = value; }
        }

        public string type
        {
            get { return this._type; }
            private set { this._type = value; }
        }

        public double priority
        {
            get { return this._priority; }
            private set { this._priority = value; }
        }

        public IQueryInterface queryInterface(string name)
        {
            // Both the interface name and the class name return this plugin; any other name gets
            // null.
            if (name == nameof(IOverlayTrendlineExpressionPlugin) || name == nameof(TrendlineExpressionPlugin))
                return this;

            return null;
        }
    }
}
