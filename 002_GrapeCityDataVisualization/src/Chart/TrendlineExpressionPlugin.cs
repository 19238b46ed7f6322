/*
 * Decides whether a trendline gets an equation label and builds it. An option that is already an
 * equation option is used as it is. Any other text option is rewrapped as an equation option, and
 * a label is made only when that rewrap has something to show or place.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.Common.Collections.Generic;
    using GrapeCity.DataVisualization.Options;

    public class TrendlineExpressionPlugin : IOverlayTrendlineExpressionPlugin, IQueryInterface, IPlugin
    {
        public static readonly TrendlineExpressionPlugin defaultPlugin = new TrendlineExpressionPlugin();

        public TrendlineExpressionPlugin()
        {
            this.name = "anychart.trendlineExpression.trendlineExpressionPlugin";
            this.type = _ChartComponentType._trendlineExpressionPlugin;
            this.priority = _ChartComponentPriority._trendlineExpressionPlugin;
        }

        public IExpressionsLabelView buildTrendlineExpression(ITrendlineCartesianOverlayItemView ownerView, List<Expression> expressions, ITrendlineTextOption option)
        {
            if (option is ITrendlineEquationOption)
            {
                return new _EquationLabelView(ownerView, expressions, option as ITrendlineEquationOption);
            }
            // Strict mode is carried over only from options that implement IOptionStrictMode; for
            // all other options it stays null.
            bool? strictMode = !(option is IOptionStrictMode) ? null : ((IOptionStrictMode)option)._strictMode;
            var newOption = new _TrendlineEquationOption(option.option(), strictMode);
            // && binds tighter than ||, so a style counts only when its inner option is non-null;
            // if no text, style, left or top is set, no label is built and null is returned.
            if (newOption.equationText != null || newOption.style != null && newOption.style.option() != null || newOption.left != null || newOption.top != null)
            {
                return new _EquationLabelView(ownerView, expressions, newOption);
            }
            return null;
        }

        public string name { get; private set; }
        public string type { get; private set; }
        public double priority { get; private set; }

        public IQueryInterface queryInterface(string name)
        {
            if (name == "manipulationApi" || name == "api")
            {
                return this;
            }
            return null;
        }
    }
}
